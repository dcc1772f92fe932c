/*
 * Holds part of the prescription view model's binding surface: the other-detail identifier,
 * pharmacist and adjudication-date fields, the composite Detail object, and three of its
 * administrative-service groups, each with enabled and visible flags. Every enabled or visible
 * getter here combines a local flag with its parent's computed value. This forms a chain from
 * IsPrescriptionDataContextEnabled/Visible through IsDetailEnabled down to leaf fields, and each
 * parent's raise method also raises its children's notifications. Value setters skip equal values
 * and otherwise register the property name with a PropertyContext around the field write.
 * Composite properties are rebuilt from their flat parts on every read and split back into those
 * parts on write.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The View Model that represents the the prescription module.
    /// </summary>
    public partial class PrescriptionViewModel : CompositeViewModel, IPrescriptionViewModel
    {
#region PrescriptionViewModel Members
#region OtherDetailCreationIdentifier Members
        /// <summary>
        /// Gets or sets if the OtherDetailCreationIdentifier property is enabled.
        /// </summary>
        public bool IsOtherDetailCreationIdentifierEnabled
        {
            // The getter reports enabled only when both the local flag and IsOtherDetailEnabled
            // are true, so setting the flag to true has no visible effect while the other-detail
            // group itself is disabled.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isotherDetailCreationIdentifierEnabled && IsOtherDetailEnabled; }
            set 
            {
                // Only the local flag is compared, not the combined getter value, so a change of
                // IsOtherDetailEnabled never passes through this setter and must be announced by
                // whatever raises that parent property.
                if (this._isotherDetailCreationIdentifierEnabled == value)
                    return;
                _isotherDetailCreationIdentifierEnabled = value;
                // Raised whenever the local flag changes, even when the combined value stays false
                // because the parent is disabled.
                RaiseIsOtherDetailCreationIdentifierEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsOtherDetailCreationIdentifierEnabled()
        {
            // The string must match the property name exactly, or bindings on
            // IsOtherDetailCreationIdentifierEnabled will not refresh.
            RaisePropertyChanged("IsOtherDetailCreationIdentifierEnabled");
        }

        /// <summary>
        /// Gets or sets the value of the OtherDetailCreationIdentifier property.
        /// </summary>
        public Guid OtherDetailCreationIdentifier
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                return _otherDetailCreationIdentifier;
            }
            // The public setter carries NotifyWhenDirty; the protected Ip setter for the same
            // field does not.
            [NotifyWhenDirty]
            set
            {
                // Guid uses value equality, so assigning an identical Guid returns early without
                // opening a context or recording a change.
                if (value == this._otherDetailCreationIdentifier)
                    return;
                // A new context is opened for each real change with all view-model events, and it
                // is disposed when the using block ends.
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    // The name is registered before the field is written, and both happen inside
                    // the context's scope; whatever the context does with registered names at
                    // disposal therefore sees the new value.
                    PropertyContext.Current.Add("OtherDetailCreationIdentifier");
                    this._otherDetailCreationIdentifier = value;
                }
            }
        }

        /// <summary>
        /// Write-only protected variant of OtherDetailCreationIdentifier that writes the same
        /// backing field but can join a context already open for this view model instead of always
        /// creating its own.
        /// </summary>
        protected Guid IpOtherDetailCreationIdentifier
        {
            set
            {
                // Same early exit as the public setter: an equal Guid leaves the field and any
                // open context untouched.
                var isUnchanged = value == this._otherDetailCreationIdentifier;
                if (isUnchanged)
                    return;
                PropertyContext pc;
                // GetSafeContext hands back a usable context through pc and returns true only when
                // it created that context itself, which decides who must dispose it.
                var ownsContext =
                    PropertyContext.GetSafeContext(this, out pc, ContextViewModelEvent.AllEvents);

                pc.Add("OtherDetailCreationIdentifier");
                this._otherDetailCreationIdentifier = value;
                // A context this setter did not create is left open so its creator can dispose it;
                // disposing it here would close the caller's scope early.
                if (ownsContext)
                {
                    pc.Dispose();
                }
            }
        }
#endregion
#region OtherDetailPharmacistUniqueId Members
        /// <summary>
        /// Gets or sets if the OtherDetailPharmacistUniqueId property is enabled.
        /// </summary>
        public bool IsOtherDetailPharmacistUniqueIdEnabled
        {
            // Same two-level rule as the other other-detail flags: true only when the local flag
            // and IsOtherDetailEnabled are both true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isotherDetailPharmacistUniqueIdEnabled && IsOtherDetailEnabled; }
            set 
            {
                // Repeating the current flag value is ignored and raises nothing.
                if (this._isotherDetailPharmacistUniqueIdEnabled == value)
                    return;
                _isotherDetailPharmacistUniqueIdEnabled = value;
                RaiseIsOtherDetailPharmacistUniqueIdEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsOtherDetailPharmacistUniqueIdEnabled()
        {
            RaisePropertyChanged("IsOtherDetailPharmacistUniqueIdEnabled");
        }

        /// <summary>
        /// Gets or sets the value of the OtherDetailPharmacistUniqueId property.
        /// </summary>
        public Guid OtherDetailPharmacistUniqueId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                return _otherDetailPharmacistUniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                // Value comparison on Guid; an unchanged identifier returns before any context is
                // created.
                if (value == this._otherDetailPharmacistUniqueId)
                    return;
                // Change is wrapped in its own context, just as OtherDetailCreationIdentifier is.
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    PropertyContext.Current.Add("OtherDetailPharmacistUniqueId");
                    this._otherDetailPharmacistUniqueId = value;
                }
            }
        }

        /// <summary>
        /// Protected write path for the pharmacist identifier that shares the backing field with
        /// the public property and follows the same context-ownership rule.
        /// </summary>
        protected Guid IpOtherDetailPharmacistUniqueId
        {
            set
            {
                var isUnchanged = value == this._otherDetailPharmacistUniqueId;
                if (isUnchanged)
                    return;
                PropertyContext pc;
                var ownsContext =
                    PropertyContext.GetSafeContext(this, out pc, ContextViewModelEvent.AllEvents);

                pc.Add("OtherDetailPharmacistUniqueId");
                this._otherDetailPharmacistUniqueId = value;
                // Disposes only a context created by GetSafeContext in this call.
                if (ownsContext)
                {
                    pc.Dispose();
                }
            }
        }
#endregion
#region OtherDetailAdjudicationDate Members
        /// <summary>
        /// Gets or sets if the OtherDetailAdjudicationDate property is enabled.
        /// </summary>
        public bool IsOtherDetailAdjudicationDateEnabled
        {
            // Enabled only when both the local adjudication-date flag and IsOtherDetailEnabled are
            // true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isotherDetailAdjudicationDateEnabled && IsOtherDetailEnabled; }
            set 
            {
                if (this._isotherDetailAdjudicationDateEnabled == value)
                    return;
                _isotherDetailAdjudicationDateEnabled = value;
                RaiseIsOtherDetailAdjudicationDateEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsOtherDetailAdjudicationDateEnabled()
        {
            RaisePropertyChanged("IsOtherDetailAdjudicationDateEnabled");
        }

        /// <summary>
        /// Gets or sets the value of the OtherDetailAdjudicationDate property.
        /// </summary>
        [DataContractAssociation(typeof(RxOtherDetails), "AdjudicationDate")]
        public DateTime? OtherDetailAdjudicationDate
        {
            // Unlike the two Guid properties above, this one is tied to
            // RxOtherDetails.AdjudicationDate through its DataContractAssociation attribute.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                return _otherDetailAdjudicationDate;
            }
            [NotifyWhenDirty]
            set
            {
                // Lifted nullable comparison: null equals null, null never equals a date, and two
                // dates compare by value, so clearing an already empty date is a no-op.
                if (value == this._otherDetailAdjudicationDate)
                    return;
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    PropertyContext.Current.Add("OtherDetailAdjudicationDate");
                    this._otherDetailAdjudicationDate = value;
                }
            }
        }

        /// <summary>
        /// Protected counterpart of OtherDetailAdjudicationDate with the same nullable comparison
        /// and the join-or-create context handling.
        /// </summary>
        protected DateTime? IpOtherDetailAdjudicationDate
        {
            set
            {
                var isUnchanged = value == this._otherDetailAdjudicationDate;
                if (isUnchanged)
                    return;
                PropertyContext pc;
                var ownsContext =
                    PropertyContext.GetSafeContext(this, out pc, ContextViewModelEvent.AllEvents);

                pc.Add("OtherDetailAdjudicationDate");
                this._otherDetailAdjudicationDate = value;
                // The context is closed here only when this call opened it.
                if (ownsContext)
                {
                    pc.Dispose();
                }
            }
        }
#endregion
#region OtherDetailProfessionalServiceId Members
        /// <summary>
        /// Gets or sets if the OtherDetailProfessionalServiceId property is enabled.
        /// </summary>
        public bool IsOtherDetailProfessionalServiceIdEnabled
        {
            // Only the enabled flag for the professional-service identifier is held in this
            // region; it follows the same rule of local flag AND IsOtherDetailEnabled.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isotherDetailProfessionalServiceIdEnabled && IsOtherDetailEnabled; }
            set 
            {
                if (this._isotherDetailProfessionalServiceIdEnabled == value)
                    return;
                _isotherDetailProfessionalServiceIdEnabled = value;
                RaiseIsOtherDetailProfessionalServiceIdEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsOtherDetailProfessionalServiceIdEnabled()
        {
            RaisePropertyChanged("IsOtherDetailProfessionalServiceIdEnabled");
        }

#endregion
#region Detail Members

        /// <summary>
        /// Gets or sets the value of the Detail property.
        /// </summary>
        public RxDetailDataContext Detail
        {
            // Each read builds a new RxDetailDataContext from the 23 flat Detail properties, so
            // changing the returned object does not change the view model; it must be assigned
            // back through the setter.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                return new RxDetailDataContext()
                {
                    Identification = DetailIdentification,
                    Product = DetailProduct,
                    Quantities = DetailQuantities,
                    Dosage = DetailDosage,
                    Prescriber = DetailPrescriber,
                    Pricing = DetailPricing,
                    AdminServVaccine = DetailAdminServVaccine,
                    AdminServDetail = DetailAdminServDetail,
                    AdminServPharmacoProfile = DetailAdminServPharmacoProfile,
                    AdminServEmergencyTransport = DetailAdminServEmergencyTransport,
                    AdminServPharmaceuticalAssessmentOTC = DetailAdminServPharmaceuticalAssessmentOTC,
                    AdminServPackagingFee = DetailAdminServPackagingFee,
                    OriginalRx = DetailOriginalRx,
                    AdminServTraining = DetailAdminServTraining,
                    AdminServDrugTeaching = DetailAdminServDrugTeaching,
                    AdminServDeprescribing = DetailAdminServDeprescribing,
                    AdminServPalliativeCareClientSupport = DetailAdminServPalliativeCareClientSupport,
                    AdminServClientSupportAfterHospitalization = DetailAdminServClientSupportAfterHospitalization,
                    AdminServEmergencyDrugAdministration = DetailAdminServEmergencyDrugAdministration,
                    AdminServOnCallService = DetailAdminServOnCallService,
                    AdminServClinicalServiceClaimOnly = DetailAdminServClinicalServiceClaimOnly,
                    AdminServWaiverFeeForLateRegistration = DetailAdminServWaiverFeeForLateRegistration,
                    AdminServPatientSupportProgram = DetailAdminServPatientSupportProgram
                };
            }
            [NotifyWhenDirty]
            set
            {
                // A null assignment is replaced with an empty RxDetailDataContext, so every Detail
                // part is then set from that empty object's values rather than being left as it
                // was.
                if (value == null)
                    value = new RxDetailDataContext();
                // The changing flag is raised before any part is written, so code reached from the
                // part setters can tell that a whole-Detail assignment is in progress.
                _isDetailChanging = true;
                // One outer context spans all 23 part assignments; each part setter that opens or
                // joins a context does so while this one is still open.
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    // Parts are assigned in the same order as the getter reads them; each goes
                    // through its own public setter, so equal parts are skipped individually.
                    DetailIdentification = value.Identification;
                    DetailProduct = value.Product;
                    DetailQuantities = value.Quantities;
                    DetailDosage = value.Dosage;
                    DetailPrescriber = value.Prescriber;
                    DetailPricing = value.Pricing;
                    DetailAdminServVaccine = value.AdminServVaccine;
                    DetailAdminServDetail = value.AdminServDetail;
                    DetailAdminServPharmacoProfile = value.AdminServPharmacoProfile;
                    DetailAdminServEmergencyTransport = value.AdminServEmergencyTransport;
                    DetailAdminServPharmaceuticalAssessmentOTC = value.AdminServPharmaceuticalAssessmentOTC;
                    DetailAdminServPackagingFee = value.AdminServPackagingFee;
                    DetailOriginalRx = value.OriginalRx;
                    DetailAdminServTraining = value.AdminServTraining;
                    DetailAdminServDrugTeaching = value.AdminServDrugTeaching;
                    DetailAdminServDeprescribing = value.AdminServDeprescribing;
                    DetailAdminServPalliativeCareClientSupport = value.AdminServPalliativeCareClientSupport;
                    DetailAdminServClientSupportAfterHospitalization = value.AdminServClientSupportAfterHospitalization;
                    DetailAdminServEmergencyDrugAdministration = value.AdminServEmergencyDrugAdministration;
                    DetailAdminServOnCallService = value.AdminServOnCallService;
                    DetailAdminServClinicalServiceClaimOnly = value.AdminServClinicalServiceClaimOnly;
                    DetailAdminServWaiverFeeForLateRegistration = value.AdminServWaiverFeeForLateRegistration;
                    DetailAdminServPatientSupportProgram = value.AdminServPatientSupportProgram;
                    // The flag is cleared inside the using block, so it is already false when the
                    // outer context is disposed at the closing brace.
                    _isDetailChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the Detail is enabled.
        /// </summary>
        public bool IsDetailEnabled
        {
            // Enabled needs both the local flag and IsPrescriptionDataContextEnabled; for example,
            // with _isdetailEnabled true but the prescription context disabled, this returns
            // false, and so does every child such as
            // IsDetailAdminServPatientSupportProgramEnabled.
            get => _isdetailEnabled && IsPrescriptionDataContextEnabled;
            set
            {
                // Only a change of the local flag reaches the cascade below; a change of the
                // prescription-context flag has to be announced from that parent's own raise
                // method.
                if (_isdetailEnabled == value)
                    return;
                _isdetailEnabled = value;
                RaiseIsDetailEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailEnabled()
        {
            // IsDetailEnabled is raised first, then each of the 23 parts' enabled notifications,
            // because every child getter includes IsDetailEnabled and its combined value may have
            // changed with it.
            RaisePropertyChanged("IsDetailEnabled");
            RaiseIsDetailIdentificationEnabled();
            RaiseIsDetailProductEnabled();
            RaiseIsDetailQuantitiesEnabled();
            RaiseIsDetailDosageEnabled();
            RaiseIsDetailPrescriberEnabled();
            RaiseIsDetailPricingEnabled();
            RaiseIsDetailAdminServVaccineEnabled();
            RaiseIsDetailAdminServDetailEnabled();
            RaiseIsDetailAdminServPharmacoProfileEnabled();
            RaiseIsDetailAdminServEmergencyTransportEnabled();
            RaiseIsDetailAdminServPharmaceuticalAssessmentOTCEnabled();
            RaiseIsDetailAdminServPackagingFeeEnabled();
            RaiseIsDetailOriginalRxEnabled();
            RaiseIsDetailAdminServTrainingEnabled();
            RaiseIsDetailAdminServDrugTeachingEnabled();
            RaiseIsDetailAdminServDeprescribingEnabled();
            RaiseIsDetailAdminServPalliativeCareClientSupportEnabled();
            RaiseIsDetailAdminServClientSupportAfterHospitalizationEnabled();
            RaiseIsDetailAdminServEmergencyDrugAdministrationEnabled();
            RaiseIsDetailAdminServOnCallServiceEnabled();
            RaiseIsDetailAdminServClinicalServiceClaimOnlyEnabled();
            RaiseIsDetailAdminServWaiverFeeForLateRegistrationEnabled();
            RaiseIsDetailAdminServPatientSupportProgramEnabled();
        }

        /// <summary>
        /// Gets or sets if the Detail is visible.
        /// </summary>
        public bool IsDetailVisible
        {
            // Visibility follows the same two-level rule as enabling: the local flag AND
            // IsPrescriptionDataContextVisible.
            get => _isdetailVisible && IsPrescriptionDataContextVisible;
            set
            {
                if (_isdetailVisible == value)
                    return;
                _isdetailVisible = value;
                RaiseIsDetailVisible();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailVisible()
        {
            // Raises IsDetailVisible and then each part's visible notification, mirroring the
            // enabled cascade above, since each child visible getter reads IsDetailVisible.
            RaisePropertyChanged("IsDetailVisible");
            RaiseIsDetailIdentificationVisible();
            RaiseIsDetailProductVisible();
            RaiseIsDetailQuantitiesVisible();
            RaiseIsDetailDosageVisible();
            RaiseIsDetailPrescriberVisible();
            RaiseIsDetailPricingVisible();
            RaiseIsDetailAdminServVaccineVisible();
            RaiseIsDetailAdminServDetailVisible();
            RaiseIsDetailAdminServPharmacoProfileVisible();
            RaiseIsDetailAdminServEmergencyTransportVisible();
            RaiseIsDetailAdminServPharmaceuticalAssessmentOTCVisible();
            RaiseIsDetailAdminServPackagingFeeVisible();
            RaiseIsDetailOriginalRxVisible();
            RaiseIsDetailAdminServTrainingVisible();
            RaiseIsDetailAdminServDrugTeachingVisible();
            RaiseIsDetailAdminServDeprescribingVisible();
            RaiseIsDetailAdminServPalliativeCareClientSupportVisible();
            RaiseIsDetailAdminServClientSupportAfterHospitalizationVisible();
            RaiseIsDetailAdminServEmergencyDrugAdministrationVisible();
            RaiseIsDetailAdminServOnCallServiceVisible();
            RaiseIsDetailAdminServClinicalServiceClaimOnlyVisible();
            RaiseIsDetailAdminServWaiverFeeForLateRegistrationVisible();
            RaiseIsDetailAdminServPatientSupportProgramVisible();
        }
#endregion
#region DetailAdminServWaiverFeeForLateRegistration Members
        /// <summary>
        /// Gets or sets if the DetailAdminServWaiverFeeForLateRegistration property is enabled.
        /// </summary>
        public bool IsDetailAdminServWaiverFeeForLateRegistrationEnabled
        {
            // True only when the local flag and IsDetailEnabled are both true, which in turn needs
            // the prescription context enabled.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServWaiverFeeForLateRegistrationEnabled && IsDetailEnabled; }
            set 
            {
                if (this._isdetailAdminServWaiverFeeForLateRegistrationEnabled == value)
                    return;
                _isdetailAdminServWaiverFeeForLateRegistrationEnabled = value;
                // Raising through the method rather than RaisePropertyChanged directly also
                // refreshes the nested unique-id flag.
                RaiseIsDetailAdminServWaiverFeeForLateRegistrationEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailAdminServWaiverFeeForLateRegistrationEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServWaiverFeeForLateRegistrationEnabled");
            // The nested unique-id flag depends on this one, so its notification is raised here as
            // well.
            RaiseIsDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled();
        }
#endregion
#region DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId Members
        /// <summary>
        /// Gets or sets if the DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId property is enabled.
        /// </summary>
        public bool IsDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled
        {
            // Third level of the chain: local flag, then the waiver-fee group, then
            // IsDetailEnabled, which also needs IsPrescriptionDataContextEnabled; any false link
            // makes this false.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled && IsDetailAdminServWaiverFeeForLateRegistrationEnabled; }
            set 
            {
                if (this._isdetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled == value)
                    return;
                _isdetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled = value;
                // Has no children of its own, so only its own name is raised.
                RaiseIsDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled");
        }

        /// <summary>
        /// Gets or sets the value of the DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId property.
        /// </summary>
        public List<Guid> DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                // Returns the stored list itself, not a copy, so in-place edits by callers change
                // the view model's list without passing through the setter.
                return _detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                // List does not overload ==, so this compares references: assigning the same list
                // object returns early, while a different list with identical contents counts as a
                // change.
                if (value == _detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId)
                    return;
                // A real change is wrapped in a new context, as for the scalar properties.
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    PropertyContext.Current.Add("DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId");
                    _detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId = value;
                }
            }
        }

        protected List<Guid> IpDetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId
        {
            set
            {
                // The object casts make the reference comparison explicit, matching what the
                // public setter's == does for List.
                var isUnchanged = (object)value == (object)this._detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId;
                if (isUnchanged)
                    return;
                PropertyContext pc;
                var ownsContext =
                    PropertyContext.GetSafeContext(this, out pc, ContextViewModelEvent.AllEvents);

                pc.Add("DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId");
                this._detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId = value;
                // Disposes the context only when GetSafeContext created it for this call.
                if (ownsContext)
                {
                    pc.Dispose();
                }
            }
        }
#endregion
#region DetailAdminServWaiverFeeForLateRegistrationVisible Members
        /// <summary>
        /// Gets or sets if the DetailAdminServWaiverFeeForLateRegistration property is visible.
        /// </summary>
        public bool IsDetailAdminServWaiverFeeForLateRegistrationVisible
        {
            // Visible only when both the local flag and IsDetailVisible are true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServWaiverFeeForLateRegistrationVisible && IsDetailVisible; }
            set 
            {
                if (this._isdetailAdminServWaiverFeeForLateRegistrationVisible == value)
                    return;
                _isdetailAdminServWaiverFeeForLateRegistrationVisible = value;
                // The waiver-fee visible notification has no children in this region to raise.
                RaiseIsDetailAdminServWaiverFeeForLateRegistrationVisible();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailAdminServWaiverFeeForLateRegistrationVisible()
        {
            RaisePropertyChanged("IsDetailAdminServWaiverFeeForLateRegistrationVisible");
        }
#endregion
#region DetailAdminServWaiverFeeForLateRegistration Members

        /// <summary>
        /// Gets or sets the value of the DetailAdminServWaiverFeeForLateRegistration property.
        /// </summary>
        public RxAdminServWaiverFeeForLateRegistration DetailAdminServWaiverFeeForLateRegistration
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                // Builds a new RxAdminServWaiverFeeForLateRegistration on each read, wrapping the
                // current list reference in it.
                return new RxAdminServWaiverFeeForLateRegistration()
                {
                    WaiverFeeForLateRegistrationPrescriptionServiceUniqueId = DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                // Null becomes an empty instance, so the unique-id list is set from that empty
                // object instead of keeping the previous list.
                if (value == null)
                    value = new RxAdminServWaiverFeeForLateRegistration();
                // Marks a whole-group assignment for code reached through the nested setter, and
                // is reset before the context closes.
                _isDetailAdminServWaiverFeeForLateRegistrationChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    // Goes through the public list setter, so the reference-equality check there
                    // decides whether anything is recorded.
                    DetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId = value.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId;
                    _isDetailAdminServWaiverFeeForLateRegistrationChanging = false;
                }
            }
        }
#endregion
#region DetailAdminServPatientSupportProgram Members
        /// <summary>
        /// Gets or sets if the DetailAdminServPatientSupportProgram property is enabled.
        /// </summary>
        public bool IsDetailAdminServPatientSupportProgramEnabled
        {
            // Enabled only when the local flag and IsDetailEnabled are both true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServPatientSupportProgramEnabled && IsDetailEnabled; }
            set 
            {
                if (this._isdetailAdminServPatientSupportProgramEnabled == value)
                    return;
                _isdetailAdminServPatientSupportProgramEnabled = value;
                RaiseIsDetailAdminServPatientSupportProgramEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailAdminServPatientSupportProgramEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPatientSupportProgramEnabled");
            // Three child flags depend on this one, so each of their notifications is raised after
            // its own.
            RaiseIsDetailAdminServPatientSupportProgramSupportProgramListEnabled();
            RaiseIsDetailAdminServPatientSupportProgramSupportProgramEnabled();
            RaiseIsDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled();
        }
#endregion
#region DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId Members
        /// <summary>
        /// Gets or sets if the DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId property is enabled.
        /// </summary>
        public bool IsDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled
        {
            // Third level of the chain: this flag, the patient-support-program group,
            // IsDetailEnabled and the prescription context must all be enabled.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled && IsDetailAdminServPatientSupportProgramEnabled; }
            set 
            {
                if (this._isdetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled == value)
                    return;
                _isdetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled = value;
                // Only this leaf's own notification is raised; it has no children.
                RaiseIsDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
        private void RaiseIsDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled");
        }

        /// <summary>
        /// Gets or sets the value of the DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId property.
        /// </summary>
        public Guid? DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                return _detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                // Lifted nullable Guid comparison: null to null and equal Guids return early
                // without creating a context.
                if (value == _detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId)
                    return;
                // Opens a context for the change, as every public value setter here does.
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    PropertyContext.Current.Add("DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId");
                    _detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId = value;
                }
            }
        }

        protected Guid? IpDetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId
        {
            set
            {
                // Same nullable comparison as the public setter, so clearing an already null
                // identifier does nothing.
                var isUnchanged = value == this._detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId;
                if (isUnchanged)
                    return;
                PropertyContext pc;
                var ownsContext =
                    PropertyContext.GetSafeContext(this, out pc, ContextViewModelEvent.AllEvents);

                pc.Add("DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId");
                this._detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId = value;
                // Disposes only a context created in this call; a context joined from an outer
                // scope stays open.
                if (ownsContext)
                {
                    pc.Dispose();
                }
            }
        }
#endregion
#region DetailAdminServPatientSupportProgramVisible Members
        /// <summary>
        /// Gets or sets if the DetailAdminServPatientSupportProgram property is visible.
        /// </summary>
        public bool IsDetailAdminServPatientSupportProgramVisible
        {
            // Visible only when the local flag and IsDetailVisible are both true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServPatientSupportProgramVisible && IsDetailVisible; }
            set 
            {
                if (this._isdetailAdminServPatientSupportProgramVisible == value)
                    return;
                _isdetailAdminServPatientSupportProgramVisible = value;
                // Raises only its own name; nothing else in this region depends on it.
                RaiseIsDetailAdminServPatientSupportProgramVisible();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailAdminServPatientSupportProgramVisible()
        {
            RaisePropertyChanged("IsDetailAdminServPatientSupportProgramVisible");
        }
#endregion
#region DetailAdminServPatientSupportProgram Members

        /// <summary>
        /// Gets or sets the value of the DetailAdminServPatientSupportProgram property.
        /// </summary>
        public RxAdminServPatientSupportProgram DetailAdminServPatientSupportProgram
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                // Creates a new group object on every read from the single flat identifier.
                return new RxAdminServPatientSupportProgram()
                {
                    PatientSupportProgramPrescriptionServiceUniqueId = DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                // Null resets the group to an empty instance, clearing the identifier to whatever
                // that instance holds.
                if (value == null)
                    value = new RxAdminServPatientSupportProgram();
                // Held true while the nested identifier is being assigned and cleared inside the
                // using block.
                _isDetailAdminServPatientSupportProgramChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    // Goes through the public setter, so an equal nullable Guid is skipped there.
                    DetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId = value.PatientSupportProgramPrescriptionServiceUniqueId;
                    _isDetailAdminServPatientSupportProgramChanging = false;
                }
            }
        }
#endregion
#region DetailAdminServClinicalServiceClaimOnlyVisible Members
        /// <summary>
        /// Gets or sets if the DetailAdminServClinicalServiceClaimOnlyVisible property is visible.
        /// </summary>
        public bool IsDetailAdminServClinicalServiceClaimOnlyVisible
        {
            // Visible only when both the local flag and IsDetailVisible are true.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get { return _isdetailAdminServClinicalServiceClaimOnlyVisible && IsDetailVisible; }
            set 
            {
                if (this._isdetailAdminServClinicalServiceClaimOnlyVisible == value)
                    return;
                _isdetailAdminServClinicalServiceClaimOnlyVisible = value;
                // Raises only its own visible name, with no dependent flags in this region.
                RaiseIsDetailAdminServClinicalServiceClaimOnlyVisible();
            }
        }

        /// <summary>
        /// Raises an event if the related property has changed.
        /// </summary>
        private void RaiseIsDetailAdminServClinicalServiceClaimOnlyVisible()
        {
            RaisePropertyChanged("IsDetailAdminServClinicalServiceClaimOnlyVisible");
        }
#endregion
#region DetailAdminServClinicalServiceClaimOnly Members

        /// <summary>
        /// Gets or sets the value of the DetailAdminServClinicalServiceClaimOnly property.
        /// </summary>
        public RxAdminServClinicalServiceClaimOnly DetailAdminServClinicalServiceClaimOnly
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "DataBinding")]
            get
            {
                // Builds a new RxAdminServClinicalServiceClaimOnly on each read from its three
                // flat parts: the subtype id, the subtype, and the reference product pack id.
                return new RxAdminServClinicalServiceClaimOnly()
                {
                    ClinicalServiceSubTypeUniqueId = DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId,
                    ClinicalServiceSubType = DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType,
                    ClinicalServiceReferenceProductPackUniqueId = DetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                // Null resets all three flat parts to the values of an empty instance rather than
                // leaving them unchanged.
                if (value == null)
                    value = new RxAdminServClinicalServiceClaimOnly();
                // The changing flag brackets all three part assignments inside one outer context.
                _isDetailAdminServClinicalServiceClaimOnlyChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.AllEvents))
                {
                    // The parts are written one after another through their own setters, so code
                    // reached from the first assignment can still see the old values of the other
                    // two.
                    DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubTypeUniqueId = value.ClinicalServiceSubTypeUniqueId;
                    DetailAdminServClinicalServiceClaimOnlyClinicalServiceSubType = value.ClinicalServiceSubType;
                    DetailAdminServClinicalServiceClaimOnlyClinicalServiceReferenceProductPackUniqueId = value.ClinicalServiceReferenceProductPackUniqueId;
                    _isDetailAdminServClinicalServiceClaimOnlyChanging = false;
                }
            }
        }
#endregion
#endregion
    }
}
