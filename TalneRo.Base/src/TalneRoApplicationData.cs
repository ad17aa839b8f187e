/*
 * Builds data paths under the machine-wide CommonApplicationData folder and recomputes them on
 * every read; unlike GlobalParam's per-user roaming paths, these point at locations shared by all
 * users.
 */
using TalneRo.BizModel;
using System;

namespace TalneRo.Base
{
    public class TalneRoApplicationData
    {
        public string AppRootPath
        {
            get
            {
                string rootPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return rootPath + "\\Telveria TalneRo";
            }
        }

        public string DataPath
        {
            get
            {
                return AppRootPath + "\\Data";
            }
        }

        public string DataDBFile
        {
            get
            {
                return DataPath + "\\p-Cal.db3";
            }
        }
    }

}
