using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.Interface;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// The patients' communication notifications, in the mail view's tab and in the patient file.
    /// </summary>
    public partial class CommunicationNotificationsView : UserControl
    {
        public CommunicationNotificationsView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<ICommunicationNotificationsViewModel>();
        }
    }
}
