using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace Infrastructure.WPF.TelerikWindow
{
    /// <summary>
    /// Hosts scheduler dialogs in a plain WPF Window; the interface's Close, DataContext and Style
    /// map onto the Window's own members.
    /// </summary>
    public class WindowDialogHost : Window, IScheduleViewDialogHost
    {
        /// <summary>
        /// Gets or sets the schedule view object that owns the dialog
        /// </summary>
        public ScheduleViewBase ScheduleView { get; set; }

        void IScheduleViewDialogHost.Close()
        {
            this.Close();
        }

        /// <summary>
        /// Occurs when an appointment dialog is closed
        /// </summary>
        public event EventHandler<WindowClosedEventArgs> Closed;

        object IScheduleViewDialogHost.DataContext
        {
            get { return this.DataContext ; }
            set { this.DataContext = value; }
        }

        Style IScheduleViewDialogHost.Style
        {
            get { return this.Style; }
            set { this.Style = value; }
        }

        /// <summary>
        /// Open the new appointment dialog
        /// </summary>
        /// <param name="isModal"></param>
        public void Show(bool isModal)
        {
            // An owner set beforehand is kept; otherwise the nearest Window above the schedule
            // view becomes the owner.
            if (this.Owner == null && this.ScheduleView != null)
                this.Owner = ScheduleView.ParentOfType<Window>();

            if (isModal)
            {
                this.ShowDialog();
            }
            else
            {
                base.Show();
            }
        }

        /// <summary>
        /// Raises the Closed event
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Closed is raised only after the base Window has finished its own close handling.
            base.OnClosed(e);
            if (this.Closed != null)
            {
                this.Closed(this, new WindowClosedEventArgs());
            }
        }
    }
}
