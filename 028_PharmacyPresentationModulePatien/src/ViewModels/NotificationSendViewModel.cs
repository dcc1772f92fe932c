/*
 * Backs the popup where staff send a notification to the active patient: they choose a message
 * type or communication template, a sending channel and a delay, then send. A show event for this
 * popup runs LoadData, which resets defaults and starts two loads. Templates arrive through a
 * callback. Channels come either straight from the patient's consent or from a recipients request
 * whose reply arrives later as a GetPharmacyLinkPatientNotificationRecipientsEvent and is run on
 * the UI thread. Two loading flags keep SendCommand disabled until both loads finish. Sending
 * builds one contract, hands it to the send controller and closes the popup by publishing a hide
 * event.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.PrismEvent;
using Telerik.Windows.Controls;
using NotificationSendViewModelResource = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.NotificationSendViewModel;

using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Infrastructure.DataContract.Formatter;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class NotificationSendViewModel : ContainerViewModel
    {
        #region fields

        /// <summary>
        /// Wraps the injected factory so the controller is created on first use of
        /// CommunicationSendController and the same instance is reused afterwards.
        /// </summary>
        private readonly Lazy<ICommunicationSendController> _communicationSendControllerFactory;
        private readonly Lazy<IPatientModuleController> _patientModuleControllerFactory;

        /// <summary>
        /// While either this flag or the next one is true, IsLoading is true and SendCommand cannot
        /// execute.
        /// </summary>
        private bool _isLoadingTemplates;
        private bool _isLoadingCommunicationNotificationSendingPreference;

        /// <summary>
        /// A null value means the MessageToSendList getter rebuilds the default list on its next
        /// read.
        /// </summary>
        private ObservableCollection<NotificationSendItemBaseViewModel> _messageToSendList;
        private NotificationSendItemBaseViewModel _selectedMessageToSend;
        /// <summary>
        /// Nullable and reset from configuration on every open, so a delay typed by the user does
        /// not carry over to the next open.
        /// </summary>
        private int? _delay;

        private ObservableCollection<EnumViewModel<CommunicationNotificationSendingPreference>> _sendingPreferenceList;
        /// <summary>
        /// Holds the enum's default value until LoadDataCallback picks an entry from
        /// SendingPreferenceList.
        /// </summary>
        private CommunicationNotificationSendingPreference _selectedSendingPreference;

        /// <summary>
        /// Holds the selected template's text, which the user may edit, or null when a plain
        /// message type is selected.
        /// </summary>
        private string _customMessage;

        #endregion

        #region constructor

        /// <summary>
        /// The subscriptions registered here stay active for the lifetime of the instance; only the
        /// Lazy wrappers delay creation of the controllers.
        /// </summary>
        public NotificationSendViewModel(Func<ICommunicationSendController> communicationSendControllerFactory, Func<IPatientModuleController> patientModuleControllerFactory)
            : base(typeof(NotificationSendViewModel).Name)
        {
            _communicationSendControllerFactory = new Lazy<ICommunicationSendController>(communicationSendControllerFactory);
            _patientModuleControllerFactory = new Lazy<IPatientModuleController>(patientModuleControllerFactory);

            // The collection is created once here; later loads clear it and append to it rather
            // than replacing it.
            SendingPreferenceList = new ObservableCollection<EnumViewModel<CommunicationNotificationSendingPreference>>();

            SendCommand = new DelegateCommand(SendCommandExecute, SendCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            CopyTemplateDebugOnlyCommand = new DelegateCommand(CopyTemplateDebugOnlyCommandExecute);

            // When the application becomes inactive, the popup closes by the same path as Cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });

            // Dropping the cached list makes the getter rebuild it from the current role access
            // and virtual-pharmacy settings, because these may differ after an unlock; any loaded
            // templates are discarded as well.
            EventManager.Subscribe<ApplicationUnlockEvent>(e =>
            {
                //Force reset
                _messageToSendList = null;
                RaisePropertyChanged(() => MessageToSendList);
            });

            // Only a show event for this popup type triggers loading; the hide event that
            // ClosePopup publishes has Show false and is ignored here.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.NotificationSend)
                {
                    LoadData();
                }
            });

            // Receives the reply to the recipients request that LoadData sends for patients who
            // cannot customize notifications.
            EventManager.Subscribe<GetPharmacyLinkPatientNotificationRecipientsEvent>(OnGetPharmacyLinkPatientNotificationRecipientsEvent);
        }

        #endregion

        #region methods

        /// <summary>
        /// Resets the selections before each load. Reading MessageToSendList builds the list if it
        /// is not cached. If the preferred type is missing from the list, FirstOrDefault returns
        /// null, and SendCommand stays disabled until the user picks an item.
        /// </summary>
        private void InitializeData()
        {
            if (IsVirtualPharmacy())
            {
                // In virtual-pharmacy mode the list holds only the SMS type and possibly the
                // template type, so SMS is the default.
                SelectedMessageToSend = MessageToSendList.FirstOrDefault(m => m.CommunicationNotificationMessageType == CommunicationNotificationMessageType.NotificationSms);
            }
            else
            {
                switch (ViewModelFactory.ApplicationContext.GetConfiguration<NotificationDefaultMessageType>(ConfigurationProperty.NotificationDefaultMessageType))
                {
                    case NotificationDefaultMessageType.Email:
                        SelectedMessageToSend = MessageToSendList.FirstOrDefault(m => m.CommunicationNotificationMessageType == CommunicationNotificationMessageType.NotificationEmail);
                        break;
                    case NotificationDefaultMessageType.Web:
                        SelectedMessageToSend = MessageToSendList.FirstOrDefault(m => m.CommunicationNotificationMessageType == CommunicationNotificationMessageType.NotificationWeb);
                        break;
                    default:
                        SelectedMessageToSend = MessageToSendList.FirstOrDefault(m => m.CommunicationNotificationMessageType == CommunicationNotificationMessageType.Notification);
                        break;
                }
            }

            Delay = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.NotificationDelayBeforePickup);

            // Without this clear, LoadDataCallback would append a second copy of the channels on
            // every reopen. SelectedSendingPreference is not reset here and keeps its old value
            // until LoadDataCallback picks a new one.
            SendingPreferenceList.Clear();

            CustomMessage = null;
        }

        /// <summary>
        /// With no active patient nothing loads, and the loading flags and previous selections stay
        /// as they were.
        /// </summary>
        private void LoadData()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            // Both flags are raised before any work starts, so Send stays disabled until each load
            // has reported back.
            IsLoadingCommunicationNotificationSendingPreference = true;
            IsLoadingTemplates = true;

            InitializeData();

            // Uses the same role check as the MessageToSendList getter. Without the role, no
            // templates are fetched and the template flag is cleared at once.
            if (ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.SubscribeToPatientNotifications))
            {
                CommunicationSendController.ReadAllCommunicationTemplates(ReadAllCommunicationTemplatesCallback);
            }
            else
            {
                IsLoadingTemplates = false; //unlock notificationsend button.
            }

            // On the local path the channels come from the patient's stored consent, and the flag
            // clears synchronously. On the other path the flag stays true until a matching
            // recipients event arrives.
            if (ViewModelFactory.ApplicationContext.ActivePatient.CanCustomizeNotifications())
            {
                //Étape 1 : le patient accède à l’option Envoyer une notification
                LoadDataCallback(NotificationConsentTypeToCommunicationNotificationSendingPreferences(
                    ViewModelFactory.ApplicationContext.ActivePatient.GetNotificationConsentType()));
            }
            else
            {
                //Étape 2 : demande d’informations sur les préférences
                var getPharmacyLinkPatientNotificationRecipientsRequest = new GetPharmacyLinkPatientNotificationRecipientsRequestDataContract
                {
                    PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId
                };
                PatientModuleController.GetPharmacyLinkPatientNotificationRecipients(getPharmacyLinkPatientNotificationRecipientsRequest);
            }
        }

        /// <summary>
        /// A null or empty result leaves the list untouched, but it still clears the template flag
        /// so Send can enable.
        /// </summary>
        private void ReadAllCommunicationTemplatesCallback(IEnumerable<CommunicationTemplateDataContract> communicationTemplates)
        {
            if (communicationTemplates != null && communicationTemplates.Any())
            {
                // A list created here holds only template items, and the getter returns it as it
                // is without adding the default message types.
                if (_messageToSendList == null)
                {
                    _messageToSendList = new ObservableCollection<NotificationSendItemBaseViewModel>();
                }

                // Removes templates from a previous open so they are not duplicated. ToList takes
                // a snapshot because removing items while enumerating the collection itself would
                // throw. Only items of the template view-model type are removed.
                foreach (var templateItem in _messageToSendList.OfType<NotificationSendItemCommunicationTemplateViewModel>().ToList())
                {
                    _messageToSendList.Remove(templateItem);
                }

                _messageToSendList.AddRange(communicationTemplates.Select(i => new NotificationSendItemCommunicationTemplateViewModel(i)));

                RaisePropertyChanged(() => MessageToSendList);
            }

            IsLoadingTemplates = false;
        }

        /// <summary>
        /// Appends the given channels and selects SMSAndEmail when it is offered, otherwise the
        /// first entry. For example, consent SMS gives [SMS] and selects SMS, while recipients
        /// {Sms, Email} give [SMS, Email, SMSAndEmail] and select SMSAndEmail. An empty input
        /// leaves the previous selection in place.
        /// </summary>
        private void LoadDataCallback(IEnumerable<CommunicationNotificationSendingPreference> communicationNotificationSendingPreferences)
        {
            SendingPreferenceList.AddRange(
                EnumViewModel<CommunicationNotificationSendingPreference>.GetItemsAsList(
                    communicationNotificationSendingPreferences));

            //on utilise Both plutot que SMS par défaut
            var sendingSelectionCommunicationNotificationType = SendingPreferenceList.FirstOrDefault(s => s.Value == CommunicationNotificationSendingPreference.SMSAndEmail);
            if (sendingSelectionCommunicationNotificationType != null)
            {
                SelectedSendingPreference = sendingSelectionCommunicationNotificationType.Value;
            }
            else //Si on a juste SMS de permis, on  devrait sélectionner SMS.
            {
                sendingSelectionCommunicationNotificationType = SendingPreferenceList.FirstOrDefault();
                if (sendingSelectionCommunicationNotificationType != null)
                {
                    SelectedSendingPreference = sendingSelectionCommunicationNotificationType.Value;
                }
            }

            // Clearing the flag may enable SendCommand if templates have also finished loading.
            IsLoadingCommunicationNotificationSendingPreference = false;
        }

        /// <summary>
        /// Replies are dropped when no load is pending, when there is no active patient, or when
        /// the reply carries another patient's id. This way a late answer for a previously active
        /// patient cannot fill the channel list.
        /// </summary>
        private void OnGetPharmacyLinkPatientNotificationRecipientsEvent(GetPharmacyLinkPatientNotificationRecipientsEvent obj)
        {
            if (obj?.GetPharmacyLinkPatientNotificationRecipientsNotification == null ||
                ViewModelFactory.ApplicationContext.ActivePatient == null ||
                IsLoadingCommunicationNotificationSendingPreference == false)
            {
                return;
            }

            var getPharmacyLinkPatientNotificationRecipientsNotification = obj.GetPharmacyLinkPatientNotificationRecipientsNotification;

            if (getPharmacyLinkPatientNotificationRecipientsNotification.PatientUniqueId == ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
            {
                var communicationNotificationTypes = getPharmacyLinkPatientNotificationRecipientsNotification.CommunicationNotificationTypes;
                // The work runs on the UI thread because it changes collections and properties
                // bound to the view.
                Dispatcher.LaunchInUiThread(() =>
                {
                    LoadDataCallback(CommunicationNotificationTypesToCommunicationNotificationSendingPreferences(communicationNotificationTypes));
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Maps the patient's stored consent to the channels offered. Any consent value other than
        /// the three handled ones yields an empty list, so no channel is offered.
        /// </summary>
        private IEnumerable<CommunicationNotificationSendingPreference> NotificationConsentTypeToCommunicationNotificationSendingPreferences(
            NotificationConsentType notificationConsentType)
        {
            var communicationNotificationSendingPreferences =
                new List<CommunicationNotificationSendingPreference>();

            switch (notificationConsentType)
            {
                case NotificationConsentType.SMS:
                    communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.SMS);
                    break;
                case NotificationConsentType.Email:
                    communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.Email);
                    break;
                case NotificationConsentType.SMSAndEmail:
                    communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.SMS);
                    communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.Email);
                    communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.SMSAndEmail);
                    break;
            }

            return communicationNotificationSendingPreferences;
        }

        /// <summary>
        /// Each channel is added at most once, so duplicate entries in the input do not duplicate
        /// the output; types other than Sms and Email are ignored.
        /// </summary>
        private IEnumerable<CommunicationNotificationSendingPreference> CommunicationNotificationTypesToCommunicationNotificationSendingPreferences(
            IEnumerable<CommunicationNotificationType> communicationNotificationTypes)
        {
            var communicationNotificationSendingPreferences = new List<CommunicationNotificationSendingPreference>();

            // An Sms recipient type is offered as the SMS channel. Both is offered only when Sms
            // and Email are both present.
            if (communicationNotificationTypes.Contains(CommunicationNotificationType.Sms))
            {
                communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.SMS);
            }

            if (communicationNotificationTypes.Contains(CommunicationNotificationType.Email))
            {
                communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.Email);
            }

            if (communicationNotificationTypes.Contains(CommunicationNotificationType.Sms)
                && communicationNotificationTypes.Contains(CommunicationNotificationType.Email))
            {
                communicationNotificationSendingPreferences.Add(CommunicationNotificationSendingPreference.SMSAndEmail);
            }

            return communicationNotificationSendingPreferences;
        }


        /// <summary>
        /// Called as the Language is Changing 
        /// </summary>        
        /// <param name="culture">The culture info.</param>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Each item is told to switch culture so its display text is refreshed, and then the
            // bindings are raised again. Reading MessageToSendList here builds the list if it is
            // not cached.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => MessageToSendList);
            foreach (var messageToSend in MessageToSendList)
            {
                messageToSend.LanguageChange(culture);
            }
            RaisePropertyChanged(() => SelectedMessageToSend);

            RaisePropertyChanged(() => SendingPreferenceList);
            RaisePropertyChanged(() => SelectedSendingPreference);
        }

        /// <summary>
        /// Does nothing when there is no active patient or no selection. Message is null for plain
        /// message types, because CustomMessage is only filled for templates.
        /// </summary>
        private void SendCommandExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null ||
                SelectedMessageToSend == null)
            {
                return;
            }

            // ExpirationDate is set two days after the current UTC time at the moment of sending.
            var sendCustomNotificationDataContract = new SendCustomNotificationDataContract
            {
                MessageType = SelectedMessageToSend.CommunicationNotificationMessageType,
                PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                Delay = Delay,
                CommunicationPreference = SelectedSendingPreference,
                ExpirationDate = DateTime.UtcNow.AddDays(2),
                Message = CustomMessage
            };

            // The popup closes right after this call; no result is awaited in this method.
            CommunicationSendController.SendPatientNotifications(sendCustomNotificationDataContract);

            ClosePopup();
        }

        /// <summary>
        /// For example, a template with SMSAndEmail gives false (and the warning shows), a template
        /// with SMS gives true, and an email message type gives true with any channel.
        /// </summary>
        private bool SendCommandCanExecute()
        {
            var canExecute = (IsLoading == false &&
                                SelectedMessageToSend != null &&
                                // If SelectedMessageToSend is a CommunicationTemplate then SelectedSendingPreference need to be Sms
                                ((SelectedMessageToSend.CommunicationNotificationMessageType == CommunicationNotificationMessageType.CommunicationTemplate &&
                                  SelectedSendingPreference == CommunicationNotificationSendingPreference.SMS)
                                 || SelectedMessageToSend.CommunicationNotificationMessageType != CommunicationNotificationMessageType.CommunicationTemplate));
            return canExecute;
        }

        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        /// <summary>
        /// The hide event is handled by subscribers elsewhere. This view model's own show handler
        /// ignores it because Show is false.
        /// </summary>
        private void ClosePopup()
        {
            var hideShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.NotificationSend
            };

            EventManager.Publish(hideShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// True only when the patient-portal link service is active and the configuration does not
        /// allow new services without an order.
        /// </summary>
        private bool IsVirtualPharmacy()
        {
            return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink)
                && !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.AllowNewServicesWithoutOrder);
        }

        #endregion

        #region commands

        public DelegateCommand SendCommand { get; }

        public DelegateCommand CancelCommand { get; }

        #endregion

        #region properties

        private ICommunicationSendController CommunicationSendController
        {
            get { return _communicationSendControllerFactory.Value; }
        }

        private IPatientModuleController PatientModuleController
        {
            get { return _patientModuleControllerFactory.Value; }
        }

        /// <summary>
        /// IsLoading is derived from both flags, so each setter raises it and asks SendCommand to
        /// re-evaluate CanExecute.
        /// </summary>
        public bool IsLoadingTemplates
        {
            get { return _isLoadingTemplates; }
            set
            {
                _isLoadingTemplates = value;
                RaisePropertyChanged(() => IsLoadingTemplates);
                RaisePropertyChanged(() => IsLoading);
                SendCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsLoadingCommunicationNotificationSendingPreference
        {
            get { return _isLoadingCommunicationNotificationSendingPreference; }
            set
            {
                _isLoadingCommunicationNotificationSendingPreference = value;
                RaisePropertyChanged(() => IsLoadingCommunicationNotificationSendingPreference);
                RaisePropertyChanged(() => IsLoading);
                SendCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsLoading
        {
            get { return _isLoadingCommunicationNotificationSendingPreference || _isLoadingTemplates; }
        }

        /// <summary>
        /// Built once and cached. Outside virtual-pharmacy mode it holds Notification,
        /// NotificationWeb, NotificationEmail and NotificationSms; in that mode it holds only
        /// NotificationSms. Users with the subscribe role also get the CommunicationTemplate type.
        /// For example, virtual mode without the role gives [NotificationSms].
        /// </summary>
        public ObservableCollection<NotificationSendItemBaseViewModel> MessageToSendList
        {
            get
            {
                if (_messageToSendList != null)
                {
                    return _messageToSendList;
                }

                var messageToSendList = new List<NotificationSendItemBaseViewModel>();

                // Mode virtuelle pharmacie
                if (IsVirtualPharmacy() == false)
                {
                    messageToSendList.Add(new NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType.Notification));
                    messageToSendList.Add(new NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType.NotificationWeb));
                    messageToSendList.Add(new NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType.NotificationEmail));
                }

                messageToSendList.Add(new NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType.NotificationSms));

                if (ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.SubscribeToPatientNotifications))
                {
                    messageToSendList.Add(new NotificationSendItemMessageTypeViewModel(CommunicationNotificationMessageType.CommunicationTemplate));
                }

                return _messageToSendList = new ObservableCollection<NotificationSendItemBaseViewModel>(messageToSendList);
            }
        }

        /// <summary>
        /// Raises the visibility properties that depend on the selection, then fills CustomMessage.
        /// A template gets its French text for French-speaking patients and its English text
        /// otherwise, including when there is no active patient. Any other selection clears the
        /// message, which discards user edits.
        /// </summary>
        public NotificationSendItemBaseViewModel SelectedMessageToSend
        {
            get { return _selectedMessageToSend; }
            set
            {
                _selectedMessageToSend = value;
                RaisePropertyChanged(() => SelectedMessageToSend);

                RaisePropertyChanged(() => IsDelayVisible);
                RaisePropertyChanged(() => IsSmsNotificationOnlyWarningVisible);
                RaisePropertyChanged(() => IsCustomMessageVisible);

                SendCommand.RaiseCanExecuteChanged();

                if (_selectedMessageToSend is NotificationSendItemCommunicationTemplateViewModel communicationTemplate)
                {
                    CustomMessage = ViewModelFactory.ApplicationContext.ActivePatient != null &&
                                    ViewModelFactory.ApplicationContext.ActivePatient.Language == EnumLanguage.French
                                        ? communicationTemplate.CommunicationTemplate.Text.French
                                        : communicationTemplate.CommunicationTemplate.Text.English;
                }
                else
                {
                    CustomMessage = null;
                }
            }
        }

        public int? Delay
        {
            get { return _delay; }
            set
            {
                _delay = value;
                RaisePropertyChanged(() => Delay);
            }
        }

        public ObservableCollection<EnumViewModel<CommunicationNotificationSendingPreference>> SendingPreferenceList
        {
            get { return _sendingPreferenceList; }
            set
            {
                _sendingPreferenceList = value;
                RaisePropertyChanged(() => SendingPreferenceList);
            }
        }

        /// <summary>
        /// The warning and the custom-message box both depend on the channel, so both are raised
        /// here together with the command re-check.
        /// </summary>
        public CommunicationNotificationSendingPreference SelectedSendingPreference
        {
            get { return _selectedSendingPreference; }
            set
            {
                _selectedSendingPreference = value;
                RaisePropertyChanged(() => SelectedSendingPreference);

                RaisePropertyChanged(() => IsSmsNotificationOnlyWarningVisible);
                RaisePropertyChanged(() => IsCustomMessageVisible);

                SendCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A delay applies only to the Notification and NotificationWeb types.
        /// </summary>
        public bool IsDelayVisible
        {
            get
            {
                return SelectedMessageToSend != null &&
                    (SelectedMessageToSend.CommunicationNotificationMessageType == CommunicationNotificationMessageType.Notification ||
                     SelectedMessageToSend.CommunicationNotificationMessageType == CommunicationNotificationMessageType.NotificationWeb);
            }
        }

        /// <summary>
        /// Shown when a template is selected with a channel other than SMS; in the same case
        /// SendCommand is disabled.
        /// </summary>
        public bool IsSmsNotificationOnlyWarningVisible
        {
            get
            {
                return SelectedMessageToSend != null &&
                       SelectedMessageToSend.CommunicationNotificationMessageType ==
                       CommunicationNotificationMessageType.CommunicationTemplate &&
                       SelectedSendingPreference != CommunicationNotificationSendingPreference.SMS;
            }
        }

        /// <summary>
        /// The exact opposite of the warning for templates: the editable message is shown only with
        /// the SMS channel.
        /// </summary>
        public bool IsCustomMessageVisible
        {
            get
            {
                return SelectedMessageToSend != null &&
                       SelectedMessageToSend.CommunicationNotificationMessageType == CommunicationNotificationMessageType.CommunicationTemplate &&
                       SelectedSendingPreference == CommunicationNotificationSendingPreference.SMS;
            }
        }

        /// <summary>
        /// The setter raises CharacterAndSmsCount, the combined text the view shows for the counts,
        /// together with the preview.
        /// </summary>
        public string CustomMessage
        {
            get { return _customMessage; }
            set
            {
                _customMessage = value;
                RaisePropertyChanged(() => CustomMessage);
                RaisePropertyChanged(() => CustomMessagePreview);
                RaisePropertyChanged(() => CharacterAndSmsCount);
            }
        }

        /// <summary>
        /// Builds what the SMS looks like: the message, a line with the establishment name and
        /// formatted phone, then the unsubscribe line. That line comes from resources in the
        /// patient's language, French or else English, not in the UI culture.
        /// </summary>
        public string CustomMessagePreview
        {
            get
            {
                var unsubscribeText = ViewModelFactory.ApplicationContext.ActivePatient != null &&
                                      ViewModelFactory.ApplicationContext.ActivePatient.Language == EnumLanguage.French
                                          ? NotificationSendViewModelResource.ResourceManager.GetString("UnsubscribeText", LanguageHelper.CultureConstant.CiFr)
                                          : NotificationSendViewModelResource.ResourceManager.GetString("UnsubscribeText", LanguageHelper.CultureConstant.CiEn);

                return $"{CustomMessage}{Environment.NewLine}{ViewModelFactory.ApplicationContext.ActiveEstablishment.Name} {Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber(ViewModelFactory.ApplicationContext.ActiveEstablishment.PhoneNumber, true)}{Environment.NewLine}{unsubscribeText}";
            }
        }

        /// <summary>
        /// Counts the whole preview, footer included, so the count is never zero even when
        /// CustomMessage is null.
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return CustomMessagePreview.Length;
            }
        }

        /// <summary>
        /// Rounds up to whole 160-character messages. For example, 160 characters give 1, 161 give
        /// 1 + 1 = 2, and 320 give 2 + 0 = 2.
        /// </summary>
        public int SmsCount
        {
            get
            {
                return CharacterCount / 160 + (CharacterCount % 160 > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// Formats both counts with the localized resource pattern, the character count as argument
        /// 0 and the SMS count as argument 1.
        /// </summary>
        public string CharacterAndSmsCount
        {
            get
            {
                return string.Format(NotificationSendViewModelResource.CharactersAndSmsCount, CharacterCount, SmsCount);
            }
        }

        #endregion

        #region Template copying

        public DelegateCommand CopyTemplateDebugOnlyCommand { get; private set; }

        private void CopyTemplateDebugOnlyCommandExecute()
        {

        }

        public bool CanCopyTemplateDebugOnly => false;
        #endregion
    }
}
