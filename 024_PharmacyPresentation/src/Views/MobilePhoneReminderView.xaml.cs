namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;

    /// <summary>
    /// Dialog that asks the user for a mobile phone number, then for the validation code sent to it.
    /// </summary>
    public partial class MobilePhoneReminderView : System.Windows.Window
    {
        public MobilePhoneReminderView()
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<MobilePhoneReminderViewModel>();
            if (viewModel != null)
            {
                viewModel.CloseAction = Close;
                viewModel.FocusValidationCodeTextBoxAction = () => ValidationCodeTextBox.Focus();
            }
            DataContext = viewModel;
        }
    }
}
