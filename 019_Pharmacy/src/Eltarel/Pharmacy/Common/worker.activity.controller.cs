using Eltarel.Common;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Eltarel.Pharmacy.Common
{
    public partial class WorkerActivityController : Form
    {
        public WorkerActivityController()
        {
            // Handlers are wired before InitializeComponent. The window buttons are turned off
            // afterwards, so the designer values do not apply.
            this.FormClosed += WorkerActivityController_FormClosed;
            Load += WorkerActivityController_Load;
            Activated += WorkerActivityController_Activated;
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;

        }

        #region Event handlers

        /// <summary>
        /// The designed caption, given back when the form closes so a form shown again does not
        /// repeat the worker's name.
        /// </summary>
        private string _caption;

        /// <summary>
        /// The caption tells whose activity the form follows: the signed-in worker.
        /// </summary>
        private void WorkerActivityController_Load(object sender, System.EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            _caption = this.Text;
            ShowWorker();
        }

        /// <summary>
        /// Another worker may have signed in while the form was in the background.
        /// </summary>
        private void WorkerActivityController_Activated(object sender, System.EventArgs e)
        {
            if (this.DesignMode || _caption == null)
            {
                return;
            }
            ShowWorker();
        }

        private void WorkerActivityController_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_caption != null)
            {
                this.Text = _caption;
                _caption = null;
            }
        }

        /// <summary>
        /// No signed-in worker leaves the designed caption alone.
        /// </summary>
        private void ShowWorker()
        {
            this.Text = string.IsNullOrEmpty(ApplicationEvents.Worker) ? _caption : string.Format("{0} - {1}", _caption, ApplicationEvents.Worker);
        }

        #endregion
    }
}
