namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks for a date in a calendar.
    /// </summary>
    public class CalendarForm : Form
    {
        public CalendarForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.MyMonthCalendar = new MonthCalendar();
            this.OKButton = new Button();
            this.MyCancelButton = new Button();
            this.SuspendLayout();
            //
            // MyMonthCalendar
            //
            this.MyMonthCalendar.Location = new System.Drawing.Point(12, 12);
            this.MyMonthCalendar.Name = "MyMonthCalendar";
            this.MyMonthCalendar.MaxSelectionCount = 1;
            this.MyMonthCalendar.TabIndex = 0;
            //
            // OKButton
            //
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(12, 186);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            //
            // MyCancelButton
            //
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(93, 186);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 2;
            this.MyCancelButton.Text = "Cancel";
            //
            // CalendarForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(252, 221);
            this.Controls.Add(this.MyMonthCalendar);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MyCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Calendar";
            this.ResumeLayout(false);
        }

        internal MonthCalendar MyMonthCalendar;
        internal Button OKButton;
        internal Button MyCancelButton;
    }
}
