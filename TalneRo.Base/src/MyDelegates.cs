/*
 * Callback signatures: one parameterless, one restarting with main form and credentials.
 */
using System.Windows.Forms;
namespace TalneRo.Base
{
    public delegate void NoArgsDelegate();
    public delegate void RebootSystemDelegate(Form mainForm, string userName, string password);
}
