/*
 * Keeps the administrative-service sections of the prescription detail view in step between
 * data-contract objects and flat, individually bindable view-model properties. A section property
 * that carries fields builds a new contract from the flat backing fields in its getter, and its
 * setter copies the incoming contract's fields back through the flat setters inside one
 * PropertyContext. Each flat property has a public setter that opens its own context, and a
 * protected Ip setter that reuses a context already open and disposes only one it created. Both
 * setters skip unchanged values and register the property name before storing the value. Enabled
 * and Visible flags are ANDed with their parent flag, and each parent's raise method also raises
 * its children's Enabled notifications so bound controls re-read the combined value.
 */
using System;
using Unity;
using Pharmacy.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.DataContract.Prescription;



using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.WPF;
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, INavigationService, IPrescriptionViewModel, IDashboardEventProvider
{       
        public RxAdminServPalliativeCareClientSupport DetailAdminServPalliativeCareClientSupport {
            get { return new RxAdminServPalliativeCareClientSupport(); }
            [NotifyWhenDirty]
            set
            {
                if (value == null) {
                    value = new RxAdminServPalliativeCareClientSupport();
                }
                using (new PropertyContext(this, AllEvents)) {
                }
            }
        }
        
        /// <summary>
        /// Local enabled switch for the palliative-care section, starting true. The public getter
        /// ANDs it with IsDetailEnabled, so setting it true cannot enable the section while
        /// IsDetailEnabled is false. For example, local true and IsDetailEnabled false reads false;
        /// both true reads true.
        /// </summary>
        private bool _isdetailAdminServPalliativeCareClientSupportEnabled = true;
        public bool IsDetailAdminServPalliativeCareClientSupportEnabled {
            get { return _isdetailAdminServPalliativeCareClientSupportEnabled && IsDetailEnabled; }
            set
            {
                // Compares against the stored local flag, not the combined getter, so assigning
                // the value already held raises nothing, even when the combined result would
                // differ.
                if (_isdetailAdminServPalliativeCareClientSupportEnabled == value)
                {
                    return;
                }
                _isdetailAdminServPalliativeCareClientSupportEnabled = value;
                RaiseIsDetailAdminServPalliativeCareClientSupportEnabled();
            }
        }
        
        private void RaiseIsDetailAdminServPalliativeCareClientSupportEnabled()
        {
            // The lambda lets RaisePropertyChanged take the property name from the expression, so
            // a rename of the property keeps the notification pointing at it.
            RaisePropertyChanged(() => IsDetailAdminServPalliativeCareClientSupportEnabled);
        }


        /// <summary>
        /// Visible follows the same rule as Enabled: the local flag starts true and is ANDed with
        /// IsDetailVisible. For example, local true and IsDetailVisible false reads false.
        /// </summary>
        private bool _isdetailAdminServPalliativeCareClientSupportVisible = true;
        public bool IsDetailAdminServPalliativeCareClientSupportVisible {
            get { return _isdetailAdminServPalliativeCareClientSupportVisible && IsDetailVisible; }
            set
            {
                // Same early return as the Enabled setter: only a real change of the local flag
                // raises a notification.
                if (_isdetailAdminServPalliativeCareClientSupportVisible == value)
                {
                    return;
                }
                _isdetailAdminServPalliativeCareClientSupportVisible = value;
                RaiseIsDetailAdminServPalliativeCareClientSupportVisible();
            }
        }
        private void RaiseIsDetailAdminServPalliativeCareClientSupportVisible()
        {
            RaisePropertyChanged(() => IsDetailAdminServPalliativeCareClientSupportVisible);
        }
}
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
        /// <summary>
        /// Each read builds a new contract from the flat reasons field, so the result is a
        /// snapshot. Changing the returned object does not reach the view model; assign the whole
        /// contract back to push edits in.
        /// </summary>
        public RxAdminServClientSupportAfterHospitalization DetailAdminServClientSupportAfterHospitalization {
            get {
                return new RxAdminServClientSupportAfterHospitalization {
                    CareServiceAfterHospitalizationReasons = DetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons ,
                };
            }
            [NotifyWhenDirty]
            set
            {
                // A null assignment becomes a new contract so the copy below never dereferences
                // null. The flat reasons field then takes whatever that fresh contract holds.
                if (value == null) {
                    value = new RxAdminServClientSupportAfterHospitalization();
                }
                // The changing flag is set before the context opens and cleared inside it only
                // after the copy, so it stays true while the flat reasons setter runs.
                _isDetailAdminServClientSupportAfterHospitalizationChanging = true;
                // A single context wraps the copy, so the context opened by the flat setter is
                // created while this one is still open.
                using (new PropertyContext(this, AllEvents)) {
                    // Goes through the public flat setter, so an equal string is skipped and a
                    // different one is registered under the flat property's own name.
                    DetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons = value.CareServiceAfterHospitalizationReasons;
                    _isDetailAdminServClientSupportAfterHospitalizationChanging = false;
                }
            }
        }
        


