/*
 * Shared base for items offered when sending a notification: each subclass supplies the display
 * Text and the message type it stands for, and on a language change the base re-announces Text so
 * bound views fetch it in the new culture.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class NotificationSendItemBaseViewModel : ContainerViewModel
    {
        #region Properties

        public abstract string Text { get; }
        public abstract CommunicationNotificationMessageType CommunicationNotificationMessageType { get; }

        #endregion Properties

        #region Consructor

        public NotificationSendItemBaseViewModel(string name) : base(name)
        {
        }

        #endregion Consructor

        #region Override Methods

        /// <see cref="ContainerViewModel.OnLanguageChange"/>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => Text);
        }

        #endregion Override Methods
    }
}
