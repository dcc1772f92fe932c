/*
 * Holds the detail fields the prescription view model exposes for one prescription, as read-only
 * public properties, each backed by a protected write-only property. Every write compares the
 * incoming value with the backing field and returns at once when they are equal. Otherwise it gets
 * a PropertyContext for this view model from PropertyContext.GetSafeContext with
 * ContextViewModelEvent.All, adds the public property's name, stores the value, and disposes the
 * context only when GetSafeContext returned true. Most values are display strings and visibility
 * flags, alongside one import-options child view model and three observable concurrent
 * collections. DisDetailInformationDrugForm has a getter and no companion write property.
 */
using System.Linq;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract;
using Infrastructure.Common;
using System.ServiceModel;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using System.Windows;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IPrescriptionViewModel
    {

          #region DisDetailInformationPrescriptionDisImportOption
        
        /// <summary>
        /// Public read side of the import-options child view model. Callers outside the class
        /// hierarchy cannot replace it; only code that can reach the protected
        /// IpDisDetailInformationPrescriptionDisImportOption property can.
        /// </summary>
        public IPrescriptionDisImportOptionsViewModel DisDetailInformationPrescriptionDisImportOption
        {
            get
            {
                return _disDetailInformationPrescriptionDisImportOption;
            }
        }
        /// <summary>
        /// Write-only counterpart of the getter above. It is protected, so only this class and
        /// types derived from it can assign the import-options view model.
        /// </summary>
        protected  IPrescriptionDisImportOptionsViewModel IpDisDetailInformationPrescriptionDisImportOption
        {
            set
            {
                // The declared type is an interface, so this == compares references, not contents.
                // Assigning the same instance again is a no-op, while a different instance with
                // identical settings counts as a change. The check runs before any context is
                // obtained, so a no-op write opens no context.
                if(value == _disDetailInformationPrescriptionDisImportOption) return;
              
                PropertyContext i_pContext;
                // GetSafeContext hands back a context through i_pContext and returns whether this
                // setter may dispose it. When it returns false, the context is left open here and
                // its disposal is left to whoever owns it.
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                // The name is a string literal and must match the public property exactly.
                // Renaming the property without changing this text would leave the context
                // carrying the old name.
                i_pContext.Add("DisDetailInformationPrescriptionDisImportOption");
                // The field is written after the name is recorded but while the context is still
                // open, so by the time disposal runs, the getter already returns the new value.
                _disDetailInformationPrescriptionDisImportOption = value;
                // Disposes only a context this call was allowed to dispose. If the flag is false,
                // the setter returns with the context still open.
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationPinRxNumber
        
        /// <summary>
        /// Read-only text of the prescription number as stored. It is null until the protected
        /// setter first assigns a value, assuming the field starts at its default.
        /// </summary>
        public string DisDetailInformationPinRxNumber
        {
            get
            {
                return _disDetailInformationPinRxNumber;
            }
        }
        protected  string IpDisDetailInformationPinRxNumber
        {
            set
            {
                // string == compares contents, not references, so writing an equal copy returns
                // early. Null and the empty string differ, so going from null to "" is still a
                // change and records the name.
                if(value == _disDetailInformationPinRxNumber) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationPinRxNumber");
                _disDetailInformationPinRxNumber = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationStatusCode
        
        /// <summary>
        /// Status code held as plain text. Nothing in this class maps it to an enumeration or
        /// checks it against a set of allowed codes.
        /// </summary>
        public string DisDetailInformationStatusCode
        {
            get
            {
                return _disDetailInformationStatusCode;
            }
        }
        protected  string IpDisDetailInformationStatusCode
        {
            set
            {
                // Comparison is ordinal and case-sensitive, so "A" replacing "a" is treated as a
                // change and goes through the context.
                if(value == _disDetailInformationStatusCode) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationStatusCode");
                _disDetailInformationStatusCode = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationWrittenDate
        
        /// <summary>
        /// The written date is stored as a string, so no parsing or date comparison happens here.
        /// Equality is text equality, so two different renderings of the same day count as
        /// different values.
        /// </summary>
        public string DisDetailInformationWrittenDate
        {
            get
            {
                return _disDetailInformationWrittenDate;
            }
        }
        protected  string IpDisDetailInformationWrittenDate
        {
            set
            {
                if(value == _disDetailInformationWrittenDate) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationWrittenDate");
                _disDetailInformationWrittenDate = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationAttribute
        
        /// <summary>
        /// Free-text attribute value, exposed exactly as the setter stored it.
        /// </summary>
        public string DisDetailInformationAttribute
        {
            get
            {
                return _disDetailInformationAttribute;
            }
        }
        protected  string IpDisDetailInformationAttribute
        {
            set
            {
                if(value == _disDetailInformationAttribute) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationAttribute");
                _disDetailInformationAttribute = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsEligibleForTrialVisible
        
        /// <summary>
        /// Visibility flag for the trial-eligibility display. It is set independently of
        /// DisDetailInformationEligibleForTrial, and nothing here keeps the two consistent.
        /// </summary>
        public bool DisDetailInformationIsEligibleForTrialVisible
        {
            get
            {
                return _disDetailInformationIsEligibleForTrialVisible;
            }
        }
        protected  bool IpDisDetailInformationIsEligibleForTrialVisible
        {
            set
            {
                // For bool fields, only an actual flip passes this check. For example, writing
                // true while the field is already true returns without touching the context.
                if(value == _disDetailInformationIsEligibleForTrialVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsEligibleForTrialVisible");
                _disDetailInformationIsEligibleForTrialVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsDispensingAllowedPeriodVisible
        
        /// <summary>
        /// Visibility flag for the dispensing-allowed period. The From and To values and
        /// DisDetailInformationIsAllowedPeriodToPresent are separate properties with their own
        /// setters, so each must be assigned on its own.
        /// </summary>
        public bool DisDetailInformationIsDispensingAllowedPeriodVisible
        {
            get
            {
                return _disDetailInformationIsDispensingAllowedPeriodVisible;
            }
        }
        protected  bool IpDisDetailInformationIsDispensingAllowedPeriodVisible
        {
            set
            {
                if(value == _disDetailInformationIsDispensingAllowedPeriodVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsDispensingAllowedPeriodVisible");
                _disDetailInformationIsDispensingAllowedPeriodVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationInferredIndicator
        
        /// <summary>
        /// Indicator value kept as a string, as are the other indicator properties in this class.
        /// </summary>
        public string DisDetailInformationInferredIndicator
        {
            get
            {
                return _disDetailInformationInferredIndicator;
            }
        }
        protected  string IpDisDetailInformationInferredIndicator
        {
            set
            {
                if(value == _disDetailInformationInferredIndicator) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationInferredIndicator");
                _disDetailInformationInferredIndicator = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDisAuthority
        
        /// <summary>
        /// Authority text exposed as stored; the setter does no formatting or trimming.
        /// </summary>
        public string DisDetailInformationDisAuthority
        {
            get
            {
                return _disDetailInformationDisAuthority;
            }
        }
        protected  string IpDisDetailInformationDisAuthority
        {
            set
            {
                if(value == _disDetailInformationDisAuthority) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDisAuthority");
                _disDetailInformationDisAuthority = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDispensingAllowedPeriodFrom
        
        /// <summary>
        /// Start of the dispensing-allowed period, kept as text. Because it is a string, this class
        /// cannot compare it with DisDetailInformationDispensingAllowedPeriodTo or check that the
        /// start comes first.
        /// </summary>
        public string DisDetailInformationDispensingAllowedPeriodFrom
        {
            get
            {
                return _disDetailInformationDispensingAllowedPeriodFrom;
            }
        }
        protected  string IpDisDetailInformationDispensingAllowedPeriodFrom
        {
            set
            {
                if(value == _disDetailInformationDispensingAllowedPeriodFrom) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDispensingAllowedPeriodFrom");
                _disDetailInformationDispensingAllowedPeriodFrom = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsAllowedPeriodToPresent
        
        /// <summary>
        /// Boolean that travels beside the period's end value. The two are stored in separate
        /// fields, and setting one never changes the other.
        /// </summary>
        public bool DisDetailInformationIsAllowedPeriodToPresent
        {
            get
            {
                return _disDetailInformationIsAllowedPeriodToPresent;
            }
        }
        protected  bool IpDisDetailInformationIsAllowedPeriodToPresent
        {
            set
            {
                // The equality check makes repeated writes of the same flag cheap: no context is
                // obtained and no name is added.
                if(value == _disDetailInformationIsAllowedPeriodToPresent) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsAllowedPeriodToPresent");
                _disDetailInformationIsAllowedPeriodToPresent = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDispensingAllowedPeriodTo
        
        /// <summary>
        /// End of the dispensing-allowed period, held as text like the start value.
        /// </summary>
        public string DisDetailInformationDispensingAllowedPeriodTo
        {
            get
            {
                return _disDetailInformationDispensingAllowedPeriodTo;
            }
        }
        protected  string IpDisDetailInformationDispensingAllowedPeriodTo
        {
            set
            {
                if(value == _disDetailInformationDispensingAllowedPeriodTo) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDispensingAllowedPeriodTo");
                _disDetailInformationDispensingAllowedPeriodTo = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIssueIndicator
        
        /// <summary>
        /// Issue indicator string. It is separate from the DisDetailInformationDisDetectedIssues
        /// collection and from DisDetailInformationIsDetectedIssueVisible, and no code here derives
        /// one from another.
        /// </summary>
        public string DisDetailInformationIssueIndicator
        {
            get
            {
                return _disDetailInformationIssueIndicator;
            }
        }
        protected  string IpDisDetailInformationIssueIndicator
        {
            set
            {
                if(value == _disDetailInformationIssueIndicator) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIssueIndicator");
                _disDetailInformationIssueIndicator = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationNoteIndicator
        
        /// <summary>
        /// Note indicator as stored text, read-only from outside.
        /// </summary>
        public string DisDetailInformationNoteIndicator
        {
            get
            {
                return _disDetailInformationNoteIndicator;
            }
        }
        protected  string IpDisDetailInformationNoteIndicator
        {
            set
            {
                if(value == _disDetailInformationNoteIndicator) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationNoteIndicator");
                _disDetailInformationNoteIndicator = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationEhrIneligibleReason
        
        /// <summary>
        /// Ineligibility reason text. DisDetailInformationIsEhrIneligibleReasonVisible is a
        /// separate flag, so a non-empty reason does not make itself visible.
        /// </summary>
        public string DisDetailInformationEhrIneligibleReason
        {
            get
            {
                return _disDetailInformationEhrIneligibleReason;
            }
        }
        protected  string IpDisDetailInformationEhrIneligibleReason
        {
            set
            {
                if(value == _disDetailInformationEhrIneligibleReason) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationEhrIneligibleReason");
                _disDetailInformationEhrIneligibleReason = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsEhrIneligibleReasonVisible
        
        /// <summary>
        /// Visibility flag paired by name with the reason text above. Callers must set it
        /// explicitly through its own protected setter.
        /// </summary>
        public bool DisDetailInformationIsEhrIneligibleReasonVisible
        {
            get
            {
                return _disDetailInformationIsEhrIneligibleReasonVisible;
            }
        }
        protected  bool IpDisDetailInformationIsEhrIneligibleReasonVisible
        {
            set
            {
                // Same guard as the other flags: the context is opened only when the stored value
                // actually changes.
                if(value == _disDetailInformationIsEhrIneligibleReasonVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsEhrIneligibleReasonVisible");
                _disDetailInformationIsEhrIneligibleReasonVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDisIndications
        
        /// <summary>
        /// Collection of indication view models. The getter returns the live collection instance,
        /// so callers add to or remove from that same object.
        /// </summary>
        public ObservableConcurrentCollection<IDisPrescriptionIndicationViewModel> DisDetailInformationDisIndications
        {
            get
            {
                return _disDetailInformationDisIndications;
            }
        }
        protected  ObservableConcurrentCollection<IDisPrescriptionIndicationViewModel> IpDisDetailInformationDisIndications
        {
            set
            {
                // This check compares the collection reference as declared. Adding or removing
                // items in the existing collection never goes through this setter, so no name is
                // recorded here for item changes; only swapping in another collection object
                // records one.
                if(value == _disDetailInformationDisIndications) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDisIndications");
                _disDetailInformationDisIndications = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDisDetectedIssues
        
        /// <summary>
        /// Live collection of detected-issue view models, returned as the stored instance without a
        /// copy.
        /// </summary>
        public ObservableConcurrentCollection<IDisPrescriptionDetectedIssueViewModel> DisDetailInformationDisDetectedIssues
        {
            get
            {
                return _disDetailInformationDisDetectedIssues;
            }
        }
        protected  ObservableConcurrentCollection<IDisPrescriptionDetectedIssueViewModel> IpDisDetailInformationDisDetectedIssues
        {
            set
            {
                // Replacing the collection with a new instance that holds the same items still
                // passes this check, assuming the collection type defines no == of its own, so the
                // name is recorded.
                if(value == _disDetailInformationDisDetectedIssues) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDisDetectedIssues");
                _disDetailInformationDisDetectedIssues = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDisAuthorizationReasons
        
        /// <summary>
        /// Live collection of authorization-reason view models. Like the other two collections, it
        /// stays null until a value is assigned through its protected setter.
        /// </summary>
        public ObservableConcurrentCollection<IDisAuthorizationReasonViewModel> DisDetailInformationDisAuthorizationReasons
        {
            get
            {
                return _disDetailInformationDisAuthorizationReasons;
            }
        }
        protected  ObservableConcurrentCollection<IDisAuthorizationReasonViewModel> IpDisDetailInformationDisAuthorizationReasons
        {
            set
            {
                if(value == _disDetailInformationDisAuthorizationReasons) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDisAuthorizationReasons");
                _disDetailInformationDisAuthorizationReasons = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsDetectedIssueVisible
        
        /// <summary>
        /// Visibility flag for detected issues. It is stored independently of whether
        /// DisDetailInformationDisDetectedIssues holds any items.
        /// </summary>
        public bool DisDetailInformationIsDetectedIssueVisible
        {
            get
            {
                return _disDetailInformationIsDetectedIssueVisible;
            }
        }
        protected  bool IpDisDetailInformationIsDetectedIssueVisible
        {
            set
            {
                if(value == _disDetailInformationIsDetectedIssueVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsDetectedIssueVisible");
                _disDetailInformationIsDetectedIssueVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationTreatmentType
        
        /// <summary>
        /// Treatment type held as text rather than as an enumeration value.
        /// </summary>
        public string DisDetailInformationTreatmentType
        {
            get
            {
                return _disDetailInformationTreatmentType;
            }
        }
        protected  string IpDisDetailInformationTreatmentType
        {
            set
            {
                if(value == _disDetailInformationTreatmentType) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationTreatmentType");
                _disDetailInformationTreatmentType = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationEligibleForTrial
        
        /// <summary>
        /// Trial-eligibility value as text, separate from its visibility flag
        /// DisDetailInformationIsEligibleForTrialVisible.
        /// </summary>
        public string DisDetailInformationEligibleForTrial
        {
            get
            {
                return _disDetailInformationEligibleForTrial;
            }
        }
        protected  string IpDisDetailInformationEligibleForTrial
        {
            set
            {
                if(value == _disDetailInformationEligibleForTrial) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationEligibleForTrial");
                _disDetailInformationEligibleForTrial = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDispensableIndicator
        
        /// <summary>
        /// Dispensable indicator kept as a string, exposed unchanged.
        /// </summary>
        public string DisDetailInformationDispensableIndicator
        {
            get
            {
                return _disDetailInformationDispensableIndicator;
            }
        }
        protected  string IpDisDetailInformationDispensableIndicator
        {
            set
            {
                if(value == _disDetailInformationDispensableIndicator) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDispensableIndicator");
                _disDetailInformationDispensableIndicator = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationAllowedSubstitution
        
        /// <summary>
        /// Substitution value for the prescription itself. It is distinct from
        /// DisDetailInformationOwningPharmacyLocationAllowSubstitution further down, and the two
        /// are never reconciled here.
        /// </summary>
        public string DisDetailInformationAllowedSubstitution
        {
            get
            {
                return _disDetailInformationAllowedSubstitution;
            }
        }
        protected  string IpDisDetailInformationAllowedSubstitution
        {
            set
            {
                if(value == _disDetailInformationAllowedSubstitution) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationAllowedSubstitution");
                _disDetailInformationAllowedSubstitution = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDrugDescription
        
        /// <summary>
        /// Drug description text exactly as last assigned.
        /// </summary>
        public string DisDetailInformationDrugDescription
        {
            get
            {
                return _disDetailInformationDrugDescription;
            }
        }
        protected  string IpDisDetailInformationDrugDescription
        {
            set
            {
                if(value == _disDetailInformationDrugDescription) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationDrugDescription");
                _disDetailInformationDrugDescription = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsObservationVisible
        
        /// <summary>
        /// Observation visibility flag; written only through its protected setter.
        /// </summary>
        public bool DisDetailInformationIsObservationVisible
        {
            get
            {
                return _disDetailInformationIsObservationVisible;
            }
        }
        protected  bool IpDisDetailInformationIsObservationVisible
        {
            set
            {
                if(value == _disDetailInformationIsObservationVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsObservationVisible");
                _disDetailInformationIsObservationVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsSigDetailVisible
        
        /// <summary>
        /// Flag controlling the sig-detail display, changed only by an actual true/false flip.
        /// </summary>
        public bool DisDetailInformationIsSigDetailVisible
        {
            get
            {
                return _disDetailInformationIsSigDetailVisible;
            }
        }
        protected  bool IpDisDetailInformationIsSigDetailVisible
        {
            set
            {
                if(value == _disDetailInformationIsSigDetailVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsSigDetailVisible");
                _disDetailInformationIsSigDetailVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsDispenseInstructionVisible
        
        /// <summary>
        /// Dispense-instruction visibility flag; it follows the same early-return and context
        /// pattern as the other flags.
        /// </summary>
        public bool DisDetailInformationIsDispenseInstructionVisible
        {
            get
            {
                return _disDetailInformationIsDispenseInstructionVisible;
            }
        }
        protected  bool IpDisDetailInformationIsDispenseInstructionVisible
        {
            set
            {
                if(value == _disDetailInformationIsDispenseInstructionVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsDispenseInstructionVisible");
                _disDetailInformationIsDispenseInstructionVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationTotalQuantityPrescribed
        
        /// <summary>
        /// Total prescribed quantity as text. No numeric parsing happens, so "10" and "10.0" are
        /// different values here, and replacing one with the other records a change.
        /// </summary>
        public string DisDetailInformationTotalQuantityPrescribed
        {
            get
            {
                return _disDetailInformationTotalQuantityPrescribed;
            }
        }
        protected  string IpDisDetailInformationTotalQuantityPrescribed
        {
            set
            {
                if(value == _disDetailInformationTotalQuantityPrescribed) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationTotalQuantityPrescribed");
                _disDetailInformationTotalQuantityPrescribed = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationIsTotalQuantityPrescribedVisible
        
        /// <summary>
        /// Visibility flag for the total prescribed quantity. It is not derived from whether that
        /// quantity is null or empty.
        /// </summary>
        public bool DisDetailInformationIsTotalQuantityPrescribedVisible
        {
            get
            {
                return _disDetailInformationIsTotalQuantityPrescribedVisible;
            }
        }
        protected  bool IpDisDetailInformationIsTotalQuantityPrescribedVisible
        {
            set
            {
                if(value == _disDetailInformationIsTotalQuantityPrescribedVisible) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationIsTotalQuantityPrescribedVisible");
                _disDetailInformationIsTotalQuantityPrescribedVisible = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationFirstFillQuantity
        
        /// <summary>
        /// First-fill quantity as text; numeric meaning is left to whatever assigns it.
        /// </summary>
        public string DisDetailInformationFirstFillQuantity
        {
            get
            {
                return _disDetailInformationFirstFillQuantity;
            }
        }
        protected  string IpDisDetailInformationFirstFillQuantity
        {
            set
            {
                if(value == _disDetailInformationFirstFillQuantity) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationFirstFillQuantity");
                _disDetailInformationFirstFillQuantity = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationFirstFillPickupDate
        
        /// <summary>
        /// First-fill pickup date as a string. Like the written date, it is compared as text, not
        /// as a date.
        /// </summary>
        public string DisDetailInformationFirstFillPickupDate
        {
            get
            {
                return _disDetailInformationFirstFillPickupDate;
            }
        }
        protected  string IpDisDetailInformationFirstFillPickupDate
        {
            set
            {
                if(value == _disDetailInformationFirstFillPickupDate) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationFirstFillPickupDate");
                _disDetailInformationFirstFillPickupDate = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationRemainingRefills
        
        /// <summary>
        /// Remaining refills, kept as text separately from
        /// DisDetailInformationRemainingRefillsQuantity below.
        /// </summary>
        public string DisDetailInformationRemainingRefills
        {
            get
            {
                return _disDetailInformationRemainingRefills;
            }
        }
        protected  string IpDisDetailInformationRemainingRefills
        {
            set
            {
                if(value == _disDetailInformationRemainingRefills) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationRemainingRefills");
                _disDetailInformationRemainingRefills = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationRemainingRefillsQuantity
        
        /// <summary>
        /// Remaining refill quantity as a string. No arithmetic links it to the other quantity
        /// fields in this class.
        /// </summary>
        public string DisDetailInformationRemainingRefillsQuantity
        {
            get
            {
                return _disDetailInformationRemainingRefillsQuantity;
            }
        }
        protected  string IpDisDetailInformationRemainingRefillsQuantity
        {
            set
            {
                if(value == _disDetailInformationRemainingRefillsQuantity) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationRemainingRefillsQuantity");
                _disDetailInformationRemainingRefillsQuantity = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationRecentFillQuantity
        
        /// <summary>
        /// Most recent fill quantity as text.
        /// </summary>
        public string DisDetailInformationRecentFillQuantity
        {
            get
            {
                return _disDetailInformationRecentFillQuantity;
            }
        }
        protected  string IpDisDetailInformationRecentFillQuantity
        {
            set
            {
                if(value == _disDetailInformationRecentFillQuantity) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationRecentFillQuantity");
                _disDetailInformationRecentFillQuantity = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationRecentFillPickupDate
        
        /// <summary>
        /// Most recent fill pickup date held as text; an equal string is a no-op, while any
        /// formatting difference counts as a change.
        /// </summary>
        public string DisDetailInformationRecentFillPickupDate
        {
            get
            {
                return _disDetailInformationRecentFillPickupDate;
            }
        }
        protected  string IpDisDetailInformationRecentFillPickupDate
        {
            set
            {
                if(value == _disDetailInformationRecentFillPickupDate) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationRecentFillPickupDate");
                _disDetailInformationRecentFillPickupDate = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationTotalRefillsGiven
        
        /// <summary>
        /// Count of refills given, stored as a string, so no overflow or range check applies.
        /// </summary>
        public string DisDetailInformationTotalRefillsGiven
        {
            get
            {
                return _disDetailInformationTotalRefillsGiven;
            }
        }
        protected  string IpDisDetailInformationTotalRefillsGiven
        {
            set
            {
                if(value == _disDetailInformationTotalRefillsGiven) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationTotalRefillsGiven");
                _disDetailInformationTotalRefillsGiven = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationQtyTotalIssued
        
        /// <summary>
        /// Total issued quantity as text. It is not computed from the first-fill and recent-fill
        /// quantities; the protected setter assigns it directly.
        /// </summary>
        public string DisDetailInformationQtyTotalIssued
        {
            get
            {
                return _disDetailInformationQtyTotalIssued;
            }
        }
        protected  string IpDisDetailInformationQtyTotalIssued
        {
            set
            {
                if(value == _disDetailInformationQtyTotalIssued) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationQtyTotalIssued");
                _disDetailInformationQtyTotalIssued = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationOwningPharmacyLocationAllowSubstitution
        
        /// <summary>
        /// Substitution value tied to the owning pharmacy location, held separately from
        /// DisDetailInformationAllowedSubstitution.
        /// </summary>
        public string DisDetailInformationOwningPharmacyLocationAllowSubstitution
        {
            get
            {
                return _disDetailInformationOwningPharmacyLocationAllowSubstitution;
            }
        }
        protected  string IpDisDetailInformationOwningPharmacyLocationAllowSubstitution
        {
            set
            {
                // String equality again: null versus "" is a change, and identical text returns
                // without opening a context.
                if(value == _disDetailInformationOwningPharmacyLocationAllowSubstitution) return;
              
                PropertyContext i_pContext;
                bool i_bCanDisposeContext = PropertyContext.GetSafeContext(this, out i_pContext, ContextViewModelEvent.All);
                i_pContext.Add("DisDetailInformationOwningPharmacyLocationAllowSubstitution");
                _disDetailInformationOwningPharmacyLocationAllowSubstitution = value;
                if (i_bCanDisposeContext) i_pContext.Dispose();
            }
        }
         #endregion

        #region DisDetailInformationDrugForm
        
        /// <summary>
        /// Read-only drug form. It has no protected write property beside it, so this class
        /// hierarchy has no Ip setter through which to assign the field or record its name in a
        /// context.
        /// </summary>
        public string DisDetailInformationDrugForm
        {
            get
            {
                return _disDetailInformationDrugForm;
            }
        }
         #endregion

    }
}
