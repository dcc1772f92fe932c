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
    }
}
