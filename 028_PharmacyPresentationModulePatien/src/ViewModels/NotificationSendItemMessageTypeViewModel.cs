/*
 * Represents a notification send item for a plain message type chosen at construction; its text is
 * just the localized name of that type.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class NotificationSendItemMessageTypeViewModel : NotificationSendItemBaseViewModel
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor and read-only afterwards, so an item's message type never
        /// changes and its Text varies only with the culture.
        /// </summary>
        private CommunicationNotificationMessageType _communicationNotificationMessageType { get; }

        #endregion Properties

        #region Constructor

        public NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType communicationNotificationMessageType) : base(typeof(NotificationSendItemMessageTypeViewModel).Name)
        {
            _communicationNotificationMessageType = communicationNotificationMessageType;
        }

        #endregion Constructor

        #region Override Properties

        public override string Text
        {
            get
            {
                // Text is derived entirely from the stored type, so the base class's
                // language-change notification is enough to refresh it.
                return EnumHelper.GetLocalizedText(CommunicationNotificationMessageType, null);
            }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get
            {
                return _communicationNotificationMessageType;
            }
        }

        #endregion Override Properties
    }
}
