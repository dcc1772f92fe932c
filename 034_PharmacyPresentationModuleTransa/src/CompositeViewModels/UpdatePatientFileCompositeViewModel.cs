/*
 * Runs a popup wizard that reviews the changes a patient has requested for a patient file and
 * applies them, either to an existing file or by creating a new one. A shell popup event opens it
 * with one of three payloads. Two payloads start a request for details through the transaction
 * controller, and the third carries details that are already loaded. A single callback then fills
 * nine child step view models from each task's payload and links the steps that report requested
 * changes into a list. The current node of that list drives the Previous, Next and Save commands,
 * the selected tab index and the warning flag. Save merges every step's update data into one
 * workflow parameter object, filters the task items, and then starts an update workflow, rejects
 * the registration, or starts a patient creation workflow. Afterwards it closes the popup and
 * clears all state.
 */
namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Infrastructure.Common.Extension;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Interface;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Enums;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Message.Workflow;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.TaskItem;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.Model;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
    using Pharmacy.Presentation.PrismEvent;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.Workflow;
    using Unity;
    using UpdatePatientFileCompositeViewModelResources = Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.UpdatePatientFileCompositeViewModel;

    /// <summary>
    /// Definition of the UpdatePatientFileCompositeViewModel class.
    /// </summary>
    public class UpdatePatientFileCompositeViewModel : CompositeViewModel
    {
        /// <summary>
        /// The _current view model.
        /// </summary>
        private LinkedListNode<IUpdatePatientFileBaseViewModel> _currentViewModels;

        /// <summary>
        /// The _navigation view models.
        /// </summary>
        private LinkedList<IUpdatePatientFileBaseViewModel> _navigationViewModels;

        /// <summary>
        /// The _update patient dashboard tile details.
        /// </summary>
        private UpdatePatientDashboardTileDetailsDataContract _updatePatientDashboardTileDetails;

        /// <summary>
        /// The _workflow client controller.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// The _transaction controller.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;

        /// <summary>
        /// The _pharmacy link service controller.
        /// </summary>
        private readonly Lazy<IPharmacyLinkController> _pharmacyLinkController;

        /// <summary>
        /// The _update patient file addresses.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileAddressesViewModel> _updatePatientFileAddresses;

        /// <summary>
        /// The _update patient file phones.
        /// </summary>
        private readonly Lazy<IUpdatePatientFilePhonesViewModel> _updatePatientFilePhones;

        /// <summary>
        /// The _update patient file provincial health card.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileProvincialHealthCardViewModel> _updatePatientFileProvincialHealthCard;

        /// <summary>
        /// The _update patient file remove insurance plans.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileRemoveInsurancePlansViewModel> _updatePatientFileRemoveInsurancePlans;

        /// <summary>
        /// The _update patient file add primary insurance plan.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileAddInsurancePlanViewModel> _updatePatientFileAddPrimaryInsurancePlan;

        /// <summary>
        /// The _update patient file add secondary insurance plan.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileAddInsurancePlanViewModel> _updatePatientFileAddSecondaryInsurancePlan;

        /// <summary>
        /// The _update patient file medical conditions.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileMedicalConditionsViewModel> _updatePatientFileMedicalConditions;

        /// <summary>
        /// The _update patient file allergies.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileAllergiesViewModel> _updatePatientFileAllergies;

        /// <summary>
        /// The _update patient file identity verification.
        /// </summary>
        private readonly Lazy<IUpdatePatientFileIdentityVerificationViewModel> _updatePatientFileIdentityVerification;

        /// <summary>
        /// The _responsible lock warning.
        /// </summary>
        private string _responsibleLockWarningText;

        /// <summary>
        /// The _current update patient file view model.
        /// </summary>
        private IUpdatePatientFileBaseViewModel _currentUpdatePatientFileViewModel;

        /// <summary>
        /// Gets or sets the _update patient file selected index.
        /// </summary>
        private int _updatePatientFileSelectedIndex;

        /// <summary>
        /// Gets or sets the _is loading.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Gets or sets the _is empty.
        /// </summary>
        private bool _isEmpty;

        /// <summary>
        /// Gets or sets the _header.
        /// </summary>
        private string _header;

        /// <summary>
        /// Gets or sets the _patient info header.
        /// </summary>
        private string _patientInfoHeader;

        /// <summary>
        /// Gets or sets the _save button text.
        /// </summary>
        private string _saveButtonText;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatePatientFileCompositeViewModel" /> class.
        /// </summary>
        /// <param name="workflowClientControllerFactory">The workflow client controller factory.</param>
        /// <param name="transactionController">The transaction controller.</param>
        /// <param name="pharmacyLinkController">The pharmacy link controller.</param>
        public UpdatePatientFileCompositeViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory, 
            Func<ITransactionController> transactionController,
            Func<IPharmacyLinkController> pharmacyLinkController)
        {
            // Each controller sits in a Lazy, so its factory delegate runs on the first read of
            // the matching private property and never in the constructor; later reads return the
            // same instance.
            this._workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            this._transactionController = new Lazy<ITransactionController>(transactionController);
            this._pharmacyLinkController = new Lazy<IPharmacyLinkController>(pharmacyLinkController);
            // Step view models come from the base class's GetViewModelFactory. Only the lazy
            // fields are set here: child events are attached by the public getters, on the access
            // that creates each value.
            this._updatePatientFileAddresses = this.GetViewModelFactory<IUpdatePatientFileAddressesViewModel>();
            this._updatePatientFilePhones = this.GetViewModelFactory<IUpdatePatientFilePhonesViewModel>();
            this._updatePatientFileProvincialHealthCard = this.GetViewModelFactory<IUpdatePatientFileProvincialHealthCardViewModel>();
            this._updatePatientFileRemoveInsurancePlans = this.GetViewModelFactory<IUpdatePatientFileRemoveInsurancePlansViewModel>();
            // Primary and secondary add-insurance steps share one interface and are kept in two
            // separate Lazy fields. The callback tells them apart only through the boolean passed
            // to LoadData (true for primary), and SetUpdatePatientFileSelectedIndex tells them
            // apart by reference.
            this._updatePatientFileAddPrimaryInsurancePlan = this.GetViewModelFactory<IUpdatePatientFileAddInsurancePlanViewModel>();
            this._updatePatientFileAddSecondaryInsurancePlan = this.GetViewModelFactory<IUpdatePatientFileAddInsurancePlanViewModel>();
            this._updatePatientFileMedicalConditions = this.GetViewModelFactory<IUpdatePatientFileMedicalConditionsViewModel>();
            this._updatePatientFileAllergies = this.GetViewModelFactory<IUpdatePatientFileAllergiesViewModel>();
            this._updatePatientFileIdentityVerification = this.GetViewModelFactory<IUpdatePatientFileIdentityVerificationViewModel>();

            // Previous, Next and Save have predicates that read the current linked-list node and
            // IsLoading. Every place that moves the node or toggles loading calls
            // RaiseCanExecuteChanged on all three, so bound buttons re-query them.
            this.PreviousCommand = new DelegateCommand(this.PreviousCommandExecute, this.PreviousCommandCanExecute);
            this.NextCommand = new DelegateCommand(this.NextCommandExecute, this.NextCommandCanExecute);
            this.SaveCommand = new DelegateCommand(this.SaveCommandExecute, this.SaveCommandCanExecute);
            // Cancel and Close have no predicate, so they can always run. Cancel goes through the
            // full close that cancels requests and clears state, while Close only hides the popup.
            this.CancelCommand = new DelegateCommand(this.CancelCommandExecute);
            this.CloseCommand = new DelegateCommand(this.CloseCommandExecute);

            // Application inactivity is handled as a Cancel: pending detail requests are
            // cancelled, every step is cleared and the popup is hidden.
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e => this.CancelCommandExecute());

            // The same event type opens and closes the popup, because ClosePopup publishes it with
            // Show false. Only Show true for the UpdatePatientFile popup type is acted on, so the
            // close event this class publishes is ignored here.
            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.UpdatePatientFile)
                {
                    // Payloads are matched in this order: a dashboard tile (fetch by patient id),
                    // new-patient data (fetch by link guid), then already-fetched details (applied
                    // directly). An event of any other shape does nothing.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientDashboardTileDataContract> eventWithData)
                    {
                        // A missing payload returns before InitializeContext, so header, button
                        // text and steps keep their previous values.
                        if (eventWithData?.AdditionalData == null)
                        {
                            return;
                        }

                        // An empty patient guid means the patient is not on file. With Guid.Empty,
                        // InitializeContext(true) selects the creation header and the Create text,
                        // and any other guid selects the update header and Synchronize.
                        this.InitializeContext(eventWithData.AdditionalData.PatientUniqueId == Guid.Empty);
                        this.LoadData(eventWithData.AdditionalData);
                    }
                    else if (e is ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientFileForNewPatientAdditionalData> newPatientEventWithData)
                    {
                        if (newPatientEventWithData?.AdditionalData == null)
                        {
                            return;
                        }

                        // This payload's patient id is nullable. Only a missing value selects the
                        // creation wording; a present value, even Guid.Empty, selects the update
                        // wording.
                        Guid? patientUniqueId = newPatientEventWithData.AdditionalData.PatientUniqueId;

                        this.InitializeContext(!patientUniqueId.HasValue);
                        this.LoadData(newPatientEventWithData.AdditionalData);
                    }
                    else if (e is ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientDashboardTileDetailsDataContract> eventDetailsWithData)
                    {
                        // FullPatient is required here because InitializeContext reads its
                        // UniqueId, and the callback would return early without it.
                        if (eventDetailsWithData?.AdditionalData?.FullPatient == null)
                        {
                            return;
                        }

                        this.InitializeContext(eventDetailsWithData.AdditionalData.FullPatient.UniqueId == Guid.Empty);
                        // No server call on this path: the given details go straight into the
                        // callback that the fetch paths also use, so all three routes populate the
                        // steps the same way.
                        this.GetUpdatePatientDashboardTileDetailsCallback(eventDetailsWithData.AdditionalData);
                    }
                }
            });
        }

        /// <summary>
        /// Gets or sets the responsible lock warning text.
        /// </summary>
        public string ResponsibleLockWarningText
        {
            get => this._responsibleLockWarningText;

            set
            {
                // The setter raises the change on every set, with no equality check. ClearAll
                // resets the text to null.
                this._responsibleLockWarningText = value;
                this.RaisePropertyChanged(() => this.ResponsibleLockWarningText);
            }
        }

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        private IWorkflowClientController WorkflowClientController
        {
            // The first read runs the injected factory, and every later read returns that same
            // controller.
            get { return this._workflowClientControllerFactory.Value; }
        }

        /// <summary>
        /// Gets the transaction controller.
        /// </summary>
        private ITransactionController TransactionController
        {
            get { return this._transactionController.Value; }
        }

        /// <summary>
        /// Gets the pharmacy link controller.
        /// </summary>
        private IPharmacyLinkController PharmacyLinkController
        {
            get { return this._pharmacyLinkController.Value; }
        }

        /// <summary>
        /// Gets the update patient file addresses.
        /// </summary>
        public IUpdatePatientFileAddressesViewModel UpdatePatientFileAddresses
        {
            // The IsValueCreated check means only the access that creates the step attaches the
            // warning handler, so the handler is attached once per instance. Every later access
            // skips it and returns the same Value.
            get
            {
                if (!this._updatePatientFileAddresses.IsValueCreated)
                {
                    var addressViewModel = this._updatePatientFileAddresses.Value;
                    addressViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFileAddresses.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file phones.
        /// </summary>
        public IUpdatePatientFilePhonesViewModel UpdatePatientFilePhones
        {
            get
            {
                // Same one-time wiring as the addresses step. Phones report only warning changes.
                if (!this._updatePatientFilePhones.IsValueCreated)
                {
                    var phonesViewModel = this._updatePatientFilePhones.Value;
                    phonesViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFilePhones.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file provincial health card.
        /// </summary>
        public IUpdatePatientFileProvincialHealthCardViewModel UpdatePatientFileProvincialHealthCard
        {
            get
            {
                // Same one-time wiring: the health card step reports warning changes only, so it
                // never refreshes Next or Save by itself.
                if (!this._updatePatientFileProvincialHealthCard.IsValueCreated)
                {
                    var provHealthCardViewModel = this._updatePatientFileProvincialHealthCard.Value;
                    provHealthCardViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFileProvincialHealthCard.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file remove insurance plans.
        /// </summary>
        public IUpdatePatientFileRemoveInsurancePlansViewModel UpdatePatientFileRemoveInsurancePlans
        {
            get
            {
                // The remove-insurance step is wired for warning changes only.
                if (!this._updatePatientFileRemoveInsurancePlans.IsValueCreated)
                {
                    var removeInsurancePlansViewModel = this._updatePatientFileRemoveInsurancePlans.Value;
                    removeInsurancePlansViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFileRemoveInsurancePlans.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file add primary insurance plan.
        /// </summary>
        public IUpdatePatientFileAddInsurancePlanViewModel UpdatePatientFileAddPrimaryInsurancePlan
        {
            get
            {
                // Insurance-add steps report only CanGoNext changes, so they refresh Next and Save
                // but never re-raise MustShowNoChangeSelectedWarning.
                if (!this._updatePatientFileAddPrimaryInsurancePlan.IsValueCreated)
                {
                    var insurancePlanViewModel = this._updatePatientFileAddPrimaryInsurancePlan.Value;
                    insurancePlanViewModel.CanGoNextChanged += this.CanGoNextChanged;
                }

                return this._updatePatientFileAddPrimaryInsurancePlan.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file add secondary insurance plan.
        /// </summary>
        public IUpdatePatientFileAddInsurancePlanViewModel UpdatePatientFileAddSecondaryInsurancePlan
        {
            get
            {
                // The secondary plan is wired exactly like the primary plan, on its own lazy
                // instance.
                if (!this._updatePatientFileAddSecondaryInsurancePlan.IsValueCreated)
                {
                    var insurancePlanViewModel = this._updatePatientFileAddSecondaryInsurancePlan.Value;
                    insurancePlanViewModel.CanGoNextChanged += this.CanGoNextChanged;
                }

                return this._updatePatientFileAddSecondaryInsurancePlan.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file medical conditions.
        /// </summary>
        public IUpdatePatientFileMedicalConditionsViewModel UpdatePatientFileMedicalConditions
        {
            get
            {
                // Medical conditions subscribe to both child events, so a change re-queries the
                // commands and also re-raises the warning.
                if (!this._updatePatientFileMedicalConditions.IsValueCreated)
                {
                    var medicalConditionsViewModel = this._updatePatientFileMedicalConditions.Value;
                    medicalConditionsViewModel.CanGoNextChanged += this.CanGoNextChanged;
                    medicalConditionsViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFileMedicalConditions.Value;
            }
        }

        /// <summary>
        /// Gets the update patient file allergies.
        /// </summary>
        public IUpdatePatientFileAllergiesViewModel UpdatePatientFileAllergies
        {
            get
            {
                // Allergies subscribe to both events, like medical conditions.
                if (!this._updatePatientFileAllergies.IsValueCreated)
                {
                    var allergiesViewModel = this._updatePatientFileAllergies.Value;
                    allergiesViewModel.CanGoNextChanged += this.CanGoNextChanged;
                    allergiesViewModel.MustShowNoChangeSelectedWarningChanged += this.MustShowNoChangeSelectedWarningChanged;
                }

                return this._updatePatientFileAllergies.Value;
            }
        }

        /// <summary>
        /// Identity verification gets no child event handlers. A change inside it refreshes neither
        /// the commands nor the warning until navigation or loading re-queries them.
        /// </summary>
        public IUpdatePatientFileIdentityVerificationViewModel UpdatePatientFileIdentityVerification
        {
            get { return this._updatePatientFileIdentityVerification.Value; }
        }

        /// <summary>
        /// Handler for a child's CanGoNextChanged. Both the Next and Save predicates call the
        /// current step's CanGoNext, so both are re-queried; Previous does not depend on it.
        /// </summary>
        private void CanGoNextChanged()
        {
            ((DelegateCommandBase)this.NextCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.SaveCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handler for a child's warning change. The composite property reads only the current
        /// node's step, so a change raised by a step that is not current shows nothing until that
        /// step becomes current.
        /// </summary>
        private void MustShowNoChangeSelectedWarningChanged()
        {
            this.RaisePropertyChanged(() => this.MustShowNoChangeSelectedWarning);
        }

        /// <summary>
        /// Rebuilds the navigation chain and keeps only the steps whose HasRequestedChanges is
        /// true, in a fixed order that matches the indices in SetUpdatePatientFileSelectedIndex. It
        /// then resets the current node to the first entry. Example: if only phones and allergies
        /// report changes, the chain is phones then allergies, Previous is disabled and Next leads
        /// to allergies. It must run after the steps are loaded, because inclusion depends on the
        /// loaded data.
        /// </summary>
        private void BuildLinkedListViews()
        {
            // The existing list is cleared and reused. The old current node is detached by Clear
            // and replaced at the end of the method.
            if (this._navigationViewModels != null)
            {
                this._navigationViewModels.Clear();
            }
            else
            {
                this._navigationViewModels = new LinkedList<IUpdatePatientFileBaseViewModel>();
            }

            // The null checks read the lazy getters, so every step is created and its handlers
            // attached here, even when it is not added.
            if (this.UpdatePatientFileAddresses != null && this.UpdatePatientFileAddresses.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileAddresses);
            }

            if (this.UpdatePatientFilePhones != null && this.UpdatePatientFilePhones.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFilePhones);
            }

            if (this.UpdatePatientFileProvincialHealthCard != null && this.UpdatePatientFileProvincialHealthCard.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileProvincialHealthCard);
            }

            if (this.UpdatePatientFileRemoveInsurancePlans != null && this.UpdatePatientFileRemoveInsurancePlans.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileRemoveInsurancePlans);
            }

            if (this.UpdatePatientFileAddPrimaryInsurancePlan != null && this.UpdatePatientFileAddPrimaryInsurancePlan.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileAddPrimaryInsurancePlan);
            }

            if (this.UpdatePatientFileAddSecondaryInsurancePlan != null && this.UpdatePatientFileAddSecondaryInsurancePlan.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileAddSecondaryInsurancePlan);
            }

            if (this.UpdatePatientFileMedicalConditions != null && this.UpdatePatientFileMedicalConditions.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileMedicalConditions);
            }

            if (this.UpdatePatientFileAllergies != null && this.UpdatePatientFileAllergies.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileAllergies);
            }

            if (this.UpdatePatientFileIdentityVerification != null && this.UpdatePatientFileIdentityVerification.HasRequestedChanges())
            {
                this._navigationViewModels.AddLast(this.UpdatePatientFileIdentityVerification);
            }

            // On an empty chain First is null, so the current node becomes null. Then Next is
            // disabled, while Save's conditions (no next node, no current step, not loading) all
            // hold.
            this._currentViewModels = this._navigationViewModels.First;
        }

        /// <summary>
        /// Initialize context
        /// </summary>
        /// <param name="newPatient">if context is for a new patient</param>
        private void InitializeContext(bool newPatient)
        {
            // The flag sets only the header and the save button text. UpdateSaveButtonText can
            // later replace the button text, for example with Reject.
            if (newPatient)
            {
                this.Header = UpdatePatientFileCompositeViewModelResources.CreatePatientFileHeader;
                this.SaveButtonText = UpdatePatientFileCompositeViewModelResources.Create;
            }
            else
            {
                this.Header = UpdatePatientFileCompositeViewModelResources.UpdatePatientFileHeader;
                this.SaveButtonText = UpdatePatientFileCompositeViewModelResources.Synchronize;
            }
        }

        /// <summary>
        /// Populate the view model with the update patient dashboard tile
        /// </summary>
        /// <param name="updatePatientDashboardTile">The update patient dashboard tile data.</param>
        private void LoadData(UpdatePatientDashboardTileDataContract updatePatientDashboardTile)
        {
            // A null tile returns before IsLoading is set, so the commands are not locked.
            if (updatePatientDashboardTile == null)
            {
                // no related task. This is not suppose to happen.
                return;
            }

            // The plain name is shown while details are fetched. The callback later replaces it
            // with the name plus the default phone number, if there is one.
            this.PatientInfoHeader = updatePatientDashboardTile.PatientFullName();

            // make sure the TaskItems still exist in the server, no local update needed
            this.IsLoading = true;

            // The request identifies the patient by the tile's patient guid and the tile's user
            // account guid.
            GetUpdatePatientDashboardTileDetailsRequestDataContract request = new GetUpdatePatientDashboardTileDetailsRequestDataContract
            {
                PatientUniqueId = updatePatientDashboardTile.PatientUniqueId,
                UserAccountGuid = updatePatientDashboardTile.UserAccountGuid,
            };

            // The callback is passed to the controller. IsLoading stays true, which keeps
            // Previous, Next and Save disabled, until the callback reaches its final line.
            this.TransactionController.GetUpdatePatientDashboardTileDetails(request, this.GetUpdatePatientDashboardTileDetailsCallback);
        }

        /// <summary>
        /// Mirrors the tile overload for a patient not yet on file. The request carries only the
        /// patient link guid, and the header shows the name delivered with the event.
        /// </summary>
        private void LoadData(UpdatePatientFileForNewPatientAdditionalData additionalData)
        {
            if (additionalData == null)
            {
                // no related task. This is not suppose to happen.
                return;
            }

            this.PatientInfoHeader = additionalData.PatientName;

            // make sure the TaskItems still exist in the server, no local update needed
            this.IsLoading = true;

            GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request = new GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract
            {
                PatientLinkGuid = additionalData.PatientLinkGuid,
            };

            // This request type has its own cancel call in ClosePopup, separate from the tile
            // request.
            this.TransactionController.GetUpdatePatientDashboardTileDetailsForNewPatient(request, this.GetUpdatePatientDashboardTileDetailsCallback);
        }

        /// <summary>
        /// Shared population step for all three entry paths. It stores the details, builds the
        /// header, feeds each task payload into the steps, builds navigation and refreshes command
        /// state. The stored details are read later by Save, IsPatientModification, IsAnimalFile,
        /// IsPatientPharmacyLink and UpdateSaveButtonText.
        /// </summary>
        private void GetUpdatePatientDashboardTileDetailsCallback(UpdatePatientDashboardTileDetailsDataContract details)
        {
            // The details are stored before they are checked, so incomplete details still replace
            // any earlier ones.
            this._updatePatientDashboardTileDetails = details;

            // A missing patient or task list returns before any step, header or navigation change,
            // and IsLoading is left as it was.
            if (this._updatePatientDashboardTileDetails?.FullPatient == null ||
                this._updatePatientDashboardTileDetails?.Tasks == null)
            {
                return;
            }

            // The patient's default phone number is formatted with its extension. For a name N and
            // number P the header becomes "N - P"; when no number is found it is just "N".
            string patientCellNumber = ContactInfoHelper.GetDefaultPhoneNumberFormattedWithExtension(this._updatePatientDashboardTileDetails.FullPatient.ContactInfoCollection, true);

            if (string.IsNullOrWhiteSpace(patientCellNumber))
            {
                this.PatientInfoHeader = string.Format("{0}", this._updatePatientDashboardTileDetails.FullPatient.FullName());
            }
            else
            {
                this.PatientInfoHeader = string.Format("{0} - {1}", this._updatePatientDashboardTileDetails.FullPatient.FullName(), patientCellNumber);
            }

            // Both properties are computed from the stored details, so they are re-raised once
            // those details change.
            this.RaisePropertyChanged(() => this.IsAnimalFile);
            this.RaisePropertyChanged(() => this.IsUnlinkedPatientIndicatorVisible);

            // An empty guid marks a patient not on file. The steps then compare against a blank
            // PatientDataContract instead of the incoming record.
            PatientDataContract patient = this._updatePatientDashboardTileDetails.FullPatient.UniqueId == Guid.Empty
                ? new PatientDataContract()
                : this._updatePatientDashboardTileDetails.FullPatient;

            // Phone entries from all tasks are gathered here and loaded once after the loop. The
            // other steps are loaded once per task.
            var orderedTaskItemPayloads = new List<TaskItemPayloadPhoneDataContract>();

            foreach (TaskItemDataContract taskItem in this._updatePatientDashboardTileDetails.Tasks)
            {
                // A task with a blank payload contributes to no step.
                if (!string.IsNullOrWhiteSpace(taskItem.Payload))
                {
                    // The payload string is turned into a TaskItemPayloadDataContract, whose lists
                    // feed the individual steps.
                    TaskItemPayloadDataContract taskItemPayload = taskItem.Payload.Deserialize();
                    // With ?. and > 0, a null list compares as false, so null and empty phone
                    // lists both add nothing.
                    if (taskItemPayload.PhoneList?.Count > 0)
                    {
                        orderedTaskItemPayloads.AddRange(taskItemPayload.PhoneList);
                    }

                    // These calls repeat for each task with a payload, so each step receives every
                    // task's lists in task order. How repeated loads combine is decided by each
                    // step.
                    this.UpdatePatientFileAddresses.LoadData(patient, taskItemPayload.AddressList);
                    this.UpdatePatientFileProvincialHealthCard.LoadData(patient, taskItemPayload.CoveragePlanList);
                    this.UpdatePatientFileRemoveInsurancePlans.LoadData(patient, taskItemPayload.CoveragePlanList);
                    // The boolean marks the primary plan (true) or the secondary plan (false).
                    // Both receive the same coverage plan list.
                    this.UpdatePatientFileAddPrimaryInsurancePlan.LoadData(patient, taskItemPayload.CoveragePlanList, true);
                    this.UpdatePatientFileAddSecondaryInsurancePlan.LoadData(patient, taskItemPayload.CoveragePlanList, false);
                    this.UpdatePatientFileMedicalConditions.LoadData(patient, taskItemPayload);
                    this.UpdatePatientFileAllergies.LoadData(patient, taskItemPayload);
                    // Identity verification receives the payload's own Patient rather than the
                    // baseline patient, together with a reference to this composite.
                    this.UpdatePatientFileIdentityVerification.LoadData(taskItemPayload.Patient, this);
                }
            }

            // Phones are sorted by AdtPatPhoneActionType from highest to lowest. OrderByDescending
            // is a stable sort, so entries with equal action types keep their task order.
            this.UpdatePatientFilePhones.LoadData(patient, orderedTaskItemPayloads.OrderByDescending(pl => pl.AdtPatPhoneActionType).ToList());

            // The allergy step is editable only when the current user has the required role
            // access. Save uses the same check to drop allergy tasks.
            this.UpdatePatientFileAllergies.SetIsModifiable(this.IsAllergiesModifiable());

            // Navigation is built only after every step is loaded, because inclusion depends on
            // each step's requested changes.
            this.BuildLinkedListViews();
            // The value is null when no step has changes. The setter then sets IsEmpty to true and
            // leaves the selected index unchanged.
            this.UpdatePatientFileViewModel = this._currentViewModels?.Value;

            // The availability flags and all three commands are refreshed for the new first node.
            this.RaisePropertyChanged(() => this.IsPreviousViewAvailable);
            this.RaisePropertyChanged(() => this.IsNextViewAvailable);
            ((DelegateCommandBase)this.PreviousCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.NextCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.SaveCommand).RaiseCanExecuteChanged();

            // Turning loading off re-queries the three commands again, this time with the final
            // navigation state.
            this.IsLoading = false;
        }

        /// <summary>
        /// Update patient file view model
        /// </summary>
        internal IUpdatePatientFileBaseViewModel UpdatePatientFileViewModel
        {
            get => this._currentUpdatePatientFileViewModel;

            // Callers move _currentViewModels before setting this property. The warning raised
            // here reads the node rather than this field, so it then reflects the new step.
            set
            {
                this._currentUpdatePatientFileViewModel = value;
                this.RaisePropertyChanged(() => this.UpdatePatientFileViewModel);
                this.RaisePropertyChanged(() => this.MustShowNoChangeSelectedWarning);
                // The tab index is updated before IsEmpty, so a view bound to both sees the index
                // first.
                this.SetUpdatePatientFileSelectedIndex();
                this.IsEmpty = this._currentUpdatePatientFileViewModel == null;
            }
        }

        /// <summary>
        /// Maps the current step to a fixed tab index from 0 to 8 by reference, in the same order
        /// BuildLinkedListViews uses. When the current step is null no branch matches and the index
        /// keeps its old value.
        /// </summary>
        private void SetUpdatePatientFileSelectedIndex()
        {
            if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileAddresses))
            {
                this.UpdatePatientFileSelectedIndex = 0;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFilePhones))
            {
                this.UpdatePatientFileSelectedIndex = 1;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileProvincialHealthCard))
            {
                this.UpdatePatientFileSelectedIndex = 2;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileRemoveInsurancePlans))
            {
                this.UpdatePatientFileSelectedIndex = 3;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileAddPrimaryInsurancePlan))
            {
                this.UpdatePatientFileSelectedIndex = 4;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileAddSecondaryInsurancePlan))
            {
                this.UpdatePatientFileSelectedIndex = 5;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileMedicalConditions))
            {
                this.UpdatePatientFileSelectedIndex = 6;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileAllergies))
            {
                this.UpdatePatientFileSelectedIndex = 7;
            }
            else if (ReferenceEquals(this._currentUpdatePatientFileViewModel, this.UpdatePatientFileIdentityVerification))
            {
                this.UpdatePatientFileSelectedIndex = 8;
            }
        }

        /// <summary>
        /// Gets or sets the update patient file selected index.
        /// </summary>
        public int UpdatePatientFileSelectedIndex
        {
            get
            {
                return this._updatePatientFileSelectedIndex;
            }

            set
            {
                // Notification fires only on an actual change, so setting the same index again is
                // silent.
                if (value != this._updatePatientFileSelectedIndex)
                {
                    this._updatePatientFileSelectedIndex = value;
                    this.RaisePropertyChanged(() => this.UpdatePatientFileSelectedIndex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is loading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return this._isLoading;
            }

            set
            {
                // Every toggle re-queries Previous, Next and Save, because all three predicates
                // require IsLoading to be false.
                this._isLoading = value;
                this.RaisePropertyChanged(() => this.IsLoading);
                ((DelegateCommandBase)this.PreviousCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)this.NextCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)this.SaveCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this._isEmpty;
            }

            set
            {
                // IsEmpty is true only when the setter of UpdatePatientFileViewModel receives
                // null. It is raised on every set.
                this._isEmpty = value;
                this.RaisePropertyChanged(() => this.IsEmpty);
            }
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public string Header
        {
            get
            {
                return this._header;
            }

            set
            {
                // Set by InitializeContext to the creation header or the update header.
                this._header = value;
                this.RaisePropertyChanged(() => this.Header);
            }
        }

        /// <summary>
        /// Gets or sets the informative Header text on patient file
        /// </summary>
        public string PatientInfoHeader
        {
            get
            {
                return this._patientInfoHeader;
            }

            set
            {
                // Filled by LoadData with the name, replaced by the callback with name and phone,
                // and emptied by ClearAll.
                this._patientInfoHeader = value;
                this.RaisePropertyChanged(() => this.PatientInfoHeader);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient file is an animal file.
        /// </summary>
        public bool IsAnimalFile => this._updatePatientDashboardTileDetails?.FullPatient?.IsAnimalFile() == true;

        /// <summary>
        /// Gets a value indicating whether is patient pharmacy link.
        /// </summary>
        public bool IsPatientPharmacyLink => this._updatePatientDashboardTileDetails?.FullPatient?.IsPharmacyLink() == true;

        /// <summary>
        /// Gets a value indicating whether the unlinked patient indicator must be visible.
        /// </summary>
        public bool IsUnlinkedPatientIndicatorVisible => this.ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.ActivateUnlinkedPatientIndicator) && !this.IsPatientPharmacyLink;

        /// <summary>
        /// Gets or sets the save button text.
        /// </summary>
        public string SaveButtonText
        {
            get
            {
                return this._saveButtonText;
            }

            set
            {
                // Set by InitializeContext and by UpdateSaveButtonText.
                this._saveButtonText = value;
                this.RaisePropertyChanged(() => this.SaveButtonText);
            }
        }

        #region Actions

        /// <summary>
        /// Gets or sets the previous command.
        /// </summary>
        public DelegateCommand PreviousCommand
        {
            get; set;
        }

        private bool PreviousCommandCanExecute()
        {
            // Disabled on the first node, when there is no node at all, and while loading.
            return this._currentViewModels?.Previous != null && !this.IsLoading;
        }

        /// <summary>
        /// Steps back one node without validating the current step, unlike NextCommandExecute.
        /// </summary>
        private void PreviousCommandExecute()
        {
            // At the start of the chain, or with no chain, this block is skipped and only the
            // notifications below run.
            if (this._currentViewModels?.Previous != null)
            {
                this._currentViewModels = this._currentViewModels.Previous;
                // The node is moved before the property is set, so
                // MustShowNoChangeSelectedWarning, raised by the setter, reads the new step.
                this.UpdatePatientFileViewModel = this._currentViewModels.Value;
            }

            // Whenever the node moves, the two availability flags and all three commands are
            // refreshed together.
            this.RaisePropertyChanged(() => this.IsPreviousViewAvailable);
            this.RaisePropertyChanged(() => this.IsNextViewAvailable);
            ((DelegateCommandBase)this.PreviousCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.NextCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.SaveCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets a value indicating whether is previous view available.
        /// </summary>
        public bool IsPreviousViewAvailable => this._currentViewModels?.Previous != null;

        /// <summary>
        /// Gets or sets the next command.
        /// </summary>
        public DelegateCommand NextCommand
        {
            get; set;
        }

        private bool NextCommandCanExecute()
        {
            // Needs a following node and, when the current node has a step, that step's CanGoNext;
            // a node with a null step counts as passable. Example: on phones with allergies next,
            // Next enables only after the phones step's CanGoNext returns true.
            return this._currentViewModels?.Next != null && (this._currentViewModels?.Value == null || (this._currentViewModels?.Value?.CanGoNext() ?? false)) && !this.IsLoading;
        }

        private void NextCommandExecute()
        {
            // Validation runs only when a next node exists and the step requests it. ValidateAndDo
            // receives the advance action as its continuation, so the step decides whether and
            // when navigation happens.
            if (this._currentViewModels?.Next != null && (this._currentViewModels?.Value.ValidationRequired ?? false))
            {
                this._currentViewModels?.Value.ValidateAndDo(this.NextCommandExecuteAction);
            }
            else
            {
                // Reached when no validation is required or there is no next node. In the second
                // case the action only refreshes state.
                this.NextCommandExecuteAction();
            }
        }

        /// <summary>
        /// Advance path shared by direct navigation and navigation after validation.
        /// </summary>
        private void NextCommandExecuteAction()
        {
            if (this._currentViewModels?.Next != null)
            {
                // The node moves first, then the property is set, for the same warning-ordering
                // reason as in PreviousCommandExecute.
                this._currentViewModels = this._currentViewModels.Next;
                this.UpdatePatientFileViewModel = this._currentViewModels.Value;
            }

            this.RaisePropertyChanged(() => this.IsPreviousViewAvailable);
            this.RaisePropertyChanged(() => this.IsNextViewAvailable);
            ((DelegateCommandBase)this.PreviousCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.NextCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.SaveCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets a value indicating whether is next view available.
        /// </summary>
        public bool IsNextViewAvailable => this._currentViewModels?.Next != null;

        /// <summary>
        /// Gets a value indicating whether the 'No Change Selected' warning must be visible.
        /// </summary>
        public bool MustShowNoChangeSelectedWarning => this._currentViewModels?.Value?.MustShowNoChangeSelectedWarning() ?? false;

        /// <summary>
        /// Gets or sets the save command.
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get; set;
        }

        private bool SaveCommandCanExecute()
        {
            // Save mirrors Next: it is allowed only on the last node or with no node at all, under
            // the same CanGoNext and loading conditions. Because one predicate needs Next to be
            // null and the other needs it non-null, Save and Next are never enabled together.
            return this._currentViewModels?.Next == null && (this._currentViewModels?.Value == null || (this._currentViewModels?.Value?.CanGoNext() ?? false)) && !this.IsLoading;
        }

        private void SaveCommandExecute()
        {
            // The same validation gate as Next, with the save action as the continuation.
            if (this._currentViewModels?.Value.ValidationRequired ?? false)
            {
                this._currentViewModels?.Value.ValidateAndDo(this.SaveCommandExecuteAction);
            }
            else
            {
                this.SaveCommandExecuteAction();
            }
        }

        /// <summary>
        /// Returns true only when the stored details hold a patient with a non-empty guid; that
        /// case is an update, anything else a creation. It reads _updatePatientDashboardTileDetails
        /// without a null check, so details must have been stored.
        /// </summary>
        public bool IsPatientModification()
        {
            return this._updatePatientDashboardTileDetails.FullPatient != null && this._updatePatientDashboardTileDetails.FullPatient.UniqueId != Guid.Empty;
        }

        /// <summary>
        /// Builds one workflow parameter object from all nine steps, narrows the task list, and
        /// starts the workflow that matches the case. It always ends with a full close that clears
        /// everything.
        /// </summary>
        private void SaveCommandExecuteAction()
        {
            // Build workflow options
            UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParametersDataContract = new UpdateDirectPatientWorkflowParametersDataContract();

            // Each step receives the same object by ref, so it can fill fields on it or replace
            // it, and later steps see what earlier steps left there.
            this.UpdatePatientFileAddresses.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFilePhones.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileProvincialHealthCard.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileRemoveInsurancePlans.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileAddPrimaryInsurancePlan.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileAddSecondaryInsurancePlan.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileMedicalConditions.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileAllergies.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);
            this.UpdatePatientFileIdentityVerification.AssignUpdateData(ref updateDirectPatientWorkflowParametersDataContract);

            // ConvertAll builds a new list of Clone results, so the removals below do not shrink
            // the stored task list that the rejection path reads.
            var taskItems = this._updatePatientDashboardTileDetails.Tasks.ConvertAll(i => (TaskItemDataContract)i.Clone());

            // Don't do anything with the allergies if the user that is connected doesn't have the correct role
            if (!this.IsAllergiesModifiable())
            {
                // Without the allergy role, a task is dropped when its payload deserializes and
                // contains any allergy entry or the no-known-allergy flag. When DeserializeOut
                // returns false, the task is kept.
                taskItems.RemoveAll((i) => i.Payload.DeserializeOut(out TaskItemPayloadDataContract taskItemPayloadDataContract) &&
                                           (taskItemPayloadDataContract.AllergyList?.Count > 0 || taskItemPayloadDataContract.NoKnownAllergy));
            }

            if (this.UpdatePatientFileIdentityVerification.SkipIdentityVerification)
            {
                // When the identity step is skipped, identity-verification tasks are removed and
                // never reach the workflow.
                taskItems.RemoveAll((i) => i.IsIdentityVerificationTaskItem());
            }

            // With no tasks left, no workflow starts and the popup is just closed and cleared.
            // Example: a user without the allergy role whose only task is an allergy update ends
            // here.
            if (taskItems.Count > 0)
            {
                // Start workflow
                this.ClosePopup(closeOnly: true);

                // Existing patient: a single update workflow starts with the patient guid, the
                // filtered tasks and the merged parameters, and asks for patient validation.
                if (this.IsPatientModification())
                {
                    this.WorkflowClientController.StartUpdateDirectPatient(this._updatePatientDashboardTileDetails.FullPatient.UniqueId,
                                                                           new PatientAdditionalParametersDataContract()
                                                                           {
                                                                               Tasks = taskItems,
                                                                               UpdateDirectPatientWorkflowParameters = updateDirectPatientWorkflowParametersDataContract,
                                                                               UpdateDirectPatientValidatePatient = true,
                                                                           });
                }
                else
                {
                    // Assigned only in the creation branch below.
                    CreatePatientSourceDataContract createPatientSource;

                    // Rejection path: no patient is created. The registration is rejected through
                    // the link controller with the reject reason from resources. The link guid
                    // comes from the first stored task, not the filtered list, that has one. First
                    // throws when no stored task has a link guid.
                    if (this.UpdatePatientFileIdentityVerification.RejectIdentityWithoutPatientCreation)
                    {
                        RejectVirtualPharmacyRegistrationRequestDataContract rejectVirtualPharmacyRegistrationRequest = new RejectVirtualPharmacyRegistrationRequestDataContract
                        {
                            PatientLinkGuid = this._updatePatientDashboardTileDetails.Tasks.First(ti => ti.PatientLinkGuid.HasValue).PatientLinkGuid.Value,
                            RejectReason = UpdatePatientFileCompositeViewModelResources.RejectIdentityReasonText,
                        };

                        this.PharmacyLinkController.RejectVirtualPharmacyRegistration(rejectVirtualPharmacyRegistrationRequest);
                    }
                    else
                    {
                        // The first filtered task supplies the registration source's unique id and
                        // link guid. The list is non-empty here because of the count check.
                        createPatientSource = new CreatePatientSourceDataContract
                        {
                            SourceType = CreatePatientSourceType.PatientPortalRegistration,
                            SourceUniqueId = taskItems.First().UniqueId,
                            PatientLinkGuid = taskItems.First().PatientLinkGuid,
                        };

                        // Wraps the same filtered tasks and merged parameters as the update path,
                        // without the validate-patient flag.
                        WorkflowPatientCompositeDataContract workflowPatientComposite = new WorkflowPatientCompositeDataContract
                        {
                            PatientAdditionalParameters = new PatientAdditionalParametersDataContract
                            {
                                Tasks = taskItems,
                                UpdateDirectPatientWorkflowParameters = updateDirectPatientWorkflowParametersDataContract,
                            },
                        };

                        this.WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(createPatientSource, workflowPatientComposite));
                    }
                }
            }

            // Runs on every path, including after a workflow has started, so pending requests are
            // cancelled and all steps cleared. When a workflow started, the earlier close-only
            // call has already published one close event, and this call publishes a second one.
            this.ClosePopup(closeOnly: false);
        }

        /// <summary>
        /// Checked against the current user on every call. The callback uses it to lock the allergy
        /// step, and Save uses it to drop allergy tasks.
        /// </summary>
        private bool IsAllergiesModifiable()
        {
            // Allergy edits require the role access that manages allergy updates from the patient.
            return this.ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.ManagePatientAllergyUpdatesFromPatient);
        }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get; set;
        }

        private void CancelCommandExecute()
        {
            // Full close: pending detail requests are cancelled and all loaded state is discarded.
            this.ClosePopup(closeOnly: false);
        }

        /// <summary>
        /// Gets or sets the close command: hides the popup and keeps the loaded steps.
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get; set;
        }

        private void CloseCommandExecute()
        {
            // Hides only. The details, header and step data stay loaded until the next payload or
            // a full close replaces them.
            this.ClosePopup(closeOnly: true);
        }

        /// <summary>
        /// With closeOnly false, both kinds of pending detail request (tile and new patient) are
        /// cancelled and all state is cleared before the close event. With closeOnly true, only the
        /// event is published.
        /// </summary>
        private void ClosePopup(bool closeOnly)
        {
            if (!closeOnly)
            {
                this.TransactionController.CancelGetUpdatePatientDashboardTileDetails();
                this.TransactionController.CancelGetUpdatePatientDashboardTileDetailsForNewPatient();
                this.ClearAll();
            }

            // This is the opening event type with Show false, which the constructor's handler
            // ignores.
            var closed = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.UpdatePatientFile,
            };

            this.EventManager.Publish(closed);
        }

        private void ClearAll()
        {
            // Once the details are dropped, IsAnimalFile and IsPatientPharmacyLink become false,
            // so the unlinked indicator then depends on the configuration flag alone; this is why
            // both properties are re-raised.
            this._updatePatientDashboardTileDetails = null;
            this.PatientInfoHeader = string.Empty;
            this.RaisePropertyChanged(() => this.IsAnimalFile);
            this.RaisePropertyChanged(() => this.IsUnlinkedPatientIndicatorVisible);
            this.ResponsibleLockWarningText = null;

            // Each getter creates and wires its step if it does not exist yet, so every step ends
            // up created by a clear.
            this.UpdatePatientFileAddresses.ClearAll();
            this.UpdatePatientFilePhones.ClearAll();
            this.UpdatePatientFileProvincialHealthCard.ClearAll();
            this.UpdatePatientFileRemoveInsurancePlans.ClearAll();
            this.UpdatePatientFileAddPrimaryInsurancePlan.ClearAll();
            this.UpdatePatientFileAddSecondaryInsurancePlan.ClearAll();
            this.UpdatePatientFileMedicalConditions.ClearAll();
            this.UpdatePatientFileAllergies.ClearAll();
            this.UpdatePatientFileIdentityVerification.ClearAll();
        }

        /// <summary>
        /// Picks the save text: Synchronize for a stored patient with a non-empty guid; otherwise
        /// Reject when the identity step rejects without creating a patient; otherwise Create. The
        /// existing-patient test comes first, so a rejection choice never shows Reject for a
        /// patient already on file.
        /// </summary>
        public void UpdateSaveButtonText()
        {
            if (this._updatePatientDashboardTileDetails?.FullPatient != null &&
                this._updatePatientDashboardTileDetails.FullPatient.UniqueId != Guid.Empty)
            {
                this.SaveButtonText = UpdatePatientFileCompositeViewModelResources.Synchronize;
            }
            else if (this.UpdatePatientFileIdentityVerification.RejectIdentityWithoutPatientCreation)
            {
                // Matches the rejection branch in SaveCommandExecuteAction, which rejects the
                // registration and skips creation.
                this.SaveButtonText = UpdatePatientFileCompositeViewModelResources.Reject;
            }
            else
            {
                this.SaveButtonText = UpdatePatientFileCompositeViewModelResources.Create;
            }
        }

        #endregion

    }
}
