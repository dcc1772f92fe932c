namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;

    /// <summary>
    /// Dialog that lists the status of the services the pharmacy depends on.
    /// </summary>
    public partial class ServicesStatusView : System.Windows.Window
    {
        public ServicesStatusView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ServicesStatusViewModel>();
        }
    }
}
