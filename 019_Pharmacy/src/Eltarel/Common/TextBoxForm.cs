namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the value to put in the selected cells.
    /// </summary>
    public class TextBoxForm : Form
    {
        public TextBoxForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ValueTextBox = new TextBox();
            this.OKButton = new Button();
            this.MyCancelButton = new Button();
            this.SuspendLayout();
            //
            // ValueTextBox
            //
            this.ValueTextBox.Location = new System.Drawing.Point(12, 12);
            this.ValueTextBox.Name = "ValueTextBox";
            this.ValueTextBox.Size = new System.Drawing.Size(260, 20);
            this.ValueTextBox.TabIndex = 0;
            //
            // OKButton
            //
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(116, 44);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            //
            // MyCancelButton
            //
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(197, 44);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 2;
            this.MyCancelButton.Text = "Cancel";
            //
            // TextBoxForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(284, 79);
            this.Controls.Add(this.ValueTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MyCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Value";
            this.ResumeLayout(false);
        }

        internal TextBox ValueTextBox;
        internal Button OKButton;
        internal Button MyCancelButton;
    }
}
