/*
 * Wraps a communication template as a notification send item whose message type is always
 * CommunicationTemplate and whose text names both that type and the template.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class NotificationSendItemCommunicationTemplateViewModel : NotificationSendItemBaseViewModel
    {
        #region Properties

        public CommunicationTemplateDataContract CommunicationTemplate { get; }

        #endregion Properties

        #region Constructor

        public NotificationSendItemCommunicationTemplateViewModel(CommunicationTemplateDataContract communicationTemplate) : base(typeof(NotificationSendItemCommunicationTemplateViewModel).Name)
        {
            CommunicationTemplate = communicationTemplate;
        }

        #endregion Constructor

        #region Override Properties

        public override string Text
        {
            get
            {
                // Joins the localized message type name and the template name's Current value with
                // " - "; CommunicationTemplate must be non-null whenever Text is read, since its
                // Name is dereferenced here.
                return EnumHelper.GetLocalizedText(CommunicationNotificationMessageType, null) + " - " + CommunicationTemplate.Name.Current;
            }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get
            {
                return CommunicationNotificationMessageType.CommunicationTemplate;
            }
        }

        #endregion Override Properties
    }
}