/// <summary>
/// Backing store for the hospitalization reasons text. The public setter and the Ip setter both
/// write here, and the section getter reads it when it builds its contract.
/// </summary>
private String _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons;
        public String DetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons {
            get { return _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons; }
            [NotifyWhenDirty]
            set
            {
                // String == compares contents, so assigning an equal string, or null over null,
                // returns before any context is opened or any name is registered.
                if (value == _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons) {
                    return;
                }
                // Add goes through PropertyContext.Current, so it must run inside this using
                // block, after the context for this view model has been opened.
                using (new PropertyContext(this, AllEvents)) {
                    PropertyContext.Current.Add(nameof(DetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons));
                    // The name is added before the field is written, and both happen before the
                    // context is disposed at the end of the block.
                    _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons = value;
                }
            }
        }
        /// <summary>
        /// Protected, set-only writer for the same backing field, without the [NotifyWhenDirty]
        /// attribute. Unlike the public setter it does not always open a new context; it joins one
        /// that is already open.
        /// </summary>
        protected String IpDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons
        {
            set
            {
                // Same content comparison as the public setter, so unchanged text leaves any open
                // context untouched.
                if (value == _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons) {
                    return;
                }
                // GetSafeContext puts a usable context in safeContext and returns true only when
                // it created that context for this call.
                bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext safeContext, AllEvents);
                safeContext.Add(nameof(DetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons));
                _detailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasons = value;
                // Only a context this call created is disposed here; a context opened by a caller
                // stays open for that caller to close.
                if (ownsContext)
                    safeContext.Dispose();
            }
        }


        /// <summary>
        /// Local enabled switch for the after-hospitalization section. Its combined value also
        /// gates the reasons field below, so changing it affects two bound properties.
        /// </summary>
        private bool _isdetailAdminServClientSupportAfterHospitalizationEnabled = true;
        public bool IsDetailAdminServClientSupportAfterHospitalizationEnabled {
            // Example: local true and IsDetailEnabled true gives true; switching either one to
            // false makes this false and, through the chain, also the reasons field's flag.
            get { return _isdetailAdminServClientSupportAfterHospitalizationEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServClientSupportAfterHospitalizationEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClientSupportAfterHospitalizationEnabled = value;
                RaiseIsDetailAdminServClientSupportAfterHospitalizationEnabled();
            }
        }
        
        /// <summary>
        /// Raises this flag and then the reasons field's Enabled flag. That child's getter reads
        /// IsDetailAdminServClientSupportAfterHospitalizationEnabled, so without the second call a
        /// control bound to the reasons flag would keep its old state when only the section flag
        /// changes.
        /// </summary>
        private void RaiseIsDetailAdminServClientSupportAfterHospitalizationEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClientSupportAfterHospitalizationEnabled);
            RaiseIsDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled();
        }


        /// <summary>
        /// Visible switch for the after-hospitalization section, ANDed with IsDetailVisible in the
        /// getter.
        /// </summary>
        private bool _isdetailAdminServClientSupportAfterHospitalizationVisible = true;
        public bool IsDetailAdminServClientSupportAfterHospitalizationVisible {
            get { return _isdetailAdminServClientSupportAfterHospitalizationVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServClientSupportAfterHospitalizationVisible == value)
                {
                    return;
                }
                _isdetailAdminServClientSupportAfterHospitalizationVisible = value;
                RaiseIsDetailAdminServClientSupportAfterHospitalizationVisible();
            }
        }
        
        /// <summary>
        /// Unlike the Enabled raise, this raises no dependent notification.
        /// </summary>
        private void RaiseIsDetailAdminServClientSupportAfterHospitalizationVisible()
        {
            RaisePropertyChanged(() => IsDetailAdminServClientSupportAfterHospitalizationVisible);
        }
        
        
        /// <summary>
        /// Enabled switch for the reasons field, ANDed with the section's combined flag, which
        /// itself includes IsDetailEnabled. For example, field true, section local true and
        /// IsDetailEnabled false gives false at both levels; setting this field flag true alone
        /// cannot re-enable it.
        /// </summary>
        private bool _isdetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled = true;
        public bool IsDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled {
            get { return _isdetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled && IsDetailAdminServClientSupportAfterHospitalizationEnabled; }
            set
            {
                if (_isdetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled = value;
                RaiseIsDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled();
            }
        }
        
        /// <summary>
        /// Raises only the field-level flag; the parent flags are unaffected by this change.
        /// </summary>
        private void RaiseIsDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClientSupportAfterHospitalizationCareServiceAfterHospitalizationReasonsEnabled);
        }
}
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
        public RxAdminServOnCallService DetailAdminServOnCallService {
            get { return new RxAdminServOnCallService(); }
            [NotifyWhenDirty]
            set
            {
                if (value == null) {
                    value = new RxAdminServOnCallService();
                }
                using (new PropertyContext(this, AllEvents)) {
                }
            }
        }
        
        /// <summary>
        /// Enabled switch for the on-call section, combined as local flag AND IsDetailEnabled.
        /// </summary>
        private bool _isdetailAdminServOnCallServiceEnabled = true;
        public bool IsDetailAdminServOnCallServiceEnabled {
            get { return _isdetailAdminServOnCallServiceEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServOnCallServiceEnabled == value)
                {
                    return;
                }
                _isdetailAdminServOnCallServiceEnabled = value;
                RaiseIsDetailAdminServOnCallServiceEnabled();
            }
        }
        
        /// <summary>
        /// Raises only this section's own notification.
        /// </summary>
        private void RaiseIsDetailAdminServOnCallServiceEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServOnCallServiceEnabled);
        }


        /// <summary>
        /// Visible switch for the on-call section, combined as local flag AND IsDetailVisible.
        /// </summary>
        private bool _isdetailAdminServOnCallServiceVisible = true;
        public bool IsDetailAdminServOnCallServiceVisible {
            get { return _isdetailAdminServOnCallServiceVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServOnCallServiceVisible == value)
                {
                    return;
                }
                _isdetailAdminServOnCallServiceVisible = value;
                RaiseIsDetailAdminServOnCallServiceVisible();
            }
        }
        private void RaiseIsDetailAdminServOnCallServiceVisible()
        {
            RaisePropertyChanged(() => IsDetailAdminServOnCallServiceVisible);
        }
}
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
        public RxAdminServDeprescribing DetailAdminServDeprescribing {
            get { return new RxAdminServDeprescribing(); }
            [NotifyWhenDirty]
            set
            {
                if (value == null) {
                    value = new RxAdminServDeprescribing();
                }
                _isDetailAdminServDeprescribingChanging = true;
                using (new PropertyContext(this, AllEvents)) {
                    _isDetailAdminServDeprescribingChanging = false;
                }
            }
        }
        
        /// <summary>
        /// Enabled switch for the deprescribing section, combined as local flag AND
        /// IsDetailEnabled.
        /// </summary>
        private bool _isdetailAdminServDeprescribingEnabled = true;
        public bool IsDetailAdminServDeprescribingEnabled {
            get { return _isdetailAdminServDeprescribingEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServDeprescribingEnabled == value)
                {
                    return;
                }
                _isdetailAdminServDeprescribingEnabled = value;
                RaiseIsDetailAdminServDeprescribingEnabled();
            }
        }
        
        /// <summary>
        /// Besides its own notification this raises the Enabled notifications of the deprescribing
        /// service list and service child properties, so controls bound to them re-read after the
        /// section switch changes.
        /// </summary>
        private void RaiseIsDetailAdminServDeprescribingEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServDeprescribingEnabled);
            RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceListEnabled();
            RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceEnabled();
        }


        /// <summary>
        /// Visible switch for the deprescribing section, combined as local flag AND
        /// IsDetailVisible.
        /// </summary>
        private bool _isdetailAdminServDeprescribingVisible = true;
        public bool IsDetailAdminServDeprescribingVisible {
            get { return _isdetailAdminServDeprescribingVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServDeprescribingVisible == value)
                {
                    return;
                }
                _isdetailAdminServDeprescribingVisible = value;
                RaiseIsDetailAdminServDeprescribingVisible();
            }
        }
        private void RaiseIsDetailAdminServDeprescribingVisible()
        {
            RaisePropertyChanged(() => IsDetailAdminServDeprescribingVisible);
        }
}
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
/// <summary>
/// Base property for <see cref="DetailAdminServDrugTeaching"/>
/// </summary>
public RxAdminServDrugTeaching DetailAdminServDrugTeaching {
    // Each read returns a new contract holding the current prescription-service unique id, a
    // snapshot that does not track later changes in either direction.
    get { 
         return new RxAdminServDrugTeaching(){ 
            DrugTeachingPrescriptionServiceUniqueId = DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId,
         };
    }
    [NotifyWhenDirty]
    set {
        // A null assignment becomes a new contract so the copy below never dereferences null; the
        // id then takes whatever the fresh contract holds.
        if (value == null) {
            value = new RxAdminServDrugTeaching();
        }
        // Set before the context opens and cleared inside it after the copy, so the flag is true
        // while the id is being written.
        _isDetailAdminServDrugTeachingChanging = true;
        using (new PropertyContext(this, AllEvents)) {
            // Copies the id through the flat property while the context opened here is still open.
            DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId = value.DrugTeachingPrescriptionServiceUniqueId;
            _isDetailAdminServDrugTeachingChanging = false;
        }
    }
}

    }
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
/// <summary>
/// Base property for <see cref="DetailAdminServEmergencyDrugAdministration"/>
/// </summary>
public RxAdminServEmergencyDrugAdministration DetailAdminServEmergencyDrugAdministration {
    // Each read returns a new contract carrying the current emergency-drug product-pack id;
    // changing the returned object does not change the view model.
    get { 
         return new RxAdminServEmergencyDrugAdministration(){ 
            EmergencyDrugProductPackUniqueId = DetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId,
         };
    }
    [NotifyWhenDirty]
    set {
        // Null is swapped for a new contract so the id copy below always has an object to read
        // from.
        if (value == null) {
            value = new RxAdminServEmergencyDrugAdministration();
        }
        // The changing flag brackets the copy: true before the context opens and false only after
        // the id has been assigned.
        _isDetailAdminServEmergencyDrugAdministrationChanging = true;
        using (new PropertyContext(this, AllEvents)) {
            // Uses the public flat setter, so an unchanged id is skipped and a changed one is
            // registered in the context opened here.
            DetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId = value.EmergencyDrugProductPackUniqueId;
            _isDetailAdminServEmergencyDrugAdministrationChanging = false;
        }
    }
}

