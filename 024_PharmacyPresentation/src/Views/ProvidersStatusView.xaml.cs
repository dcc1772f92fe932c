/*
 * Provider status window whose data context comes from ViewModelCreator. Escape closes it through
 * a PreviewKeyDown handler, which sees the key before child controls do.
 */
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class ProvidersStatusView
    {
        public ProvidersStatusView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ProvidersStatusViewModel>();
            PreviewKeyDown += HandleEsc;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }
    }
}
