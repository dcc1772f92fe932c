/*
 * Holds the medication administration record print parameters for one group batch. It fills them
 * from a saved contract or from defaults and hands them back as a new contract.
 * SetGroupBatchMedicationAdministrationRecordParametersData is the way in: it turns Active off,
 * clears dirty flags and calls Load. Load either restores a modification (deferred Rx flag,
 * printing preference, template values) or applies defaults and preselects the active patient
 * group's MAR chart preference. The Loading flag shared by these methods keeps HandleDirtyFlag
 * from dropping the selected preference while values are written.
 * RefreshGroupGetMedicationAdministrationRecordParameters builds the outgoing contract,
 * mandatory-info changes are published as a group event, and navigation requests into this view
 * model throw.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<GroupBatchMedicationAdministrationRecordParametersViewModel, IGroupBatchMedicationAdministrationRecordParametersViewModel>))]
    public class GroupBatchMedicationAdministrationRecordParametersViewModel : MedicationAdministrationRecordParametersBaseViewModel, IGroupBatchMedicationAdministrationRecordParametersViewModel
    {
        #region Constructor

        public GroupBatchMedicationAdministrationRecordParametersViewModel()
        {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method reponsible to add to the select parameters of the view model.
        /// </summary>
        /// <param name="parameters">selected parameters.</param>
        public void Load(MedicationAdministrationRecordParametersDataContract parameters)
        {

            // Set first so that HandleDirtyFlag, which only clears the selected preference when
            // Loading is false, leaves the selection alone while the fields below are assigned.
            this.Loading = true;

            // Only a non-null contract that is flagged IsModification and has a printing parameter
            // block is restored; anything else, including a null contract, takes the defaults
            // branch.
            if (parameters != null && parameters.PrintingMedicationAdministrationRecordParam != null && parameters.IsModification)
            {
                IncludeDeferredRx = parameters.IncludeDeferredRx;

                // A null or empty preference id clears the selection; a non-empty id that matches
                // no entry in PrintingPreferencesList leaves whatever was selected before.
                if (parameters.PrintingMedicationAdministrationRecordParam.PrintingPreferenceUniqueId == null || parameters.PrintingMedicationAdministrationRecordParam.PrintingPreferenceUniqueId == Guid.Empty)
                {
                    base.SelectedPrintingPreference = null;
                }
                else
                {
                    var print = this.PrintingPreferencesList.FirstOrDefault(i => i.PrintingPreferenceUniqueId == parameters.PrintingMedicationAdministrationRecordParam.PrintingPreferenceUniqueId);

                    if (print != null)
                    {
                        base.SelectedPrintingPreference = print;
                    }
                }
                // In both branches the event is raised before the template values or the defaults
                // are written.
                OnShowPrintMedicationAdministrationRecordParameters(new ShowPrintMedicationAdministrationRecordParametersEvent());
                this.SetValuesFromTemplate(parameters.PrintingMedicationAdministrationRecordParam);
            }
            else
            {
                OnShowPrintMedicationAdministrationRecordParameters(new ShowPrintMedicationAdministrationRecordParametersEvent());

                SetDefaultValues();

                // The group's MAR chart preference is preselected only when the list exists, a
                // patient group is active, that group has a preference, and the preference id is
                // not empty; if any of these fails or no entry matches, no preference is picked
                // here.
                if (this.PrintingPreferencesList != null &&this.ViewModelFactory.ApplicationContext.ActivePatientGroup != null && this.ViewModelFactory.ApplicationContext.ActivePatientGroup.MarChartPrintingPreference != null && this.ViewModelFactory.ApplicationContext.ActivePatientGroup.MarChartPrintingPreference.UniqueId != Guid.Empty)
                {
                    var print = this.PrintingPreferencesList.FirstOrDefault(i => i.PrintingPreferenceUniqueId == this.ViewModelFactory.ApplicationContext.ActivePatientGroup.MarChartPrintingPreference.UniqueId);

                    if (print != null)
                    {
                        base.SelectedPrintingPreference = print;
                    }
                }
            }

            this.Loading = false;
        }


        protected override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // These run after the base defaults, so they win over anything the base sets: an Rx
            // MAR chart without the empty patient-info chart, the Rx administration type, and
            // deferred prescriptions excluded.
            this.RxMarChart = true;
            this.PatientInfoEmptyMarChart = false;
            this.SelectedAdministrationType = AdministrationType.RxAdministration;  // Set default to RxAdministration
            this.IncludeDeferredRx = false;

        }

        protected override void OnSelectedPrintingPreferenceChanged(PrintingMedicationAdministrationRecordParamDataContract selectedPrintingPreference)
        {
            base.OnSelectedPrintingPreferenceChanged(selectedPrintingPreference);

            // Choosing a preference resets StartDate to today; clearing the selection to null
            // leaves StartDate as it was.
            if (selectedPrintingPreference != null)
            {
                this.StartDate = System.DateTime.Today;
            }
        }

        #endregion

        #region ViewModel Properties

        /// <summary>
        /// Any tracked change, whatever propertyName is, clears SelectedPrintingPreference. This
        /// happens only outside Loading, so the values that Load writes keep the preference chosen
        /// there.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            if (SelectedPrintingPreference != null && !Loading)
                SelectedPrintingPreference = null;
        }

        public void SetGroupBatchMedicationAdministrationRecordParametersData(MedicationAdministrationRecordParametersDataContract dataContract)
        {
            // Active is turned off and dirty flags are cleared before Load so that loading starts
            // from a clean dirty state; Active and Loading are set back after Load returns.
            this.Active = false;
            this.Loading = true;
            this.ClearDirtyFlags();
            this.Load(dataContract);
            this.Active = true;
            this.Loading = false;
        }

        public new bool IsRequiredFieldVisible
        {
            get
            {
                return base.IsRequiredFieldVisible;
            }
            set
            {
                base.IsRequiredFieldVisible = value;
                // The base property is hidden with new so that the change notification carries
                // this class's property name for bindings on this view model.
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return this.IsAllMandatoryInfoFilledOut;
        }

        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible)
        {
            this.IsRequiredFieldVisible = isRequiredFieldVisible;
        }

        public MedicationAdministrationRecordParametersDataContract RefreshGroupGetMedicationAdministrationRecordParameters()
        {
            // IncludeDeferredRx sits on the outer contract rather than the printing parameter
            // block, matching where Load reads it from; IsModification is not set here.
            return new MedicationAdministrationRecordParametersDataContract()
            {
                PrintingMedicationAdministrationRecordParam = base.BuildMedicationAdministrationRecordDataContract(false),
                IncludeDeferredRx = IncludeDeferredRx
            };
        }

        /// <summary>
        /// Adds the empty MAR chart flag to the printing contract after the base fields are filled.
        /// </summary>
        protected override void InternalBuildExtraMedicationAdministrationRecordFields(PrintingMedicationAdministrationRecordParamDataContract dataContract)
        {
            base.InternalBuildExtraMedicationAdministrationRecordFields(dataContract);

            dataContract.PrintEmptyMarChart = PatientInfoEmptyMarChart;
        }

        private bool _includeDeferredRx;
        public bool IncludeDeferredRx
        {
            get 
            {
                return _includeDeferredRx;
            }

            set 
            { 
                _includeDeferredRx = value;
                this.RaisePropertyChanged(() => IncludeDeferredRx);
            }
        }

        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            // Publishes the current mandatory-info state together with this instance, so the event
            // carries which view model reported it.
            Raise(new Pharmacy.Presentation.Container.Event.Groups.GroupBatchMedicationAdministrationRecordParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }

        /// <summary>
        /// This methods indicates if this view model is a navigation target from the request type.
        /// </summary>
        /// <param name="requestType">
        ///     Request type.
        /// </param>
        /// <param name="parameterCollection">
        ///     Parameters for this navigation target.
        /// </param>
        /// <returns>
        ///     True if is a navigation target, false otherwise.
        /// </returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation into this view model is not supported: both navigation overrides throw
            // RequestNavigateDeprecatedException naming this type and the request type.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// This method is called when navigation is going to occur.
        /// </summary>
        /// <param name="requestType">
        ///     Request type.
        /// </param>
        /// <param name="parameterCollection">
        ///     Parameters for this view.
        /// </param>
        /// <returns>
        ///     Result of the navigation.
        /// </returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        

        #endregion
    }
}