/// <summary>
/// Backing field for the emergency-drug product-pack id. Null is a valid stored value, and both
/// setters below write here.
/// </summary>
private System.Nullable<System.Guid> _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId;
        public System.Nullable<System.Guid> DetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId {
            get { return _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId; }
            [NotifyWhenDirty]
            set
            {
                // Nullable Guid == is true when both are null or both hold the same Guid. Null
                // over null, or the same id twice, returns early, while null to an id or one id to
                // another proceeds.
                if (value == _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId) {
                    return;
                }
                using (new PropertyContext(this, AllEvents)) {
                    // Registers the property name with the current context before the value is
                    // stored, both inside the using block.
                    PropertyContext.Current.Add(nameof(DetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId));
                    _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId = value;
                }
            }
        }
        /// <summary>
        /// Protected, set-only writer for the same field, without the [NotifyWhenDirty] attribute.
        /// It joins an open context rather than always opening its own.
        /// </summary>
        protected System.Nullable<System.Guid> IpDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId
        {
            set
            {
                if (value == _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId) {
                    return;
                }
                // True only when GetSafeContext created the context for this call; that decides
                // the dispose below.
                bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext safeContext, AllEvents);
                safeContext.Add(nameof(DetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId));
                _detailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueId = value;
                // A context supplied by a caller is left open, so only a self-created one is
                // disposed.
                if (ownsContext)
                    safeContext.Dispose();
            }
        }



