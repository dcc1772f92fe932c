/*
 * Drives a wizard step that offers to add a new primary or secondary insurance plan to a patient
 * file, using the coverage plans of a task item. LoadData filters the incoming plans, picks one by
 * its position, fills read-only display fields and card images, and seeds the search of a lazily
 * created coverage editor with the plan description. A Yes/No choice decides whether
 * AssignUpdateData adds the editor's Binding to the workflow parameters, and any choice other than
 * Yes clears the editor. Changes to that choice or to the editor's CanClose are passed to the host
 * through CanGoNextChanged, so it can query CanGoNext again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<UpdatePatientFileAddInsurancePlanViewModel, IUpdatePatientFileAddInsurancePlanViewModel>))]
    public class UpdatePatientFileAddInsurancePlanViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileAddInsurancePlanViewModel
    {
        /// <summary>
        /// Created from the factory given to the constructor on the first read of
        /// CoverageEditorBaseViewModel, and configured by that getter.
        /// </summary>
        private readonly Lazy<CoverageEditorBaseViewModel> _coverageEditorBaseViewModel;

        public CoverageEditorBaseViewModel CoverageEditorBaseViewModel
        {
            get
            {
                // Setup runs only on the read that creates the value, so the CanCloseChanged
                // handler is attached once; the constructor's own read is what triggers it.
                if (!_coverageEditorBaseViewModel.IsValueCreated)
                {
                    _coverageEditorBaseViewModel.Value.CanCloseChanged += OnCoverageEditorBaseViewModelCanCloseChanged;
                    _coverageEditorBaseViewModel.Value.ClearAllOnSearch = true;
                    _coverageEditorBaseViewModel.Value.KeepDescriptionAfterSelection = true;
                }
                return _coverageEditorBaseViewModel.Value;
            }
        }

        public event Action ResetZoomBorder;
        
        /// <summary>
        /// Assigned by the host, and invoked whenever the Yes/No choice is set or the editor's
        /// CanClose changes.
        /// </summary>
        public Action CanGoNextChanged { get; set; }

        /// <summary>
        /// Next is allowed when No is chosen, or when Yes is chosen and the editor reports it can
        /// close; any other action value blocks it.
        /// </summary>
        public override bool CanGoNext()
        {
            return CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.No ||
                   (CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.Yes && CoverageEditorBaseViewModel.CanClose);
        }

        public UpdatePatientFileAddInsurancePlanViewModel(Func<CoverageEditorBaseViewModel> coverageEditorBaseViewModel) : base(nameof(UpdatePatientFileAddInsurancePlanViewModel))
        {
            _coverageEditorBaseViewModel = new Lazy<CoverageEditorBaseViewModel>(coverageEditorBaseViewModel);
            // Reading the property here creates and configures the editor, then hands it an empty
            // card to edit.
            CoverageEditorBaseViewModel.Binding = new PatientCardDataContract();
        }

        public void LoadData(PatientDataContract patient, List<TaskItemPayloadCoveragePlanDataContract> coveragePlanList, bool isPrimaryInsurance)
        {
            // A null list returns before any field is set or any notification is raised, and so
            // does an empty filtered list further down.
            if (coveragePlanList == null)
                return;

            // Get the RAMQ provincial plan for display (customized for Quebec)
            TaskItemPayloadCoveragePlanDataContract ramqProvincialPlan = coveragePlanList.FirstOrDefault(i => i.IsProvincialPlan && i.ProvincialPlanProv.HasValue && i.ProvincialPlanProv.Value == EnumCanadaProvince.Quebec);
            
            // Filter out main/secondary coverage plans that have the same ClientId as the RAMQ provincial insurance plan card.
            List<TaskItemPayloadCoveragePlanDataContract> filteredList = coveragePlanList.Where(cp => !cp.IsProvincialPlan && cp.CoveragePlanActionType == CoveragePlanActionType.Add).ToList();
            // Added plans whose ClientId matches the Quebec provincial plan's are dropped,
            // compared through IsClientIdEqual.
            if (ramqProvincialPlan != null)
            {
                filteredList = filteredList.Where(cp => !IsClientIdEqual(cp.ClientId, ramqProvincialPlan.ClientId)).ToList();
            }

            // No more valid insurance plan to display from the list.
            if (filteredList.Count == 0)
                return;

            // Only set once at least one plan survives the filter; on an early return, HeaderTitle
            // keeps its previous primary or secondary choice.
            _isPrimaryInsurance = isPrimaryInsurance;
            TaskItemPayloadCoveragePlanDataContract coveragePlan = null;
            // Plans are picked by position: for [Quebec provincial X, Add A, Update B, Add C] the
            // filter keeps [A, C], so primary takes A and secondary takes C.
            if (isPrimaryInsurance)
            {
                coveragePlan = filteredList.FirstOrDefault();
            }
            else
            {
                // Secondary needs a second filtered plan; with only one, nothing is prefilled, but
                // the header notifications below still fire.
                if (filteredList.Count() > 1)
                {
                    coveragePlan = filteredList[1];
                }
            }
            
            
            if (coveragePlan != null)
            {
                 
                // Setting Yes through the setter does not clear the editor, because only values
                // other than Yes trigger ClearAll(false).
                HasInsurancePlanRequestedChanges = true;
                CurrentUpdatePatientFileAddInsurancePlanAction = UpdatePatientFileAddInsurancePlanAction.Yes;
                InsurerName = coveragePlan.PlanDescription;
                CardNumber = coveragePlan.ClientId;
                Relationship = coveragePlan.Relationship.GetLocalizedText();
                // The first document is shown as the card's front and the second as its back; any
                // further documents are ignored.
                if (coveragePlan.DocumentList is { Count: > 0 })
                {
                    CardFrontsideImage = ConvertBase64StringToBitmapImage(coveragePlan.DocumentList[0].Base64String);
                    if (coveragePlan.DocumentList.Count() > 1)
                    {
                        CardBacksideImage = ConvertBase64StringToBitmapImage(coveragePlan.DocumentList[1].Base64String);
                    }
                }
                
                // A null description becomes an empty search string.
                CoverageEditorBaseViewModel.SearchViewModel.SetSearchStringValue(coveragePlan.PlanDescription ?? string.Empty, true, true);
            }

            // These three are computed, and the setters of their source fields raise only their
            // own names, so they must be raised here after loading.
            RaisePropertyChanged(() => HeaderTitle);
            RaisePropertyChanged(() => HasInsuranceDetail);
            RaisePropertyChanged(() => HasImages);
        }

        /// <summary>
        /// True only after LoadData has prefilled a plan; ClearAll sets it back to false in both
        /// modes.
        /// </summary>
        public override bool HasRequestedChanges()
        {
            return HasInsurancePlanRequestedChanges;
        }
 
        /// <summary>
        /// The list is created even when nothing is added, so callers always find a non-null
        /// InsurancePlansToAdd.
        /// </summary>
        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            if (updateDirectPatientWorkflowParameters.InsurancePlansToAdd == null)
            {
                updateDirectPatientWorkflowParameters.InsurancePlansToAdd = new List<PatientCardDataContract>();
            }

            // The editor's Binding is added only when Yes is chosen, a Binding exists and the
            // editor can close, which matches the Yes branch of CanGoNext.
            if (CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.Yes && CoverageEditorBaseViewModel.Binding != null && CoverageEditorBaseViewModel.CanClose)
            {
                updateDirectPatientWorkflowParameters.InsurancePlansToAdd.Add(CoverageEditorBaseViewModel.Binding);
            }
        }

        public void ClearAll()
        {
            ClearAll(true);
        }

        /// <summary>
        /// With resetAll false, as called from the setter when leaving Yes, only the editor and the
        /// change flag are reset; the displayed plan fields and images stay.
        /// </summary>
        private void ClearAll(bool resetAll) 
        {
            CoverageEditorBaseViewModel.Binding = new PatientCardDataContract();
            CoverageEditorBaseViewModel.ClearAll();
            
            if (resetAll)
            {
                // Going through the setter with Yes raises CanGoNextChanged and does not call
                // ClearAll again, since the setter only clears for other values.
                CurrentUpdatePatientFileAddInsurancePlanAction = UpdatePatientFileAddInsurancePlanAction.Yes;
                InsurerName = null;
                CardNumber = null;
                Relationship = null;
                CardFrontsideImage = null;
                CardBacksideImage = null;
                ResetZoomBorder?.Invoke();
            }

            HasInsurancePlanRequestedChanges = false;
        }

        public string HeaderTitle => _isPrimaryInsurance ? Resources.UpdatePatientFileAddInsurancePlanViewModel.NewPrimaryInsurancePlanHeaderTitle : Resources.UpdatePatientFileAddInsurancePlanViewModel.NewSecondaryInsurancePlanHeaderTitle;

        public bool HasInsurancePlanRequestedChanges { get; set; }

        /// <summary>
        /// True when any one of the three display strings is non-empty.
        /// </summary>
        public bool HasInsuranceDetail => !string.IsNullOrEmpty(InsurerName) || !string.IsNullOrEmpty(CardNumber) || !string.IsNullOrEmpty(Relationship);

        private bool _isPrimaryInsurance;

        private string _insurerName;
        public string InsurerName
        {
            get => _insurerName;
            set
            {
                _insurerName = value;
                RaisePropertyChanged(() => InsurerName);
            }
        }

        private string _cardNumber;
        public string CardNumber
        {
            get => _cardNumber;
            set
            {
                _cardNumber = value;
                RaisePropertyChanged(() => CardNumber);
            }
        }

        private string _relationship;
        public string Relationship
        {
            get => _relationship;
            set
            {
                _relationship = value;
                RaisePropertyChanged(() => Relationship);
            }
        }

        private BitmapImage _cardFrontsideImage;
        public BitmapImage CardFrontsideImage
        {
            get => _cardFrontsideImage;
            set
            {
                _cardFrontsideImage = value;
                RaisePropertyChanged(() => CardFrontsideImage);
            }
        }

        private BitmapImage _cardBacksideImage;
        public BitmapImage CardBacksideImage
        {
            get => _cardBacksideImage;
            set
            {
                _cardBacksideImage = value;
                RaisePropertyChanged(() => CardBacksideImage);
            }
        }

        public bool HasImages => CardFrontsideImage is not null || CardBacksideImage is not null;

        /// <summary>
        /// Attached to the editor's CanCloseChanged in the property getter, so that the host
        /// re-evaluates CanGoNext.
        /// </summary>
        public void OnCoverageEditorBaseViewModelCanCloseChanged()
        {
            CanGoNextChanged?.Invoke();
        }

        public bool InsuranceDataEntryEnabled => CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.Yes;

        /// <summary>
        /// The Yes choice of CurrentUpdatePatientFileAddInsurancePlanAction (RadioButtonYes).
        /// </summary>
        public bool IsAddInsurancePlanYes
        {
            get => CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.Yes;
            // Assigning false does nothing; the pair works like radio buttons, and the choice only
            // moves when the other property is set to true.
            set { if (value) CurrentUpdatePatientFileAddInsurancePlanAction = UpdatePatientFileAddInsurancePlanAction.Yes; }
        }

        /// <summary>
        /// The No choice of CurrentUpdatePatientFileAddInsurancePlanAction (RadioButtonNo).
        /// </summary>
        public bool IsAddInsurancePlanNo
        {
            get => CurrentUpdatePatientFileAddInsurancePlanAction == UpdatePatientFileAddInsurancePlanAction.No;
            set { if (value) CurrentUpdatePatientFileAddInsurancePlanAction = UpdatePatientFileAddInsurancePlanAction.No; }
        }

        private UpdatePatientFileAddInsurancePlanAction _currentUpdatePatientFileAddInsurancePlanAction;
        public UpdatePatientFileAddInsurancePlanAction CurrentUpdatePatientFileAddInsurancePlanAction
        {
            get => _currentUpdatePatientFileAddInsurancePlanAction;
            set
            {
                // There is no equality check, so every assignment raises all four notifications
                // and CanGoNextChanged, and each non-Yes assignment clears the editor again.
                _currentUpdatePatientFileAddInsurancePlanAction = value;
                RaisePropertyChanged(() => CurrentUpdatePatientFileAddInsurancePlanAction);
                RaisePropertyChanged(() => InsuranceDataEntryEnabled);
                RaisePropertyChanged(() => IsAddInsurancePlanYes);
                RaisePropertyChanged(() => IsAddInsurancePlanNo);
                if (_currentUpdatePatientFileAddInsurancePlanAction != UpdatePatientFileAddInsurancePlanAction.Yes)
                {
                    ClearAll(false);
                }
                CanGoNextChanged?.Invoke();
            }
        }
    }
}
