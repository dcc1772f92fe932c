using System.Windows;

namespace Pharmacy.Presentation.Shell.Views
{
    /// <summary>
    /// The development tools window (palettes and fonts), shown from the Dev tools menu.
    /// </summary>
    public partial class DevToolsView : Window
    {
        public DevToolsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set once the window has been shown the first time.
        /// </summary>
        public bool HasBeenShown { get; set; }

        /// <summary>
        /// Brings the window back in front of the others, restored if it was minimized.
        /// </summary>
        public void MakeToolsVisible()
        {
            Visibility = Visibility.Visible;
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }

            Activate();
        }
    }
}
