namespace Eltarel.Pharmacy.Common
{
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Windows;
    using global::Eltarel.Common;

    public partial class MainForm : ConnectionForm
    {

        public MainForm()
            : base()
        {

            this.FormClosed += this.MainForm_FormClosed;
            //This call is required by the designer.
            this.InitializeComponent();
            this.SuspendLayout();

            // Read after InitializeComponent, so the designed size becomes the smallest the window
            // can shrink to.
            this.MinimumSize = this.Size;
            this.ResumeLayout();
            // Needed so MDI child forms can be opened inside this window.
            this.IsMdiContainer = true;

            //Add any initialization after the InitializeComponent() call.
        }

        /// <summary>
        /// The Excel instance of the grids' copies lives until DisposeApp: closing the main window
        /// quits it.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CustomizedDataGridViewDataAdapter.DisposeApp();
        }

    }
}
