using System.Windows.Forms;

namespace SysFramework.Tools
{
    public enum Choice
    {
        OK = MessageBoxButtons.OK
    }

    public enum IconType
    {
        Information = MessageBoxIcon.Information
    }

    public static class SysUtil
    {
        /// <summary>
        /// Shows a message box with the given buttons and icon.
        /// </summary>
        public static DialogResult ShowAlert(string p_strTitle, string p_strText, Choice p_objChoice, IconType p_objIcon)
        {
            return MessageBox.Show(p_strText, p_strTitle, (MessageBoxButtons)p_objChoice, (MessageBoxIcon)p_objIcon);
        }
    }
}
