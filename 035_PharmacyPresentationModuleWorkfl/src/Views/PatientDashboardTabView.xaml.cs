using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.WPF;
using Infrastructure.WPF.Helpers;
using CommonServiceLocator;
using Pharmacy.Presentation.Module.Workflow.ViewModels;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for PatientDashboardTabView.xaml
    /// </summary>
    public partial class PatientDashboardTabView 
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public PatientDashboardTabView(PatientDashboardViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// Runs after the popup content exists, so the repeat buttons inside it can be found and
        /// made unfocusable on every open.
        /// </summary>
        private void DashboardPopup_OnIsOpenChanged(object sender, RoutedEventArgs e)
        {
            // The handler runs on close as well as open, and only the opening needs the focus
            // work.
            if (DashboardPopup.IsOpen)
            {
                // Set focused element to Popup grid
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(PopupGrid), PopupGrid);
                // Setting logical focus in the scope does not move keyboard focus, so both calls
                // are needed for arrow keys to reach the popup at once.
                Keyboard.Focus(PopupGrid);

                // Inhibit repeat button as they still focusable eventhou they dont have focus indicator
                // This is to enable realtime scrolling inside the scroll viewer with up and down arrow key
                UI.GetVisualDescendents<RepeatButton>(DashboardPopup.Child).Where(s => s.Focusable).ToList().ForEach(s => s.Focusable = false);
            }
        }
    }
}
