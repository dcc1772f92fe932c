using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    /// <summary>
    /// The topic subscriptions shown in the mail view's settings dialog; one instance is
    /// registered by the module.
    /// </summary>
    public class TopicSubscriptionsViewModel : NotificationObject
    {
    }
}
