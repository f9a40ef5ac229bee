using System.Windows.Forms;

namespace GDPR_Tool
{
    /// <summary>
    /// Message boxes that always name the window they belong to.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }
    }
}
