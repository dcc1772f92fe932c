namespace Eltarel.Pharmacy.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// A connection form shown as a modal dialog: fixed border, no minimize/maximize, not in
    /// the taskbar.
    /// </summary>
    public class ConnectionDialogForm : ConnectionForm
    {
        public ConnectionDialogForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
