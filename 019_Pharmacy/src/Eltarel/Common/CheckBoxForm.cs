namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the check state to put in the selected cells.
    /// </summary>
    public class CheckBoxForm : Form
    {
        public CheckBoxForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ValueCheckBox = new CheckBox();
            this.OKButton = new Button();
            this.MyCancelButton = new Button();
            this.SuspendLayout();
            //
            // ValueCheckBox
            //
            this.ValueCheckBox.Location = new System.Drawing.Point(12, 12);
            this.ValueCheckBox.Name = "ValueCheckBox";
            this.ValueCheckBox.AutoSize = true;
            this.ValueCheckBox.Text = "Value";
            this.ValueCheckBox.TabIndex = 0;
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
            // CheckBoxForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(284, 79);
            this.Controls.Add(this.ValueCheckBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MyCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Value";
            this.ResumeLayout(false);
        }

        internal CheckBox ValueCheckBox;
        internal Button OKButton;
        internal Button MyCancelButton;
    }
}
