/*
 * Module contract: execute a command, or post one and get a result back.
 */
using System.Windows.Forms;

namespace TalneRo.IModule
{
    public interface IModule
    {
        void Execute(object command);

        object PostMessage(object command);
    }
}
