/*
 * Produces a new random GUID as 32 uppercase hex characters without hyphens.
 */
using System;
namespace TalneRo.BizModel
{
    public class TalneRoGuid
    {
        public static string NewGuid()
        {
            string guid = Guid.NewGuid().ToString();
            return guid.Replace("-", "").ToUpper();
        }
    }
}
