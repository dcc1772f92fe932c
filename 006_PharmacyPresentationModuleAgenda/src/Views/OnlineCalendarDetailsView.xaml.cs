using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    /// <summary>
    /// Logique d'interaction pour OnlineCalendarDetailsView.xaml
    /// </summary>
    public partial class OnlineCalendarDetailsView : UserControl
    {
        public OnlineCalendarDetailsView()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so bindings first evaluate with no view model
            // and update once this is set.
            this.DataContext = ViewModelCreator.TryCreate<OnlineCalendarDetailsViewModel>();

            // Set focus to button Copy URL when view is loaded
            this.Loaded += delegate (object sender, RoutedEventArgs e) { ButtonCopyUrl.Focus(); };
        }
    }
}
