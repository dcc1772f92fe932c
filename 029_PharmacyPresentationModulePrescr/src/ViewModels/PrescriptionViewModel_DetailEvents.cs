/*
 * Holds the editable "original prescription" detail fields of the prescription view model, each
 * built from the same parts. An enable flag is combined with the shared IsDetailOriginalRxEnabled
 * gate and raises its own change notification. A public property records user edits under a new
 * OnDemandDirtyState property context. A protected set-only Ip property writes the same backing
 * field under a RefreshState context and can join a context that is already open. Every setter
 * returns early when the value is unchanged, so no context is opened and no name is recorded in
 * that case.
 */
using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Common.Resources;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.DataContract;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        /// <summary>
        /// Set-only path for the strength field. It compares the value with the strength backing
        /// field and, when they differ, records the name "DetailOriginalRxMedicationStrength" under
        /// a RefreshState context before storing the value.
        /// </summary>
        protected string IpDetailOriginalRxMedicationStrength
        {
            set
            {
                // Equal values, including two nulls, return before any context is obtained, so
                // nothing is recorded and no notification work starts.
                if (value == _detailOriginalRxMedicationStrength) return;
                PropertyContext propertyContext;
                // GetSafeContext supplies a context through the out parameter. This setter
                // disposes it only when the call returns true; when it returns false, the context
                // stays open after the setter returns.
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxMedicationStrength");
                _detailOriginalRxMedicationStrength = value;
                // Disposal happens after the field is written, so by the time the context is
                // closed the new value is already stored. The same order is used by every Ip
                // setter below.
                if (needToDispose) propertyContext.Dispose();
            }
        }

        /// <summary>
        /// The effective enabled state is the local flag AND IsDetailOriginalRxEnabled. For
        /// example, a local flag of true with IsDetailOriginalRxEnabled false yields false, so one
        /// master gate can disable every detail field.
        /// </summary>
        public bool IsDetailOriginalRxMedicationFormEnabled
        {
            get { return _isdetailOriginalRxMedicationFormEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                // The check compares the stored flag, not the combined getter result. For example,
                // with a stored true and a false master gate, setting false still raises a change
                // even though the getter returned false before and after.
                if (_isdetailOriginalRxMedicationFormEnabled == value) return;

                _isdetailOriginalRxMedicationFormEnabled = value;

                RaiseIsDetailOriginalRxMedicationFormEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxMedicationFormEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationFormEnabled");
        }
        /// <summary>
        /// Links this property to the MedicationForm member of RxOriginalPrescription, keeping the
        /// same pattern as the other associated fields here.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "MedicationForm")]
        public string DetailOriginalRxMedicationForm
        {
            get { return _detailOriginalRxMedicationForm; }
            // The attribute sits on the setter only; reading the value is unaffected.
            [NotifyWhenDirty]
            set
            {
                // String == compares by value in C#, so an equal string from another instance
                // returns early, and null == null also returns.
                if (value == _detailOriginalRxMedicationForm) return;

                // Each user edit opens its own context with OnDemandDirtyState. The using block
                // disposes it even if code inside throws, after the field holds the new value.
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxMedicationForm");

                    _detailOriginalRxMedicationForm = value;
                }
            }
        }
        /// <summary>
        /// Writes the same field as DetailOriginalRxMedicationForm, but under RefreshState instead
        /// of OnDemandDirtyState, and it can reuse an already open context instead of always
        /// creating one.
        /// </summary>
        protected string IpDetailOriginalRxMedicationForm
        {
            set
            {
                if (value == _detailOriginalRxMedicationForm) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxMedicationForm");
                _detailOriginalRxMedicationForm = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxProductLegalStatusEnabled
        {
            // Same gating as the other enable flags: the local flag only counts while
            // IsDetailOriginalRxEnabled is true.
            get { return _isdetailOriginalRxProductLegalStatusEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductLegalStatusEnabled == value) return;

                _isdetailOriginalRxProductLegalStatusEnabled = value;

                RaiseIsDetailOriginalRxProductLegalStatusEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxProductLegalStatusEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductLegalStatusEnabled");
        }
        /// <summary>
        /// Unlike the form, days supply, sig, sig decoded, indication and compound properties in
        /// this file, this nullable enum carries no DataContractAssociation attribute.
        /// </summary>
        public StandardLegalStatus? DetailOriginalRxProductLegalStatus
        {
            get { return _detailOriginalRxProductLegalStatus; }
            [NotifyWhenDirty]
            set
            {
                // == on a nullable enum is lifted. Null against null returns early, while null
                // against any value, in either direction, proceeds and records the change.
                if (value == _detailOriginalRxProductLegalStatus) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductLegalStatus");

                    _detailOriginalRxProductLegalStatus = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for legal status, with the same early-return and dispose-only-if-owned
        /// rules as the other Ip setters.
        /// </summary>
        protected StandardLegalStatus? IpDetailOriginalRxProductLegalStatus
        {
            set
            {
                if (value == _detailOriginalRxProductLegalStatus) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxProductLegalStatus");
                _detailOriginalRxProductLegalStatus = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxMedicationFormDescriptionEnabled
        {
            // Gated by IsDetailOriginalRxEnabled like every other enable flag in this file.
            get { return _isdetailOriginalRxMedicationFormDescriptionEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxMedicationFormDescriptionEnabled == value) return;

                _isdetailOriginalRxMedicationFormDescriptionEnabled = value;

                RaiseIsDetailOriginalRxMedicationFormDescriptionEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxMedicationFormDescriptionEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationFormDescriptionEnabled");
        }
        /// <summary>
        /// Holds a StringDataContract object rather than a plain string, and it has no
        /// DataContractAssociation attribute.
        /// </summary>
        public StringDataContract DetailOriginalRxMedicationFormDescription
        {
            get { return _detailOriginalRxMedicationFormDescription; }
            [NotifyWhenDirty]
            set
            {
                // ReferenceEquals compares identity. A different instance with identical content
                // still proceeds and records the name, while re-assigning the same instance after
                // changing its contents returns early and records nothing.
                if (ReferenceEquals(value, _detailOriginalRxMedicationFormDescription)) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxMedicationFormDescription");

                    _detailOriginalRxMedicationFormDescription = value;
                }
            }
        }
        /// <summary>
        /// Uses the same identity rule as the public setter, so a refresh with a new but equal
        /// instance still records a RefreshState change.
        /// </summary>
        protected StringDataContract IpDetailOriginalRxMedicationFormDescription
        {
            set
            {
                if (ReferenceEquals(value, _detailOriginalRxMedicationFormDescription)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxMedicationFormDescription");
                _detailOriginalRxMedicationFormDescription = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxMedicationFormUniqueIdEnabled
        {
            get { return _isdetailOriginalRxMedicationFormUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxMedicationFormUniqueIdEnabled == value) return;

                _isdetailOriginalRxMedicationFormUniqueIdEnabled = value;

                RaiseIsDetailOriginalRxMedicationFormUniqueIdEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxMedicationFormUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationFormUniqueIdEnabled");
        }
        /// <summary>
        /// Nullable Guid, compared with lifted ==: two nulls or two equal Guids return early, while
        /// null against a value proceeds.
        /// </summary>
        public Guid? DetailOriginalRxMedicationFormUniqueId
        {
            get { return _detailOriginalRxMedicationFormUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxMedicationFormUniqueId) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxMedicationFormUniqueId");

                    _detailOriginalRxMedicationFormUniqueId = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the form identifier. It writes the same backing field the public
        /// property reads, so a refresh is visible through the getter immediately.
        /// </summary>
        protected Guid? IpDetailOriginalRxMedicationFormUniqueId
        {
            set
            {
                if (value == _detailOriginalRxMedicationFormUniqueId) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxMedicationFormUniqueId");
                _detailOriginalRxMedicationFormUniqueId = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxDaysSupplyEnabled
        {
            get { return _isdetailOriginalRxDaysSupplyEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxDaysSupplyEnabled == value) return;

                _isdetailOriginalRxDaysSupplyEnabled = value;

                RaiseIsDetailOriginalRxDaysSupplyEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxDaysSupplyEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxDaysSupplyEnabled");
        }
        /// <summary>
        /// Associates days supply with the DaysSupply member of RxOriginalPrescription.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "DaysSupply")]
        public short? DetailOriginalRxDaysSupply
        {
            get { return _detailOriginalRxDaysSupply; }
            [NotifyWhenDirty]
            set
            {
                // Both short? values are cast to int? and compared as nullable ints. For example,
                // 30 vs 30 returns, null vs null returns, and null vs 30 proceeds.
                if ((int?)value == (int?)_detailOriginalRxDaysSupply) return;

                // Days supply is the only field in this file whose context adds Earliest to
                // OnDemandDirtyState. The two flags are combined with bitwise OR, so both apply to
                // this one context.
                using (new PropertyContext(this, ContextViewModelEvent.Earliest | ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxDaysSupply");

                    _detailOriginalRxDaysSupply = value;
                }
            }
        }
        protected short? IpDetailOriginalRxDaysSupply
        {
            set
            {
                if ((int?)value == (int?)_detailOriginalRxDaysSupply) return;
                PropertyContext propertyContext;
                // The refresh path also adds Earliest, here alongside RefreshState, so both write
                // paths for days supply carry the same extra flag.
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.Earliest | ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxDaysSupply");
                _detailOriginalRxDaysSupply = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxSigEnabled
        {
            // Returns false whenever IsDetailOriginalRxEnabled is false, whatever the stored sig
            // flag holds.
            get { return _isdetailOriginalRxSigEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxSigEnabled == value) return;

                _isdetailOriginalRxSigEnabled = value;

                RaiseIsDetailOriginalRxSigEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxSigEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxSigEnabled");
        }
        /// <summary>
        /// Associates the sig with the Sig member of RxOriginalPrescription.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "Sig")]
        public string DetailOriginalRxSig
        {
            get { return _detailOriginalRxSig; }
            [NotifyWhenDirty]
            set
            {
                // Value comparison of strings, so re-entering identical text does not record an
                // edit.
                if (value == _detailOriginalRxSig) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxSig");

                    _detailOriginalRxSig = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the sig. It writes the same field as DetailOriginalRxSig without
        /// opening an OnDemandDirtyState context.
        /// </summary>
        protected string IpDetailOriginalRxSig
        {
            set
            {
                if (value == _detailOriginalRxSig) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxSig");
                _detailOriginalRxSig = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxSigDecodedEnabled
        {
            get { return _isdetailOriginalRxSigDecodedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxSigDecodedEnabled == value) return;

                _isdetailOriginalRxSigDecodedEnabled = value;

                RaiseIsDetailOriginalRxSigDecodedEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxSigDecodedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxSigDecodedEnabled");
        }
        /// <summary>
        /// Associates the decoded sig with the SigDecoded member of RxOriginalPrescription.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "SigDecoded")]
        public string DetailOriginalRxSigDecoded
        {
            get { return _detailOriginalRxSigDecoded; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxSigDecoded) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxSigDecoded");

                    _detailOriginalRxSigDecoded = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the decoded sig, following the same compare, register, store, then
        /// conditional dispose order.
        /// </summary>
        protected string IpDetailOriginalRxSigDecoded
        {
            set
            {
                if (value == _detailOriginalRxSigDecoded) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxSigDecoded");
                _detailOriginalRxSigDecoded = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxSigDecodedNonLatinEnabled
        {
            get { return _isdetailOriginalRxSigDecodedNonLatinEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxSigDecodedNonLatinEnabled == value) return;

                _isdetailOriginalRxSigDecodedNonLatinEnabled = value;

                RaiseIsDetailOriginalRxSigDecodedNonLatinEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxSigDecodedNonLatinEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxSigDecodedNonLatinEnabled");
        }
        /// <summary>
        /// The non-Latin decoded sig has no DataContractAssociation attribute, unlike
        /// DetailOriginalRxSigDecoded just above.
        /// </summary>
        public string DetailOriginalRxSigDecodedNonLatin
        {
            get { return _detailOriginalRxSigDecodedNonLatin; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxSigDecodedNonLatin) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxSigDecodedNonLatin");

                    _detailOriginalRxSigDecodedNonLatin = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the non-Latin decoded sig.
        /// </summary>
        protected string IpDetailOriginalRxSigDecodedNonLatin
        {
            set
            {
                if (value == _detailOriginalRxSigDecodedNonLatin) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxSigDecodedNonLatin");
                _detailOriginalRxSigDecodedNonLatin = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxIndicationEnabled
        {
            get { return _isdetailOriginalRxIndicationEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxIndicationEnabled == value) return;

                _isdetailOriginalRxIndicationEnabled = value;

                RaiseIsDetailOriginalRxIndicationEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxIndicationEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxIndicationEnabled");
        }
        /// <summary>
        /// Associates the indication with the Indication member of RxOriginalPrescription.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "Indication")]
        public string DetailOriginalRxIndication
        {
            get { return _detailOriginalRxIndication; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxIndication) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxIndication");

                    _detailOriginalRxIndication = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the indication. An equal string returns before GetSafeContext is
        /// called.
        /// </summary>
        protected string IpDetailOriginalRxIndication
        {
            set
            {
                if (value == _detailOriginalRxIndication) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxIndication");
                _detailOriginalRxIndication = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxIndicationDecodedEnabled
        {
            get { return _isdetailOriginalRxIndicationDecodedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxIndicationDecodedEnabled == value) return;

                _isdetailOriginalRxIndicationDecodedEnabled = value;

                RaiseIsDetailOriginalRxIndicationDecodedEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxIndicationDecodedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxIndicationDecodedEnabled");
        }
        /// <summary>
        /// The decoded indication has no DataContractAssociation attribute.
        /// </summary>
        public string DetailOriginalRxIndicationDecoded
        {
            get { return _detailOriginalRxIndicationDecoded; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxIndicationDecoded) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxIndicationDecoded");

                    _detailOriginalRxIndicationDecoded = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the decoded indication.
        /// </summary>
        protected string IpDetailOriginalRxIndicationDecoded
        {
            set
            {
                if (value == _detailOriginalRxIndicationDecoded) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxIndicationDecoded");
                _detailOriginalRxIndicationDecoded = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxCompoundEnabled
        {
            get { return _isdetailOriginalRxCompoundEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxCompoundEnabled == value) return;

                _isdetailOriginalRxCompoundEnabled = value;

                RaiseIsDetailOriginalRxCompoundEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxCompoundEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxCompoundEnabled");
        }
        /// <summary>
        /// Associates the compound object with the Compound member of RxOriginalPrescription.
        /// </summary>
        [DataContractAssociation(typeof(RxOriginalPrescription), "Compound")]
        public PrescriptionCompoundDataContract DetailOriginalRxCompound
        {
            get { return _detailOriginalRxCompound; }
            [NotifyWhenDirty]
            set
            {
                // Identity comparison again: replacing the compound with a new instance always
                // records a change, but mutating the current instance through this property does
                // not.
                if (ReferenceEquals(value, _detailOriginalRxCompound)) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxCompound");

                    _detailOriginalRxCompound = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the compound, with the same identity rule, so only a different object
        /// reference is stored and recorded.
        /// </summary>
        protected PrescriptionCompoundDataContract IpDetailOriginalRxCompound
        {
            set
            {
                if (ReferenceEquals(value, _detailOriginalRxCompound)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxCompound");
                _detailOriginalRxCompound = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsDetailOriginalRxIsPrnEnabled
        {
            get { return _isdetailOriginalRxIsPrnEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxIsPrnEnabled == value) return;

                _isdetailOriginalRxIsPrnEnabled = value;

                RaiseIsDetailOriginalRxIsPrnEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxIsPrnEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxIsPrnEnabled");
        }
        /// <summary>
        /// Non-nullable bool, so there is no null state. A false-to-true or true-to-false flip is
        /// the only change that gets recorded.
        /// </summary>
        public bool DetailOriginalRxIsPrn
        {
            get { return _detailOriginalRxIsPrn; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailOriginalRxIsPrn) return;

                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxIsPrn");

                    _detailOriginalRxIsPrn = value;
                }
            }
        }
        /// <summary>
        /// Refresh path for the PRN flag. Setting the value it already holds returns immediately.
        /// </summary>
        protected bool IpDetailOriginalRxIsPrn
        {
            set
            {
                if (value == _detailOriginalRxIsPrn) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailOriginalRxIsPrn");
                _detailOriginalRxIsPrn = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        /// <summary>
        /// Enable flag for the device field, gated by IsDetailOriginalRxEnabled like the others.
        /// Only the flag and its notification helper appear here.
        /// </summary>
        public bool IsDetailOriginalRxIsDeviceEnabled
        {
            get { return _isdetailOriginalRxIsDeviceEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                // Raising happens only on a real change of the stored flag, so repeated
                // assignments of the same value send no notification.
                if (_isdetailOriginalRxIsDeviceEnabled == value) return;

                _isdetailOriginalRxIsDeviceEnabled = value;

                RaiseIsDetailOriginalRxIsDeviceEnabled();
            }
        }
        private void RaiseIsDetailOriginalRxIsDeviceEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxIsDeviceEnabled");
        }
    }
}
