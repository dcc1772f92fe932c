/*
 * Holds the parameters for sending a notification to a group in one batch: the message type to
 * send and an optional delay. The delay is shown only for message types that use it. Defaults are
 * read from the application configuration when the object is built. They are applied again
 * whenever Load gets no contract, or a contract that is not a modification; otherwise the
 * contract's values are copied in. GetBatchSendNotificationParameters packs the current selection
 * into a new contract.
 */
using System.Linq.Expressions;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Mvvm;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<GroupBatchSendNotificationParametersViewModel, IGroupBatchSendNotificationParametersViewModel>))]
    public class GroupBatchSendNotificationParametersViewModel : ContainerViewModel, IGroupBatchSendNotificationParametersViewModel
    {
        #region Fields

        private CommunicationNotificationMessageType _selectedMessageToSend;
        /// <summary>
        /// Nullable, because a modification contract's Delay is copied in unchanged; the configured
        /// default is a plain int.
        /// </summary>
        private int? _delay;
        /// <summary>
        /// Derived in the SelectedMessageToSend setter, not stored independently.
        /// </summary>
        private bool _isDelayVisible;

        #endregion

        public GroupBatchSendNotificationParametersViewModel() : base(typeof(GroupBatchSendNotificationParametersViewModel).Name)
        {
            // Applying defaults here gives a fresh instance a configured selection and delay
            // before any data contract is loaded.
            SetDefaultValues();
        }

        /// <summary>
        /// A new collection is built on every get, so raising a change for this property hands
        /// bindings freshly built items. It lists only enum members marked with
        /// CommunicationNotificationVisibleToGroupAttribute, ordered by their Text.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageType>> MessageToSendList =>
            new ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageType>>(EnumViewModel<CommunicationNotificationMessageType>.GetItems(null, i => EnumHelper.AttributeIsDefined<CommunicationNotificationVisibleToGroupAttribute>(i)).OrderBy(m => m.Text));

        #region Overrides

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The selection is kept before the list is re-raised and assigned back afterwards, so
            // rebinding the list cannot leave it cleared; the reassignment also re-evaluates
            // IsDelayVisible.
            var currentSelectedMessageToSend = SelectedMessageToSend;
            RaisePropertyChanged(() => MessageToSendList);
            SelectedMessageToSend = currentSelectedMessageToSend;
        }

        #endregion

        #region Properties

        public CommunicationNotificationMessageType SelectedMessageToSend
        {
            get => _selectedMessageToSend;
            set
            {
                _selectedMessageToSend = value;
                RaisePropertyChanged(() => SelectedMessageToSend);
                // For example, CallPharmacy shows the delay and ReadyToPickup hides it. Hiding
                // does not clear Delay, so its value is still returned by
                // GetBatchSendNotificationParameters.
                IsDelayVisible = _selectedMessageToSend == CommunicationNotificationMessageType.CallPharmacy ||
                             _selectedMessageToSend == CommunicationNotificationMessageType.PreDispensedAtLinkedPharmacyWithDelayForDelayNotice;
            }
        }

        public int? Delay
        {
            get => _delay;
            set
            {
                _delay = value;
                RaisePropertyChanged(() => Delay);
            }
        }

        public bool IsDelayVisible
        {
            get => _isDelayVisible;
            set
            {
                _isDelayVisible = value;
                RaisePropertyChanged(() => IsDelayVisible);
            }
        }

        #endregion

        public void SetGroupBatchSendNotificationParametersData(DisplayBatchSendNotificationParamDataContract dataContract)
        {
            // The flags are set before Load, so the setters that run during loading do so while
            // Loading is true.
            Active = false;
            Loading = true;
            this.ClearDirtyFlags();

            Load(dataContract);

            Active = true;
            Loading = false;
        }

        private void Load(DisplayBatchSendNotificationParamDataContract parameters)
        {
            // Only a non-null contract flagged as a modification supplies values; a null contract
            // falls back to the configured defaults.
            if (parameters != null && parameters.IsModification)
            {
                SelectedMessageToSend = parameters.MessageType;
                Delay = parameters.Delay;
            }
            else
            {
                SetDefaultValues();
            }
        }

        private void SetDefaultValues()
        {
            // The configured default message type is mapped onto a message type by the switch
            // below.
            var notificationDefaultMessageType = ViewModelFactory.ApplicationContext.GetConfiguration<NotificationDefaultMessageType>(ConfigurationProperty.NotificationDefaultMessageType);
            // Any configured value other than PickUpInPharmacy or Delay, including an unset one, selects
            // CallPharmacy.
            switch (notificationDefaultMessageType)
            {
                case NotificationDefaultMessageType.PickUpInPharmacy:
                    SelectedMessageToSend = CommunicationNotificationMessageType.ReadyToPickup;
                    break;
                case NotificationDefaultMessageType.Delay:
                    SelectedMessageToSend = CommunicationNotificationMessageType.PreDispensedAtLinkedPharmacyWithDelayForDelayNotice;
                    break;
                default:
                    SelectedMessageToSend = CommunicationNotificationMessageType.CallPharmacy;
                    break;
            }

            // The delay default is always set from configuration, whichever message type was
            // chosen.
            Delay = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.NotificationDelayBeforePickup);
        }

        public bool GetIsAllMandatoryInfoFilledOut()
        {
            // Reports completeness unconditionally; neither the message type nor the delay is
            // required.
            return true;
        }

        public DisplayBatchSendNotificationParamDataContract GetBatchSendNotificationParameters()
        {
            // Only MessageType and Delay are set on the returned contract.
            var parameters = new DisplayBatchSendNotificationParamDataContract
            {
                MessageType = SelectedMessageToSend,
                Delay = Delay
            };

            return parameters;
        }

        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter)
        {
            // Forwards the flag straight to the inherited IsRequiredFieldVisible.
            IsRequiredFieldVisible = parameter;
        }
    }
}