/// <summary>
/// Enabled switch for the emergency-drug section, combined as local flag AND IsDetailEnabled. Its
/// combined value also feeds the pack-id field's flag.
/// </summary>
private bool _isdetailAdminServEmergencyDrugAdministrationEnabled = true;
        public bool IsDetailAdminServEmergencyDrugAdministrationEnabled {
            get { return _isdetailAdminServEmergencyDrugAdministrationEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServEmergencyDrugAdministrationEnabled == value)
                {
                    return;
                }
                _isdetailAdminServEmergencyDrugAdministrationEnabled = value;
                RaiseIsDetailAdminServEmergencyDrugAdministrationEnabled();
            }
        }
        
        /// <summary>
        /// Also raises the pack-id field's Enabled notification, because that getter reads this
        /// section flag and would otherwise show a stale value to its bindings.
        /// </summary>
        private void RaiseIsDetailAdminServEmergencyDrugAdministrationEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServEmergencyDrugAdministrationEnabled);
            RaiseIsDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled();
        }


/// <summary>
/// Visible switch for the emergency-drug section, combined as local flag AND IsDetailVisible.
/// </summary>
private bool _isdetailAdminServEmergencyDrugAdministrationVisible = true;
        public bool IsDetailAdminServEmergencyDrugAdministrationVisible {
            get { return _isdetailAdminServEmergencyDrugAdministrationVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServEmergencyDrugAdministrationVisible == value)
                {
                    return;
                }
                _isdetailAdminServEmergencyDrugAdministrationVisible = value;
                RaiseIsDetailAdminServEmergencyDrugAdministrationVisible();
            }
        }
        private void RaiseIsDetailAdminServEmergencyDrugAdministrationVisible()
        {
            RaisePropertyChanged(() => IsDetailAdminServEmergencyDrugAdministrationVisible);
        }
        
        
