/*
 * Backs the popup where the active user picks which of nine dashboard task categories are
 * highlighted. Each time the shell asks to show this popup, the nine check boxes are filled from
 * the bits of the DashboardDisplay configuration. Saving folds them back into one flag value,
 * stores it as a user-level setting, refreshes the configuration cache and asks the transaction
 * controller to notify the dashboard tiles. Save and cancel both end by publishing the same popup
 * event with Show set to false, and the application going inactive cancels. The check boxes hold
 * only local state until save, and the next show reloads them from configuration.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using Unity;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Common;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Controller.Interfaces;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;

    /// <summary>
    /// View model for the popup managing which task categories are highlighted in the dashboard
    /// </summary>
    public class ManageDashboardDisplayViewModel : ContainerViewModel
    {
        /// <summary>
        /// Both controllers are wrapped in Lazy, so their factories run only when
        /// SaveCommandExecute first reads them, and at most once per instance. Loading and
        /// cancelling never resolve them.
        /// </summary>
        private readonly Lazy<ICdmConfigurationController> _cdmConfigurationController;
        private readonly Lazy<ITransactionController> _transactionController;

        /// <summary>
        /// One field per DashboardDisplay category shown in the popup; LoadData fills them from
        /// configuration and SaveCommandExecute reads them back, one bit per field.
        /// </summary>
        private bool _isPatientValidationNewPatientAssociation;
        private bool _isPatientValidationPatientFileUpdate;
        private bool _isPatientValidationAppointmentRequestValidation;
        private bool _isPatientValidationAppointmentRequestValidationWithNote;
        private bool _isPatientValidationPatientFileAssociationAppointment;
        private bool _isDataEntry;
        private bool _isWorkOrderValidation;
        private bool _isPayment;
        private bool _isPackagingDelivery;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManageDashboardDisplayViewModel"/> class.
        /// </summary>
        /// <param name="cdmConfigurationController">The CDM controller.</param>
        /// <param name="transactionController">The transaction controller.</param>
        public ManageDashboardDisplayViewModel(
            Func<ICdmConfigurationController> cdmConfigurationController,
            Func<ITransactionController> transactionController)
            : base(typeof(ManageDashboardDisplayViewModel).Name)
        {
            // Only the factories are kept here; nothing is resolved during construction.
            this._cdmConfigurationController = new Lazy<ICdmConfigurationController>(cdmConfigurationController);
            this._transactionController = new Lazy<ITransactionController>(transactionController);

            this.SaveCommand = new DelegateCommand(this.SaveCommandExecute);
            this.CancelCommand = new DelegateCommand(this.CancelCommandExecute);

            // When the application becomes inactive the popup closes without saving. The fields
            // keep any unsaved values, but LoadData overwrites them on the next show.
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e =>
                {
                    this.CancelCommandExecute();
                });

            // The hide events that ClosePopup publishes are of this same event type. Only a show
            // request for this popup type reloads, so closing never triggers a load.
            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
                {
                    if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.ManageDashboardDisplay)
                    {
                        this.LoadData();
                    }
                });
        }

        private ICdmConfigurationController CdmConfigurationController
        {
            get
            {
                return this._cdmConfigurationController.Value;
            }
        }

        private ITransactionController TransactionController
        {
            get
            {
                return this._transactionController.Value;
            }
        }

        /// <summary>
        /// Turns each bit of the stored DashboardDisplay value into its check box. For example, a
        /// stored value of DataEntry | Payment checks IsDataEntry and IsPayment and clears the
        /// other seven. The setters raise PropertyChanged only for values that differ from the
        /// current ones.
        /// </summary>
        private void LoadData()
        {
            var dashboardDisplayConfiguration = this.ViewModelFactory.ApplicationContext.GetConfiguration<DashboardDisplay>(ConfigurationProperty.DashboardDisplay);

            this.IsPatientValidationNewPatientAssociation = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PatientValidationNewPatientAssociation);
            this.IsPatientValidationPatientFileUpdate = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PatientValidationPatientFileUpdate);
            this.IsPatientValidationAppointmentRequestValidation = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PatientValidationAppointmentRequestValidation);
            this.IsPatientValidationAppointmentRequestValidationWithNote = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PatientValidationAppointmentRequestValidationWithNote);
            this.IsPatientValidationPatientFileAssociationAppointment = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PatientValidationPatientFileAssociationAppointment);
            this.IsDataEntry = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.DataEntry);
            this.IsWorkOrderValidation = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.WorkOrderValidation);
            this.IsPayment = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.Payment);
            this.IsPackagingDelivery = dashboardDisplayConfiguration.HasFlag(DashboardDisplay.PackagingDelivery);

            // These four properties have no setters and are computed from the application context,
            // so they are raised by hand to make the view read them again each time the popup
            // opens.
            this.RaisePropertyChanged(() => this.IsValidationsActive);
            this.RaisePropertyChanged(() => this.IsOnlinePaymentsActive);
            this.RaisePropertyChanged(() => this.IsAuthorizeGuestAppointmentsActive);
            this.RaisePropertyChanged(() => this.Username);
        }

        public DelegateCommand SaveCommand { get; }

        public DelegateCommand CancelCommand { get; }

        /// <summary>
        /// Writes the flag value described by the check boxes only when it differs from the value
        /// in configuration, then always closes the popup.
        /// </summary>
        private void SaveCommandExecute()
        {
            DashboardDisplay oldConfigurationValue = this.ViewModelFactory.ApplicationContext.GetConfiguration<DashboardDisplay>(ConfigurationProperty.DashboardDisplay);
            // The new value starts from None and gains one bit per checked box, so it holds only
            // the nine categories shown here. With only IsWorkOrderValidation and
            // IsPackagingDelivery checked it becomes WorkOrderValidation | PackagingDelivery.
            DashboardDisplay dashboardDisplay = DashboardDisplay.None;

            dashboardDisplay |= this.IsPatientValidationNewPatientAssociation ? DashboardDisplay.PatientValidationNewPatientAssociation : DashboardDisplay.None;
            dashboardDisplay |= this.IsPatientValidationPatientFileUpdate ? DashboardDisplay.PatientValidationPatientFileUpdate : DashboardDisplay.None;
            dashboardDisplay |= this.IsPatientValidationAppointmentRequestValidation ? DashboardDisplay.PatientValidationAppointmentRequestValidation : DashboardDisplay.None;
            dashboardDisplay |= this.IsPatientValidationAppointmentRequestValidationWithNote ? DashboardDisplay.PatientValidationAppointmentRequestValidationWithNote : DashboardDisplay.None;
            dashboardDisplay |= this.IsPatientValidationPatientFileAssociationAppointment ? DashboardDisplay.PatientValidationPatientFileAssociationAppointment : DashboardDisplay.None;
            dashboardDisplay |= this.IsDataEntry ? DashboardDisplay.DataEntry : DashboardDisplay.None;
            dashboardDisplay |= this.IsWorkOrderValidation ? DashboardDisplay.WorkOrderValidation : DashboardDisplay.None;
            dashboardDisplay |= this.IsPayment ? DashboardDisplay.Payment : DashboardDisplay.None;
            dashboardDisplay |= this.IsPackagingDelivery ? DashboardDisplay.PackagingDelivery : DashboardDisplay.None;

            // Nothing is stored when the value is unchanged, when there is no application context
            // or active user, or when the user id is Guid.Empty, because the setting is written
            // per user. The popup still closes in those cases.
            if (oldConfigurationValue != dashboardDisplay
                && this.ViewModelFactory.ApplicationContext != null
                && this.ViewModelFactory.ApplicationContext.ActiveUser != null
                && this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid != Guid.Empty)
            {
                // The setting is sent as the enum's integer value in decimal text. Afterwards, the
                // same flags value is passed to UpdateConfigurationCache for DashboardDisplay, the
                // property that LoadData and DashboardTileBaseViewModel.IsImportant read through
                // GetConfiguration.
                this.CdmConfigurationController.CreateOrUpdateUserLevelConfiguration(this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid, ConfigurationProperty.DashboardDisplay, ((int)dashboardDisplay).ToString());
                this.ViewModelFactory.ApplicationContext.UpdateConfigurationCache(ConfigurationProperty.DashboardDisplay, dashboardDisplay);

                // The tiles notification goes out only after both the stored setting and the cache
                // have been updated, and only when something was stored.
                this.TransactionController.PublishDashboardTilesNotification();
            }

            // Reached on every path, whether or not anything was saved.
            this.ClosePopup();
        }

        /// <summary>
        /// Cancel just hides the popup; the check box fields are left as they are until LoadData
        /// runs again.
        /// </summary>
        private void CancelCommandExecute()
        {
            this.ClosePopup();
        }

        /// <summary>
        /// Hides this popup by publishing the show event with Show false and this popup's type. The
        /// constructor's own handler ignores it because Show is false.
        /// </summary>
        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent cEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ManageDashboardDisplay
            };

            this.EventManager.Publish(cEvent);
        }

        /// <summary>
        /// Gives "LastName, FirstName" of the active user, or an empty string when there is no
        /// application context or no active user.
        /// </summary>
        public string Username
        {
            get
            {
                return this.ViewModelFactory.ApplicationContext == null || this.ViewModelFactory.ApplicationContext.ActiveUser == null
                    ? string.Empty
                    : string.Format(@"{0}, {1}", this.ViewModelFactory.ApplicationContext.ActiveUser.LastName, this.ViewModelFactory.ApplicationContext.ActiveUser.FirstName);
            }
        }

        /// <summary>
        /// Each of the nine check box properties returns early when set to its current value, so
        /// PropertyChanged is raised only on a real change.
        /// </summary>
        public bool IsPatientValidationNewPatientAssociation
        {
            get
            {
                return this._isPatientValidationNewPatientAssociation;
            }

            set
            {
                if (value == this._isPatientValidationNewPatientAssociation)
                {
                    return;
                }
                else
                {
                    this._isPatientValidationNewPatientAssociation = value;
                }

                this.RaisePropertyChanged(() => this.IsPatientValidationNewPatientAssociation);
            }
        }

        /// <summary>
        /// Check box for the PatientValidationPatientFileUpdate bit.
        /// </summary>
        public bool IsPatientValidationPatientFileUpdate
        {
            get
            {
                return this._isPatientValidationPatientFileUpdate;
            }

            set
            {
                if (value == this._isPatientValidationPatientFileUpdate)
                {
                    return;
                }
                else
                {
                    this._isPatientValidationPatientFileUpdate = value;
                }

                this.RaisePropertyChanged(() => this.IsPatientValidationPatientFileUpdate);
            }
        }

        /// <summary>
        /// Check box for the PatientValidationAppointmentRequestValidation bit.
        /// </summary>
        public bool IsPatientValidationAppointmentRequestValidation
        {
            get
            {
                return this._isPatientValidationAppointmentRequestValidation;
            }

            set
            {
                if (value == this._isPatientValidationAppointmentRequestValidation)
                {
                    return;
                }
                else
                {
                    this._isPatientValidationAppointmentRequestValidation = value;
                }

                this.RaisePropertyChanged(() => this.IsPatientValidationAppointmentRequestValidation);
            }
        }

        /// <summary>
        /// Check box for the PatientValidationAppointmentRequestValidationWithNote bit.
        /// </summary>
        public bool IsPatientValidationAppointmentRequestValidationWithNote
        {
            get
            {
                return this._isPatientValidationAppointmentRequestValidationWithNote;
            }

            set
            {
                if (value == this._isPatientValidationAppointmentRequestValidationWithNote)
                {
                    return;
                }
                else
                {
                    this._isPatientValidationAppointmentRequestValidationWithNote = value;
                }

                this.RaisePropertyChanged(() => this.IsPatientValidationAppointmentRequestValidationWithNote);
            }
        }

        /// <summary>
        /// Check box for the PatientValidationPatientFileAssociationAppointment bit, the category
        /// of guest appointment tiles.
        /// </summary>
        public bool IsPatientValidationPatientFileAssociationAppointment
        {
            get
            {
                return this._isPatientValidationPatientFileAssociationAppointment;
            }

            set
            {
                if (value == this._isPatientValidationPatientFileAssociationAppointment)
                {
                    return;
                }
                else
                {
                    this._isPatientValidationPatientFileAssociationAppointment = value;
                }

                this.RaisePropertyChanged(() => this.IsPatientValidationPatientFileAssociationAppointment);
            }
        }

        /// <summary>
        /// Check box for the DataEntry bit.
        /// </summary>
        public bool IsDataEntry
        {
            get
            {
                return this._isDataEntry;
            }

            set
            {
                if (value == this._isDataEntry)
                {
                    return;
                }
                else
                {
                    this._isDataEntry = value;
                }

                this.RaisePropertyChanged(() => this.IsDataEntry);
            }
        }

        /// <summary>
        /// Check box for the WorkOrderValidation bit.
        /// </summary>
        public bool IsWorkOrderValidation
        {
            get
            {
                return this._isWorkOrderValidation;
            }

            set
            {
                if (value == this._isWorkOrderValidation)
                {
                    return;
                }
                else
                {
                    this._isWorkOrderValidation = value;
                }

                this.RaisePropertyChanged(() => this.IsWorkOrderValidation);
            }
        }

        /// <summary>
        /// Check box for the Payment bit.
        /// </summary>
        public bool IsPayment
        {
            get
            {
                return this._isPayment;
            }

            set
            {
                if (value == this._isPayment)
                {
                    return;
                }
                else
                {
                    this._isPayment = value;
                }

                this.RaisePropertyChanged(() => this.IsPayment);
            }
        }

        /// <summary>
        /// Check box for the PackagingDelivery bit.
        /// </summary>
        public bool IsPackagingDelivery
        {
            get
            {
                return this._isPackagingDelivery;
            }

            set
            {
                if (value == this._isPackagingDelivery)
                {
                    return;
                }
                else
                {
                    this._isPackagingDelivery = value;
                }

                this.RaisePropertyChanged(() => this.IsPackagingDelivery);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the work order validations sub-module is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if work order validations are active; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidationsActive
        {
            get
            {
                // False when there is no application context. Otherwise, the boolean
                // ManageWorkOrderValidationSwimlane setting decides.
                return this.ViewModelFactory.ApplicationContext != null &&
                       this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ManageWorkOrderValidationSwimlane);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the online payments are active or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if online payments are active; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnlinePaymentsActive
        {
            get
            {
                // False when there is no application context. Otherwise, true only when the
                // OnlinePayments on-demand service is active.
                return this.ViewModelFactory.ApplicationContext != null && this.ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the authorization of guest appointments are active or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if authorization of guest appointments are active; otherwise, <c>false</c>.
        /// </value>
        public bool IsAuthorizeGuestAppointmentsActive
        {
            get
            {
                // False when there is no application context. Otherwise, tests the
                // AuthorizeGuestAppointment bit of the PharmacyLinkEnablingOptionsSystem flags
                // setting.
                return this.ViewModelFactory.ApplicationContext != null
                    && this.ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptionsSystem>(ConfigurationProperty.PharmacyLinkEnablingOptionsSystem)
                        .HasFlag(PharmacyLinkEnablingOptionsSystem.AuthorizeGuestAppointment);
            }
        }
    }
}
