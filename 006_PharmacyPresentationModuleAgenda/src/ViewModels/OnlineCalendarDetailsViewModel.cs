/*
 * Shows the online booking website address, lets the user copy, open or print it, and lets them
 * view and edit a bilingual booking message with an optional start and end date. Data comes in
 * through LoadData, which reads the website and the configuration values into bindable properties
 * whenever a show event for this popup type arrives. Edit clears the read-only flag, Save writes
 * the three message settings back at tenant level, and Cancel reloads them. Close either closes at
 * once or, while editing, opens a confirmation popup. Closing always means publishing a hide event
 * for the same popup type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using CDM = Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Bindable state lives in private fields, and each property setter raises change notification
    /// so the view updates. The popups are driven only by the boolean flags.
    /// </summary>
    public class OnlineCalendarDetailsViewModel : ContainerViewModel
    {
        #region Attributes

        /// <summary>
        /// Supplies the website address on load and receives the saved message settings.
        /// </summary>
        private readonly IAppointmentController _appointmentController;
        /// <summary>
        /// Reads configuration entries both on load and again just before saving, so the save step
        /// works on fresh records.
        /// </summary>
        private readonly ICdmConfigurationController _cdmConfigurationController;
        /// <summary>
        /// Printing of the website label goes through this proxy.
        /// </summary>
        private readonly IPrintingWithoutConsultationWorkflowProxy _printingWithoutConsultationWorkflowProxy;
        private string _appointmentWebsite;
        /// <summary>
        /// True while the message and dates are shown but not editable. LoadData, Save and Cancel
        /// set it back to true, and only Edit clears it.
        /// </summary>
        private bool _isReadOnlyOnlineAppointmentMessage;
        /// <summary>
        /// Opened by Close while editing. ConfirmationCancel hides only this popup, while the other
        /// two confirmation choices close the whole details popup.
        /// </summary>
        private bool _isOnlineMessageConfirmationPopupOpen;
        /// <summary>
        /// French and English halves of one stored message. LoadData fills them only when the
        /// configuration value is present; otherwise they keep what they already held.
        /// </summary>
        private string _onlineAppointmentMessageFr;
        private string _onlineAppointmentMessageEn;
        /// <summary>
        /// Null means no date, and a null date is saved as an empty string.
        /// </summary>
        private DateTime? _onlineAppointmentMessageStartDate;
        private DateTime? _onlineAppointmentMessageEndDate;
        /// <summary>
        /// Language-choice popup shown before printing; both Print and the hide command close it.
        /// </summary>
        private bool _isPrintingLanguagePopupOpen;
        /// <summary>
        /// Set only when the link-enabling configuration is found and parses; otherwise it keeps
        /// its previous value.
        /// </summary>
        private bool _isGuestAppoinmentLinkVisible;

        #endregion Attributes

        #region Commands

        /// <summary>
        /// Takes a language code from the view; PrintCommandExecute maps it to a culture.
        /// </summary>
        public DelegateCommand<string> PrintCommand { get; set; }
        public DelegateCommand ShowPrintingLanguagePopupCommand { get; set; }
        public DelegateCommand HidePrintingLanguagePopupCommand { get; set; }
        public DelegateCommand CopyClipboardCommand { get; set; }
        public DelegateCommand StartAppointmentWebsiteCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand EditCommand { get; set; }
        public DelegateCommand SaveCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        /// <summary>
        /// These three commands answer the confirmation popup that Close opens while the message is
        /// being edited.
        /// </summary>
        public DelegateCommand ConfirmationSaveAndCloseCommand { get; set; }
        public DelegateCommand ConfirmationCloseNoSaveCommand { get; set; }
        public DelegateCommand ConfirmationCancelCommand { get; set; }

        #endregion Commands

        /// <summary>
        /// The type name is passed to the base class as this container's name.
        /// </summary>
        public OnlineCalendarDetailsViewModel(IAppointmentController appointmentController, ICdmConfigurationController cdmConfigurationController, IPrintingWithoutConsultationWorkflowProxy printingWithoutConsultationWorkflowProxy)
            : base(typeof(OnlineCalendarDetailsViewModel).Name)
        {
            _appointmentController = appointmentController;
            _cdmConfigurationController = cdmConfigurationController;
            _printingWithoutConsultationWorkflowProxy = printingWithoutConsultationWorkflowProxy;

            #region Commands

            PrintCommand = new DelegateCommand<string>(PrintCommandExecute);
            ShowPrintingLanguagePopupCommand = new DelegateCommand(ShowPrintingLanguagePopupCommandExecute);
            HidePrintingLanguagePopupCommand = new DelegateCommand(HidePrintingLanguagePopupCommandExecute);
            CopyClipboardCommand = new DelegateCommand(CopyClipboardCommandExecute);
            StartAppointmentWebsiteCommand = new DelegateCommand(StartAppointmentWebsiteCommandExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);
            EditCommand = new DelegateCommand(EditCommandExecute);
            SaveCommand = new DelegateCommand(SaveCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            ConfirmationCancelCommand = new DelegateCommand(ConfirmationCancelCommandExecute);
            ConfirmationSaveAndCloseCommand = new DelegateCommand(ConfirmationSaveAndCloseCommandExecute);
            ConfirmationCloseNoSaveCommand = new DelegateCommand(ConfirmationCloseNoSaveCommandExecute);

            #endregion Commands

            #region Events

            // Losing application focus closes the popup through the same hide event used
            // everywhere else.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ClosePopup());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only a show request for this popup type reloads data. The hide event that
                // ClosePopup publishes has Show set to false, so it does not trigger a reload.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.ViewOnlineCalendarDetails)
                {
                    LoadData();
                }
            });

            #endregion Events
        }

        /// <summary>
        /// Public. Cancel also calls it, discarding edits by rereading the stored values.
        /// </summary>
        public void LoadData()
        {
            AppointmentWebsite = _appointmentController.GetAppointmentWebsite();

            // All four settings are fetched in one call and then picked out below by parameter id.
            var configurations = new List<Guid>
            {
                ConfigurationProperty.OnlineBookingPharmacyMessage,
                ConfigurationProperty.OnlineBookingPharmacyMessageStart,
                ConfigurationProperty.OnlineBookingPharmacyMessageEnd,
                ConfigurationProperty.PharmacyLinkEnablingOptionsSystem
            };

            var configurationDataContracts = _cdmConfigurationController.ReadConfigurations(configurations);
            // If several records share the id, FirstOrDefault takes the first one returned.
            var configurationMessage = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessage);
            if (configurationMessage != null && !string.IsNullOrEmpty(configurationMessage.Value))
            {
                // The stored value is a serialized StringDataContract holding both languages, and
                // each property takes one language from it.
                var stringValue = DataContractSerializerHelper.DeserializeFromString<StringDataContract>(configurationMessage.Value);
                OnlineAppointmentMessageFr = stringValue.GetForLanguage(SoftwareLanguage.French);
                OnlineAppointmentMessageEn = stringValue.GetForLanguage(SoftwareLanguage.English);
            }
            // Reset before parsing, so a missing, empty or unparsable value leaves the date empty
            // instead of keeping an old one.
            OnlineAppointmentMessageStartDate = null;
            var configurationStartDate = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessageStart);
            if (configurationStartDate != null && !string.IsNullOrEmpty(configurationStartDate.Value))
            {
                DateTime start;
                // DateTime.TryParse uses the current culture. Values that Save writes in
                // yyyy-MM-dd form are read back here, and an empty saved value skips parsing, so
                // the date stays null.
                if (DateTime.TryParse(configurationStartDate.Value, out start))
                {
                    OnlineAppointmentMessageStartDate = start;
                }
            }
            OnlineAppointmentMessageEndDate = null;
            var configurationEndDate = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessageEnd);
            if (configurationEndDate != null && !string.IsNullOrEmpty(configurationEndDate.Value))
            {
                DateTime start;
                if (DateTime.TryParse(configurationEndDate.Value, out start))
                {
                    OnlineAppointmentMessageEndDate = start;
                }
            }

            var configPharmaLinkEnablingType = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.PharmacyLinkEnablingOptionsSystem);
            // Enum.TryParse accepts a flag name, a comma-separated list of names or a number. The
            // guest link is shown whenever the parsed value contains the AuthorizeGuestAppointment
            // flag, even if other flags are set too.
            if (configPharmaLinkEnablingType != null && Enum.TryParse(configPharmaLinkEnablingType.Value, out PharmacyLinkEnablingOptionsSystem pharmaLink))
                IsGuestAppoinmentLinkVisible = pharmaLink.HasFlag(PharmacyLinkEnablingOptionsSystem.AuthorizeGuestAppointment);

            // Every load ends in read-only mode with the confirmation popup closed.
            IsReadOnlyOnlineAppointmentMessage = true;
            IsOnlineMessageConfirmationPopupOpen = false;
        }

        #region Properties

        /// <summary>
        /// Filled by LoadData and used by the copy, open and print commands.
        /// </summary>
        public string AppointmentWebsite
        {
            get { return _appointmentWebsite; }
            set
            {
                _appointmentWebsite = value;
                RaisePropertyChanged(() => AppointmentWebsite);
            }
        }

        /// <summary>
        /// Bool pour savoir si le message est en lecture seulement
        /// </summary>
        public bool IsReadOnlyOnlineAppointmentMessage
        {
            get { return _isReadOnlyOnlineAppointmentMessage; }
            set
            {
                _isReadOnlyOnlineAppointmentMessage = value;
                RaisePropertyChanged(() => IsReadOnlyOnlineAppointmentMessage);
            }
        }

        /// <summary>
        /// Popup demandant de confirmer
        /// </summary>
        public bool IsOnlineMessageConfirmationPopupOpen
        {
            get { return _isOnlineMessageConfirmationPopupOpen; }
            set
            {
                _isOnlineMessageConfirmationPopupOpen = value;
                RaisePropertyChanged(() => IsOnlineMessageConfirmationPopupOpen);
            }
        }
        public string OnlineAppointmentMessageFr
        {
            get { return _onlineAppointmentMessageFr; }
            set
            {
                _onlineAppointmentMessageFr = value;
                RaisePropertyChanged(() => OnlineAppointmentMessageFr);
            }
        }
        public string OnlineAppointmentMessageEn
        {
            get { return _onlineAppointmentMessageEn; }
            set
            {
                _onlineAppointmentMessageEn = value;
                RaisePropertyChanged(() => OnlineAppointmentMessageEn);
            }
        }
        public DateTime? OnlineAppointmentMessageStartDate
        {
            get { return _onlineAppointmentMessageStartDate; }
            set
            {
                _onlineAppointmentMessageStartDate = value;
                RaisePropertyChanged(() => OnlineAppointmentMessageStartDate);
            }
        }
        public DateTime? OnlineAppointmentMessageEndDate
        {
            get { return _onlineAppointmentMessageEndDate; }
            set
            {
                _onlineAppointmentMessageEndDate = value;
                RaisePropertyChanged(() => OnlineAppointmentMessageEndDate);
            }
        }
        public bool IsPrintingLanguagePopupOpen
        {
            get { return _isPrintingLanguagePopupOpen; }
            set
            {
                _isPrintingLanguagePopupOpen = value;
                RaisePropertyChanged(() => IsPrintingLanguagePopupOpen);
            }
        }

        public bool IsGuestAppoinmentLinkVisible
        {
            get => _isGuestAppoinmentLinkVisible;
            set
            {
                _isGuestAppoinmentLinkVisible = value;
                RaisePropertyChanged(() => IsGuestAppoinmentLinkVisible);
            }
        }

        #endregion Properties

        private void PrintCommandExecute(string language)
        {
            // The language popup is closed before printing starts.
            IsPrintingLanguagePopupOpen = false;
            var culture = CultureConstant.CiFr;
            // Only the exact lowercase "en" selects English. Any other value, including null or
            // "EN", prints in French.
            if (language == "en") culture = CultureConstant.CiEn;

            // Prints one label copy from the current website address using the chosen culture.
            _printingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(new PrintPharmaConnectAppointmentWebsiteParamDataContract
            {
                TemplateType = PrintingTemplateType.PharmaConnectAppointmentWebsiteLabel,
                NumberOfCopies = 1,
                Website = AppointmentWebsite,
                CultureInfo = culture
            }, false, true);

            // After printing, the whole details popup closes.
            ClosePopup();
        }

        private void ShowPrintingLanguagePopupCommandExecute()
        {
            IsPrintingLanguagePopupOpen = true;
        }

        private void HidePrintingLanguagePopupCommandExecute()
        {
            IsPrintingLanguagePopupOpen = false;
        }

        private void CopyClipboardCommandExecute()
        {
            // Null, empty and whitespace-only addresses are skipped.
            if (!string.IsNullOrWhiteSpace(AppointmentWebsite))
            {
                try
                {
                    // Clipboard access can throw, for instance when another process holds the
                    // clipboard. Any exception is swallowed, so a failed copy is silent.
                    System.Windows.Forms.Clipboard.SetText(AppointmentWebsite);
                }
                catch
                {
                    // ignored
                }
            }
        }

        private void StartAppointmentWebsiteCommandExecute()
        {
            // The stored address is passed to Process.Start as it is.
            Process.Start(AppointmentWebsite);
        }

        /// <summary>
        /// Execution de la commande Close
        /// </summary>
        private void CloseCommandExecute()
        {
            // Si les informations sont en lecture seulement
            if (IsReadOnlyOnlineAppointmentMessage)
            {
                // Nothing can have been edited in read-only mode, so the popup closes without
                // asking.
                ClosePopup();
            }
            // Si il y a des modifications de faites
            else
            {
                // In edit mode the user must choose to save, discard or stay, and the confirmation
                // commands handle each choice.
                IsOnlineMessageConfirmationPopupOpen = true;
            }
        }

        /// <summary>
        /// Execution de la commande Edit
        /// </summary>
        private void EditCommandExecute()
        {
            // Only unlocks the fields; no data is read or written here.
            IsReadOnlyOnlineAppointmentMessage = false;
        }

        /// <summary>
        /// Execution de la commande Save
        /// </summary>
        private void SaveCommandExecute()
        {
            // Writes the current field values and then returns to read-only mode while the details
            // popup stays open.
            UpdateOnlineBookingParameters();

            IsReadOnlyOnlineAppointmentMessage = true;
        }

        /// <summary>
        /// Execution de la commande Cancel
        /// </summary>
        private void CancelCommandExecute()
        {
            // Rereading the stored values discards any unsaved edits; LoadData itself already sets
            // read-only mode, so the next line repeats it.
            LoadData();

            IsReadOnlyOnlineAppointmentMessage = true;
        }

        /// <summary>
        /// Execution de la commande ConfirmationSaveAndCloseCommand
        /// </summary>
        public void ConfirmationSaveAndCloseCommandExecute()
        {
            // Saves first, so if the update throws, ClosePopup is never reached and the popup
            // stays open.
            UpdateOnlineBookingParameters();

            ClosePopup();
        }

        /// <summary>
        /// Execution de la commande ConfirmationCloseNoSaveCommand
        /// </summary>
        public void ConfirmationCloseNoSaveCommandExecute()
        {
            // Nothing is written; the values edited here are replaced on the next show event,
            // because LoadData runs again.
            ClosePopup();
        }

        /// <summary>
        /// Execution de la commande ConfirmationCancelCommand
        /// </summary>
        public void ConfirmationCancelCommandExecute()
        {
            // Hides only the confirmation, leaving the details popup open and still in edit mode.
            IsOnlineMessageConfirmationPopupOpen = false;
        }

        /// <summary>
        /// Méthode qui met à jour les paramètres pour le message affichée pour le réservation en ligne
        /// </summary>
        private void UpdateOnlineBookingParameters()
        {
            // Collects the three records that are sent in one update call at the end.
            var configurationsDto = new List<ConfigurationDataContract>();

            var configurations = new List<Guid>
            {
                ConfigurationProperty.OnlineBookingPharmacyMessage,
                ConfigurationProperty.OnlineBookingPharmacyMessageStart,
                ConfigurationProperty.OnlineBookingPharmacyMessageEnd
            };

            // Records are reread right before saving, so the ownership checks below see the
            // current stored state rather than what was loaded when the popup opened.
            var configurationDataContracts = _cdmConfigurationController.ReadConfigurations(configurations);
            var configOnlineBookingPharmacyMessage = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessage);
            // A record already owned by the tenant is updated in place with the current tenant id
            // and the new value.
            if (configOnlineBookingPharmacyMessage.OwnerCategory == ConfigurationCategory.Tenant)
            {
                configOnlineBookingPharmacyMessage.OwnerCategory = ConfigurationCategory.Tenant;
                configOnlineBookingPharmacyMessage.OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId;
                // Both language fields are serialized together into one StringDataContract, the
                // same form LoadData deserializes.
                configOnlineBookingPharmacyMessage.Value = DataContractSerializerHelper.SerializeToString(new StringDataContract(OnlineAppointmentMessageEn, OnlineAppointmentMessageFr));
                configurationsDto.Add(configOnlineBookingPharmacyMessage);
            }
            else
            {
                // Otherwise the fetched record belongs to another owner category, so a new
                // tenant-level record is built instead of altering it. Its parameter is a clone,
                // so the new record does not share the parameter object with the fetched one.
                var newConfiguration = new ConfigurationDataContract
                {
                    OwnerCategory = ConfigurationCategory.Tenant,
                    OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId,
                    Value = DataContractSerializerHelper.SerializeToString(new StringDataContract(OnlineAppointmentMessageEn, OnlineAppointmentMessageFr)),
                    Parameter = (CDM.ParameterDataContract)configOnlineBookingPharmacyMessage.Parameter.Clone()
                };
                configurationsDto.Add(newConfiguration);
            }

            var configOnlineBookingPharmacyMessageStart = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessageStart);
            if (configOnlineBookingPharmacyMessageStart.OwnerCategory == ConfigurationCategory.Tenant)
            {
                configOnlineBookingPharmacyMessageStart.OwnerCategory = ConfigurationCategory.Tenant;
                configOnlineBookingPharmacyMessageStart.OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId;
                // A set date is written as a four-digit year, two-digit month and two-digit day
                // joined by dashes, with no time part. A null date becomes an empty string, which
                // LoadData reads back as no date.
                configOnlineBookingPharmacyMessageStart.Value = OnlineAppointmentMessageStartDate == null ? "" : ((DateTime)OnlineAppointmentMessageStartDate).ToString("yyyy-MM-dd");
                configurationsDto.Add(configOnlineBookingPharmacyMessageStart);
            }
            else
            {
                // Same create-instead-of-alter rule as for the message, with the date formatted
                // the same way as in the in-place branch.
                var newConfiguration = new ConfigurationDataContract
                {
                    OwnerCategory = ConfigurationCategory.Tenant,
                    OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId,
                    Value = OnlineAppointmentMessageStartDate == null ? "" : ((DateTime)OnlineAppointmentMessageStartDate).ToString("yyyy-MM-dd"),
                    Parameter = (CDM.ParameterDataContract)configOnlineBookingPharmacyMessageStart.Parameter.Clone()
                };
                configurationsDto.Add(newConfiguration);
            }

            // The end date follows the same update-or-create rule and the same yyyy-MM-dd format
            // as the start date.
            var configOnlineBookingPharmacyMessageEnd = configurationDataContracts.FirstOrDefault(braretec => braretec.Parameter.UniqueId == ConfigurationProperty.OnlineBookingPharmacyMessageEnd);
            if (configOnlineBookingPharmacyMessageEnd.OwnerCategory == ConfigurationCategory.Tenant)
            {
                configOnlineBookingPharmacyMessageEnd.OwnerCategory = ConfigurationCategory.Tenant;
                configOnlineBookingPharmacyMessageEnd.OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId;
                configOnlineBookingPharmacyMessageEnd.Value = OnlineAppointmentMessageEndDate == null ? "" : ((DateTime)OnlineAppointmentMessageEndDate).ToString("yyyy-MM-dd");
                configurationsDto.Add(configOnlineBookingPharmacyMessageEnd);
            }
            else
            {
                var newConfiguration = new ConfigurationDataContract
                {
                    OwnerCategory = ConfigurationCategory.Tenant,
                    OwnerUniqueId = ViewModelFactory.UserContextManager.Current.TenantUniqueId,
                    Value = OnlineAppointmentMessageEndDate == null ? "" : ((DateTime)OnlineAppointmentMessageEndDate).ToString("yyyy-MM-dd"),
                    Parameter = (CDM.ParameterDataContract)configOnlineBookingPharmacyMessageEnd.Parameter.Clone()
                };
                configurationsDto.Add(newConfiguration);
            }

            // All three records, whether updated or newly created, go to the appointment
            // controller in a single call.
            _appointmentController.UpdateOnlineAppointmentPharmacyMessage(new ConfigurationsDataContract(configurationsDto));
        }

        /// <summary>
        /// Closes by publishing the shell's hide event rather than changing a local flag. This
        /// class's own subscriber also receives it and ignores it because Show is false.
        /// </summary>
        private void ClosePopup()
        {
            var showPopupMenuEvent = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.ViewOnlineCalendarDetails };
            EventManager.Publish(showPopupMenuEvent);
        }
    }
}