/// <summary>
/// Pack-id field flag, ANDed with the section's combined flag. For example, field true, section
/// local false gives false; the field becomes enabled only when field, section and IsDetailEnabled
/// are all true.
/// </summary>
private bool _isdetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled = true;
        public bool IsDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled {
            get { return _isdetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled && IsDetailAdminServEmergencyDrugAdministrationEnabled; }
            set
            {
                if (_isdetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled == value)
                {
                    return;
                }
                _isdetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled = value;
                RaiseIsDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled();
            }
        }
        
        private void RaiseIsDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServEmergencyDrugAdministrationEmergencyDrugProductPackUniqueIdEnabled);
        }
}
    public partial class PrescriptionViewModel : CompositeViewModel,IPrescriptionViewModel
{       
/// <summary>
/// Claim-only section values are held here only as flat properties, each with a public setter and a
/// protected Ip setter. This one stores the sub-type unique id, with null allowed.
/// </summary>
private System.Nullable<System.Guid> _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId;
        public System.Nullable<System.Guid> DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId {
            get { return _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId; }
            [NotifyWhenDirty]
            set
            {
                // Value comparison on the nullable Guid: the same id, or null over null, returns
                // without opening a context.
                if (value == _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId) {
                    return;
                }
                using (new PropertyContext(this, AllEvents)) {
                    PropertyContext.Current.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId));
                    _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId = value;
                }
            }
        }
        /// <summary>
        /// Ip writer for the sub-type id: it joins an open context and disposes only one it created
        /// itself.
        /// </summary>
        protected System.Nullable<System.Guid> IpDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId
        {
            set
            {
                if (value == _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId) {
                    return;
                }
                bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext safeContext, AllEvents);
                safeContext.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId));
                _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId = value;
                if (ownsContext)
                    safeContext.Dispose();
            }
        }


