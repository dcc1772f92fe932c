namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Message boxes of the forms; the texts come already in the user's language.
    /// </summary>
    public static class MessageBoxLocalizable
    {
        public static class MessageBox
        {
            public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
            }

            public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            {
                return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
            }
        }
    }
}
