using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Modal window showing the terms and conditions page of the central data manager.
    /// </summary>
    public partial class TermsAndConditionsDisclaimerView : Window
    {
        public TermsAndConditionsDisclaimerView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<TermsAndConditionsDisclaimerViewModel>();
            if (viewModel != null)
            {
                viewModel.BrowserViewModel = TermsAndConditionsBrowser;
                viewModel.CloseView = Close;
            }
            DataContext = viewModel;
        }
    }
}
