using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// The popup where the patient to link to the selected messages is searched.
    /// </summary>
    public partial class MessagesAttachPatientView : UserControl
    {
        public MessagesAttachPatientView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<IMessagesAttachPatientViewModel>();
        }
    }
}