/// <summary>
/// Holds the sub-type contract object itself, next to its id field above. The setters change this
/// object reference only and do not touch the id field.
/// </summary>
private ClinicalServiceSubTypeDataContract _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType;
        public ClinicalServiceSubTypeDataContract DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType {
            get { return _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType; }
            [NotifyWhenDirty]
            set
            {
                // ReferenceEquals compares identity, so a different instance with identical
                // contents still counts as a change and is registered. Only the very same object,
                // or null over null, returns early.
                if (ReferenceEquals(value, _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType)) {
                    return;
                }
                using (new PropertyContext(this, AllEvents)) {
                    PropertyContext.Current.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType));
                    _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType = value;
                }
            }
        }
        /// <summary>
        /// Ip writer for the sub-type object. It uses the same identity check and disposes only a
        /// context it created.
        /// </summary>
        protected ClinicalServiceSubTypeDataContract IpDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType
        {
            set
            {
                if (ReferenceEquals(value, _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType)) {
                    return;
                }
                bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext safeContext, AllEvents);
                safeContext.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType));
                _detailAdminServClinicalServiceClaimOnlyClinicalServiceSubType = value;
                if (ownsContext)
                    safeContext.Dispose();
            }
        }


/// <summary>
/// Nullable Guid for the reference product pack of the claim-only section, with the same early
/// return on equal values as the other id fields.
/// </summary>
private System.Nullable<System.Guid> _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId;
        public System.Nullable<System.Guid> DetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId {
            get { return _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId) {
                    return;
                }
                using (new PropertyContext(this, AllEvents)) {
                    PropertyContext.Current.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId));
                    _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId = value;
                }
            }
        }
        /// <summary>
        /// Ip writer for the reference pack id. A caller's open context is reused and left open.
        /// </summary>
        protected System.Nullable<System.Guid> IpDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId
        {
            set
            {
                if (value == _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId) {
                    return;
                }
                bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext safeContext, AllEvents);
                safeContext.Add(nameof(DetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId));
                _detailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId = value;
                if (ownsContext)
                    safeContext.Dispose();
            }
        }


/// <summary>
/// Enabled switch for the claim-only section, combined as local flag AND IsDetailEnabled. All three
/// claim-only field flags below read its combined value.
/// </summary>
private bool _isdetailAdminServClinicalServiceClaimOnlyEnabled = true;
        public bool IsDetailAdminServClinicalServiceClaimOnlyEnabled {
            get { return _isdetailAdminServClinicalServiceClaimOnlyEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServClinicalServiceClaimOnlyEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClinicalServiceClaimOnlyEnabled = value;
                RaiseIsDetailAdminServClinicalServiceClaimOnlyEnabled();
            }
        }
        
        /// <summary>
        /// Raises the section flag and then each of the three child Enabled flags. Every child
        /// getter reads the section flag, so leaving one out would leave that child's bound control
        /// with a stale enabled state.
        /// </summary>
        private void RaiseIsDetailAdminServClinicalServiceClaimOnlyEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClinicalServiceClaimOnlyEnabled);
            RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled();
            RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled();
            RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled();
        }


/// <summary>
/// Sub-type id field flag, ANDed with the claim-only section flag. For example, field true and
/// section false reads false.
/// </summary>
private bool _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled = true;
        public bool IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled {
            get { return _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled && IsDetailAdminServClinicalServiceClaimOnlyEnabled; }
            set
            {
                if (_isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled = value;
                RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled();
            }
        }
        
        private void RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueIdEnabled);
        }


/// <summary>
/// Sub-type object field flag. It is gated by the section flag separately from the id field's flag,
/// so the two can differ.
/// </summary>
private bool _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled = true;
        public bool IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled {
            get { return _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled && IsDetailAdminServClinicalServiceClaimOnlyEnabled; }
            set
            {
                if (_isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled = value;
                RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled();
            }
        }
        
        private void RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeEnabled);
        }


/// <summary>
/// Reference pack id field flag, ANDed with the claim-only section flag. It becomes true only when
/// this flag, the section flag and IsDetailEnabled are all true.
/// </summary>
private bool _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled = true;
        public bool IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled {
            get { return _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled && IsDetailAdminServClinicalServiceClaimOnlyEnabled; }
            set
            {
                if (_isdetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled == value)
                {
                    return;
                }
                _isdetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled = value;
                RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled();
            }
        }
        
        private void RaiseIsDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled()
        {
            RaisePropertyChanged(() => IsDetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueIdEnabled);
        }
}
}
