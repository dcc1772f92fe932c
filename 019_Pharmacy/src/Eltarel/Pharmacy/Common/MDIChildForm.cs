/*
 * MDI child base form whose own command-key veto event is raised first; the one inherited from
 * ConnectionForm is raised after it, unless the key was cancelled.
 */
namespace Eltarel.Pharmacy.Common
{
    using System.ComponentModel;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Eltarel.Common;
    using Microsoft.VisualBasic;
    using System.Data.SqlClient;
    using Microsoft.Office.Interop.Excel;
    using System.Linq.Expressions;

    public partial class MDIChildForm : ConnectionForm
    {
        /// <summary>
        /// This field-like event hides ConnectionForm.BeforeProcessCmdKey; subscribers through an
        /// MDIChildForm reference land here, others in the base event.
        /// </summary>
        public event BeforeProcessCmdKeyEventHandler BeforeProcessCmdKey;

        public MDIChildForm()
            : base()
        {
            //This call is required by the designer.
            this.InitializeComponent();

            //Add any initialization after the InitializeComponent() call.
        }

        /// <summary>
        /// A Cancel here returns true before the base event is raised.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var e = new CancelEventArgs();
            if (this.BeforeProcessCmdKey != null)
            {
                this.BeforeProcessCmdKey(ref msg, keyData, e);
            }
            if (e.Cancel)
            {
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
