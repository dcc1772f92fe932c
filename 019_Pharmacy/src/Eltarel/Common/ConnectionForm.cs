namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the forms that work on the database: it holds the form's connection and the
    /// command that reads the saved layout, visits each control and menu item once the form is
    /// loaded (wrapping each grid) and then gives the derived form its after-initialize step.
    /// </summary>
    public class ConnectionForm : Form
    {
        private SqlConnection _sqlConnection;
        private readonly List<object> _customizedControls = new List<object>();
        private bool _initialized;

        public delegate void AfterShownEventHandler(EventArgs e);

        public delegate void AfterReadProfilesEventHandler();

        /// <summary>
        /// Raised once the form is shown, so grids fill after the form is on screen.
        /// </summary>
        public event AfterShownEventHandler AfterShown;

        /// <summary>
        /// Raised after the saved layout was applied.
        /// </summary>
        public event AfterReadProfilesEventHandler AfterReadProfiles;

        public ConnectionForm()
        {
            SqlConnection = new SqlConnection();
            SelectProfileSqlCommand = new SqlCommand();
            SelectProfileSqlCommand.Connection = SqlConnection;
        }

        /// <summary>
        /// The connection of this form.
        /// </summary>
        protected virtual SqlConnection SqlConnection
        {
            get { return _sqlConnection; }
            set { _sqlConnection = value; }
        }

        /// <summary>
        /// Reads the saved layout of the form.
        /// </summary>
        protected SqlCommand SelectProfileSqlCommand { get; private set; }

        /// <summary>
        /// Wraps a grid of the form; the derived form gives its own grid helper.
        /// </summary>
        protected virtual object SetCustomizedControl(DataGridView dgv)
        {
            return dgv;
        }

        /// <summary>
        /// Runs once, when the form is first loaded and all its controls exist.
        /// </summary>
        protected virtual void OnAfterInitializeComponent()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode && !_initialized)
            {
                _initialized = true;
                foreach (Control control in Controls)
                {
                    IterateControl(control);
                }
                OnAfterInitializeComponent();
            }
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var handler = AfterShown;
            if (handler != null)
            {
                handler(e);
            }
        }

        /// <summary>
        /// Disposes the component with the form, for components made outside the designer.
        /// </summary>
        public void AttachDispose(System.ComponentModel.IComponent component)
        {
            Disposed += (sender, e) => component.Dispose();
        }

        /// <summary>
        /// Visited for every control of the form once it is loaded, children after their parent:
        /// each grid is wrapped and the items of each tool strip are visited.
        /// </summary>
        protected virtual void IterateControl(Control ctrl)
        {
            var grid = ctrl as DataGridView;
            if (grid != null)
            {
                _customizedControls.Add(SetCustomizedControl(grid));
            }
            var toolStrip = ctrl as ToolStrip;
            if (toolStrip != null)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    IterateToolStripItem(item);
                }
            }
            foreach (Control child in ctrl.Controls)
            {
                IterateControl(child);
            }
        }

        /// <summary>
        /// Visited for every menu and tool strip item, sub-items after their parent.
        /// </summary>
        protected virtual void IterateToolStripItem(ToolStripItem tsi)
        {
            var dropDownItem = tsi as ToolStripDropDownItem;
            if (dropDownItem != null)
            {
                foreach (ToolStripItem item in dropDownItem.DropDownItems)
                {
                    IterateToolStripItem(item);
                }
            }
        }

        /// <summary>
        /// Applies the saved layout values to the form's grids.
        /// </summary>
        public virtual void ReadProfile(Dictionary<string, object> profiles)
        {
            foreach (var control in _customizedControls)
            {
                var profile = control as Common.IProfile;
                if (profile != null)
                {
                    profile.ReadProfile(profiles);
                }
            }
            var handler = AfterReadProfiles;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Adds the layout values of the form's grids.
        /// </summary>
        public virtual void WriteProfile(SerializedDictionary<string, object> profiles)
        {
            foreach (var control in _customizedControls)
            {
                var profile = control as Common.IProfile;
                if (profile != null)
                {
                    profile.WriteProfile(profiles);
                }
            }
        }
    }
}
