/*
 * Holds the compliance pack printing parameters for a patient group batch, on top of the base
 * compliance pack parameter view model. A caller pushes saved parameters through
 * SetGroupBatchCompliancePackPrintingParametersData, which clears dirty flags and runs Load with
 * Active off and Loading on. Load either restores a modification or calls LoadTemplateList.
 * OnLoadTemplateList, the override that receives the template list, picks defaults from the active
 * patient group's distribution method and printing preference.
 * RefreshGroupGetCompliancePackPrinting reads the current selections back into a data contract.
 * Mandatory-field changes are published as an event carrying the completeness flag from
 * IsAllMandatoryInfoFilledOut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Groups;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// GroupBatchCompliancePack Printing Parameters ViewModelBase.
    /// </summary>
    public class GroupBatchCompliancePackPrintingParametersViewModel : CompliancePackPrintingParametersViewModel, IGroupBatchCompliancePackPrintingParametersViewModel
    {
        /// <summary>
        /// Backing field for IncludeDeferredRx; Load resets it to false whenever the parameters are
        /// null or not a modification.
        /// </summary>
        private bool _includeDeferredRx;

        #region Constructors...
        public GroupBatchCompliancePackPrintingParametersViewModel()
        { }
        #endregion

        #region Overrides of ViewModelBase<GroupBatchCompliancePackPrintingParametersView, ViewModelType.Activation>

        protected override Type ViewModelType
        {
            get { return typeof(GroupBatchCompliancePackPrintingParametersViewModel); }
        }
        #endregion

        #region Methods...

        /// <summary>
        /// On a modification, a stored SelectedTemplate takes precedence: format, administration
        /// type and cells disposition are restored only when no template was saved. Null or
        /// non-modification parameters start fresh through LoadTemplateList instead of restoring
        /// any stored values.
        /// </summary>
        public virtual void Load(PrescriptionCompliancePackParametersDataContract parameters)
        {
            if (parameters != null && parameters.IsModification)
            {
                SelectedCompliancePackType = parameters.CompliancePackType;

                if (parameters.SelectedTemplate != null)
                    this.SetSelectedTemplateFormat(parameters.SelectedTemplate);
                else
                {
                    SetSelectedTemplateFormat(parameters.CompliancePackPrintingFormat);
                    SelectedAdministrationType = parameters.AdministrationType;
                    SelectedCellsDispositionType = parameters.CellsDispositionType;
                }

                JonesStartingPoint = parameters.JonesStartingPoint;
                DaysCount = parameters.DaysCount;
                StartDate = parameters.StartDate;
                IncludeDeferredRx = parameters.IncludeDeferredRx;
            }
            else
            {
                LoadTemplateList();
                IncludeDeferredRx = false;
            }
        }

        /// <summary>
        /// Resets to defaults first, then overrides them only when a template list and an active
        /// patient group exist, the group has a non-empty distribution method id, the view is not
        /// embedded, and that id matches a hardcoded compliance pack. Example: if the group's
        /// distribution format is set to something other than None, that format is applied and the
        /// method returns; if the format is absent or None, the group's printing preference is
        /// matched against templateList.
        /// </summary>
        protected override void OnLoadTemplateList(PrintCompliancePackParamDataContract[] templateList)
        {
            SetDefaultValues();

            // None counts as "no format chosen", so it falls through to the printing preference
            // lookup rather than being applied.
            const CompliancePackPrintingFormat kDefaultFormat = CompliancePackPrintingFormat.None;
           
            if (templateList != null && this.ViewModelFactory.ApplicationContext.ActivePatientGroup != null)
            {
                // GetValueOrDefault turns a missing id into Guid.Empty, so a group without a
                // distribution method keeps the values from SetDefaultValues.
                if (this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodUniqueId.GetValueOrDefault() != Guid.Empty && !IsEmbedded)
                {
                    // An unmatched id leaves compliancePack null and the defaults untouched.
                    CompliancePackDataContract compliancePack = 
                        HardcodedCollections.GetCompliancePacks().FirstOrDefault(cp => cp.UniqueId.Equals(this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodUniqueId.GetValueOrDefault()));

                    if (compliancePack != null)
                    {
                        SelectedCompliancePackType = compliancePack.CompliancePackPrintingType.ToCompliancePackType();

                        if (this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodFormat.HasValue)
                        {
                            if (this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodFormat.Value != kDefaultFormat)
                            {
                                this.SetSelectedTemplateFormat(this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodFormat.Value);
                                // Returning here skips the preference lookup, so the pack type set
                                // from the distribution method stays in effect.
                                return;
                            }
                        }
                        
                        if (this.ViewModelFactory.ApplicationContext.ActivePatientGroup.CompliancePackPrintingPreference != null)
                        {
                            PrintCompliancePackParamDataContract compliancePackParam =
                                templateList.FirstOrDefault(i => i.PrintingPreferenceUniqueId.Equals(this.ViewModelFactory.ApplicationContext.ActivePatientGroup.CompliancePackPrintingPreference.UniqueId));
                            
                            if (compliancePackParam != null)
                            {
                                // Replaces the pack type derived from the distribution method with
                                // one taken from the matched template's document type.
                                SelectedCompliancePackType = compliancePackParam.DocumentType.GetCompliancePackType();
                                SetSelectedTemplateFormat(compliancePackParam);;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dirty flags are cleared first, and the assignments Load makes all happen while Active is
        /// false and Loading is true; both flags are restored afterwards. Always returns true.
        /// </summary>
        public bool SetGroupBatchCompliancePackPrintingParametersData(PrescriptionCompliancePackParametersDataContract parameters)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Load(parameters);
            Active = true;
            Loading = false;
            return true;
        }

        /// <summary>
        /// Builds a new contract from the current selections with Preview and ValidatePaperType
        /// always false. When a template is selected, the format, administration type and cells
        /// disposition are left unset, mirroring Load, which reads them only when no template was
        /// stored.
        /// </summary>
        public PrescriptionCompliancePackParametersDataContract RefreshGroupGetCompliancePackPrinting()
        {
            if (SelectedTemplate != null)
            {
                return new PrescriptionCompliancePackParametersDataContract
                {
                    StartDate = StartDate,
                    DaysCount = DaysCount,
                    CompliancePackType = SelectedCompliancePackType,
                    Preview = false,
                    ValidatePaperType = false,
                    JonesStartingPoint = JonesStartingPoint,
                    IncludeDeferredRx = IncludeDeferredRx,
                    SelectedTemplate = SelectedTemplate
                };
            }

            return new PrescriptionCompliancePackParametersDataContract
            {
                StartDate = StartDate,
                DaysCount = DaysCount,
                CompliancePackType = SelectedCompliancePackType,
                Preview = false,
                ValidatePaperType = false,
                CompliancePackPrintingFormat = SelectedCompliancePackFormat,
                AdministrationType = SelectedAdministrationType,
                CellsDispositionType = SelectedCellsDispositionType,
                JonesStartingPoint = JonesStartingPoint,
                IncludeDeferredRx = IncludeDeferredRx
            };
        }

        /// <summary>
        /// Only toggles the required-field markers; the setter also refreshes
        /// IsTemplateFormatRequiredFieldVisible.
        /// </summary>
        public void RefreshGroupBatchCompliancePackPrintingParameters(bool parameter)
        {
            this.IsRequiredFieldVisible = parameter;
        }

        /// <summary>
        /// Get if all mandatory information is filled out
        /// </summary>
        /// <returns>True if afl filled out, false otherwise</returns>
        public bool GetIsAllMandatoryInfoFilledOut()
        { 
            return this.IsAllMandatoryInfoFilledOut;
        }

        /// <summary>
        /// Check if all needed information was filled out
        /// </summary>
        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            // Need the templateFormat mandatory information to change too
            RaisePropertyChanged(() => this.IsTemplateFormatRequiredFieldVisible);

            // Publishes the current completeness so listeners outside this view model can react,
            // for example by enabling or disabling an action.
            Raise(new GroupBatchCompliancePackPrintingParametersViewModelEvent.PublishMandatoryInformationChanged(this,
                this.IsAllMandatoryInfoFilledOut));
        }
        #endregion

        #region Properties...

        /// <summary>
        /// Check if all needed information was filled out
        /// </summary>
        protected bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // Example: CompliancePackForCustomer with no template or format, DaysCount 7 and a
                // StartDate gives true. DaysCount 0 or null, a missing StartDate, or an Undefined
                // type gives false. Any other type also needs either a template or a format.
                if (this.SelectedCompliancePackType.HasValue && this.SelectedCompliancePackType != CompliancePackType.Undefined 
                    && (this.SelectedCompliancePackType == CompliancePackType.CompliancePackForCustomer 
                    || this.SelectedTemplate != null 
                    || this.SelectedCompliancePackFormat.HasValue)
                    && this.DaysCount.HasValue && this.DaysCount.GetValueOrDefault() > 0
                    && this.StartDate.HasValue)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Reads and writes the base property, adding change notifications for itself and for the
        /// dependent template format flag.
        /// </summary>
        public bool IsRequiredFieldVisible
        {
            get { return base.IsRequiredFieldVisible; }
            set
            {
                base.IsRequiredFieldVisible = value;
                RaisePropertyChanged(() => this.IsRequiredFieldVisible);
                RaisePropertyChanged(() => this.IsTemplateFormatRequiredFieldVisible);
            }
        }

        /// <summary>
        /// Gets or sets if template format required field should be displayed
        /// </summary>
        public bool IsTemplateFormatRequiredFieldVisible
        {
            get
            {
                // False when no pack type is selected. PackOnly and CompliancePackForCustomer
                // never show the template format marker, even when required fields are visible.
                return this.IsRequiredFieldVisible
                && this.SelectedCompliancePackType.HasValue
                && this.SelectedCompliancePackType.Value != CompliancePackType.PackOnly
                && this.SelectedCompliancePackType.Value != CompliancePackType.CompliancePackForCustomer;
            }
        }

        /// <summary>
        /// The setter notifies on every assignment, including the resets made during Load.
        /// </summary>
        public bool IncludeDeferredRx
        {
            get { return _includeDeferredRx; }
            set
            {
                _includeDeferredRx = value;
                RaisePropertyChanged(() => this.IncludeDeferredRx);
            }
        }

        /// <summary>
        /// To specify if using the View embedded (MainView) or not.
        /// </summary>
        public bool IsEmbedded { get; set; }

        #endregion

        #region Obsolete methods
        /// <summary>
        /// Marked obsolete as an error, so compiled calls to this overload fail. If it is still
        /// reached at runtime, it throws an exception naming this type and the request type.
        /// </summary>
        [Obsolete("Use IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection).", true)]
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Same treatment as the overload above, for the navigated-to callback.
        /// </summary>
        [Obsolete("Use OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)", true)]
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion

        #region Lamdas...
        /// <summary>
        /// Matches a compliance pack against the active group's distribution method id, using
        /// Guid.Empty when it is unset; the same test is written inline in OnLoadTemplateList.
        /// </summary>
        private bool CompliancePackComparer(CompliancePackDataContract cp)
        {
            return cp.UniqueId.Equals(this.ViewModelFactory.ApplicationContext.ActivePatientGroup.DistributionMethodUniqueId.GetValueOrDefault());
        }

        private bool NotPrintingFormatComparer(PrintCompliancePackParamDataContract i)
        {
            // Dereferences CompliancePackPrintingPreference, so it needs a non-null preference,
            // which OnLoadTemplateList checks before its equivalent inline lookup.
            return i.PrintingPreferenceUniqueId.Equals(this.ViewModelFactory.ApplicationContext.ActivePatientGroup.CompliancePackPrintingPreference.UniqueId);
        }
        #endregion
    }
}
