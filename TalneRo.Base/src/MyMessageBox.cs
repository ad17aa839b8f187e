/*
 * Shows a Yes/No question box captioned with the localized "Infomation" resource string and
 * returns the button the user picked.
 */
using System.Windows.Forms;
using TalneRo.Culture;

namespace TalneRo.Base
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class MyMessageBox
    {
        /// <summary>
        /// Yes/No question
        /// </summary>
        public static DialogResult ShowInfo(string message)
        {
            return MessageBox.Show(message, CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
