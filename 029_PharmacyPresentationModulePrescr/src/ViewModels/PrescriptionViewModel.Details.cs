/*
 * Holds the identification detail values of a prescription in a view model, each with an enable
 * flag, a bindable public property and a protected write-only setter. Each enable flag reports
 * true only when its own stored flag and IsDetailIdentificationEnabled are both true, and it
 * raises PropertyChanged for itself through a private helper when the stored flag flips. Each
 * public setter ignores unchanged values, opens a fresh PropertyContext, records its own name in
 * PropertyContext.Current and then stores the field. Each Ip setter stores the same field and
 * records the same public name, but obtains its context from GetSafeContext and disposes it only
 * when that call created it. Several Ip writes made while an outer context is open therefore all
 * land in that one context.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using System;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        /// <summary>
        /// Effective enable state of the dispenser transmission number field. Turning off the
        /// identification section through IsDetailIdentificationEnabled turns this field off
        /// without changing its own stored flag.
        /// </summary>
        public bool IsDetailIdentificationDispenserTransmissionNumberEnabled
        {
            // Both conditions must hold. For example, a stored flag of true with
            // IsDetailIdentificationEnabled false reads as false.
            get { return _isdetailIdentificationDispenserTransmissionNumberEnabled && IsDetailIdentificationEnabled; } 
            // The change test compares against the stored flag, not the combined getter. Setting
            // true while the section is disabled still raises a notice, even though the getter
            // keeps returning false. Writing the same value twice raises nothing the second time.
            set { if (_isdetailIdentificationDispenserTransmissionNumberEnabled != value) { _isdetailIdentificationDispenserTransmissionNumberEnabled = value; RaiseIsDetailIdentificationDispenserTransmissionNumberEnabled(); } }
        }

        /// <summary>
        /// Raises PropertyChanged for this enable flag's own name only.
        /// </summary>
        private void RaiseIsDetailIdentificationDispenserTransmissionNumberEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationDispenserTransmissionNumberEnabled));
        }

        /// <summary>
        /// Nullable long for the transmission number. Writes from bindings come through this
        /// setter, while code in the class can store the value through
        /// IpDetailIdentificationDispenserTransmissionNumber without opening a context of its own.
        /// </summary>
        public long? DetailIdentificationDispenserTransmissionNumber
        {
            get { return _detailIdentificationDispenserTransmissionNumber; }
            // The attribute sits only on the public setter. The matching Ip setter carries none.
            [NotifyWhenDirty]
            set
            {
                // Lifted == on long? treats two nulls as equal and null as different from 0.
                // Changing 0 to null therefore counts as a change. An early return skips the
                // context entirely.
                if (value == _detailIdentificationDispenserTransmissionNumber) return;
                // Each public setter opens a new PropertyContext with the same four
                // ContextViewModelEvent flags. The using block disposes it once the assignment
                // finishes, even if something inside throws.
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    // Records the property name in the context now in force, before the field
                    // changes.
                    PropertyContext.Current.Add(nameof(DetailIdentificationDispenserTransmissionNumber));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // The store happens inside the using block, so the context is still open when
                    // the new value is written.
                    _detailIdentificationDispenserTransmissionNumber = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected, write-only way for code inside the view model to set the transmission number.
        /// It has no getter and writes the same field as the public property.
        /// </summary>
        protected long? IpDetailIdentificationDispenserTransmissionNumber
        {
            set
            {
                // Uses the same == test as the public setter, so both paths agree on what counts
                // as unchanged.
                if (value == _detailIdentificationDispenserTransmissionNumber) return;
                // GetSafeContext returns the context through the out parameter and returns true
                // only when it made a new one. That result decides who disposes the context.
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                // Records the public property's name rather than the Ip name. A write through this
                // path therefore appears in the context exactly as a write through
                // DetailIdentificationDispenserTransmissionNumber would.
                context.Add(nameof(DetailIdentificationDispenserTransmissionNumber));
                _detailIdentificationDispenserTransmissionNumber = value;
                // Disposes only a context this setter created. For example, with no context in
                // force newAction is true, so a context is made, the name is added, the field is
                // set and the context is disposed here. When GetSafeContext returns false, the
                // context is left open for whoever opened it.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the attached images field, forced to false whenever
        /// IsDetailIdentificationEnabled is false.
        /// </summary>
        public bool IsDetailIdentificationServiceAttachedImagesEnabled
        {
            get { return _isdetailIdentificationServiceAttachedImagesEnabled && IsDetailIdentificationEnabled; } 
            // Raises a notice only when the stored flag flips. The combined getter value plays no
            // part in the test.
            set { if (_isdetailIdentificationServiceAttachedImagesEnabled != value) { _isdetailIdentificationServiceAttachedImagesEnabled = value; RaiseIsDetailIdentificationServiceAttachedImagesEnabled(); } }
        }

        private void RaiseIsDetailIdentificationServiceAttachedImagesEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationServiceAttachedImagesEnabled));
        }

        /// <summary>
        /// Array of attached image contracts, held by reference exactly as the caller passed it.
        /// </summary>
        public AttachedImageDataContract[] DetailIdentificationServiceAttachedImages
        {
            get { return _detailIdentificationServiceAttachedImages; }
            [NotifyWhenDirty]
            set
            {
                // Reference comparison: a new array with identical elements counts as a change.
                // Editing elements of the array already stored is never seen by this setter. Two
                // nulls return early.
                if (System.Object.ReferenceEquals(value, _detailIdentificationServiceAttachedImages)) return;
                // The context opened here lives only for this one assignment.
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationServiceAttachedImages));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Keeps the caller's array instance, so element changes the caller makes later
                    // show through this property without any setter running.
                    _detailIdentificationServiceAttachedImages = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the attached images field, recorded under the public property's
        /// name.
        /// </summary>
        protected AttachedImageDataContract[] IpDetailIdentificationServiceAttachedImages
        {
            set
            {
                // Same reference test as the public setter, so passing the stored array back in
                // does nothing.
                if (System.Object.ReferenceEquals(value, _detailIdentificationServiceAttachedImages)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationServiceAttachedImages));
                _detailIdentificationServiceAttachedImages = value;
                // Disposes the context only when GetSafeContext created it for this call.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the record status field, combined with the section-wide
        /// IsDetailIdentificationEnabled.
        /// </summary>
        public bool IsDetailIdentificationStatusEnabled
        {
            get { return _isdetailIdentificationStatusEnabled && IsDetailIdentificationEnabled; } 
            // A notice is raised only when the stored flag changes value.
            set { if (_isdetailIdentificationStatusEnabled != value) { _isdetailIdentificationStatusEnabled = value; RaiseIsDetailIdentificationStatusEnabled(); } }
        }

        private void RaiseIsDetailIdentificationStatusEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationStatusEnabled));
        }

        /// <summary>
        /// Record status of the identification detail, read from the field and written through a
        /// context-wrapped setter.
        /// </summary>
        public RecordStatus DetailIdentificationStatus
        {
            get { return _detailIdentificationStatus; }
            [NotifyWhenDirty]
            set
            {
                // Compared with ==. An equal value returns before any context is created or any
                // name is recorded.
                if (value == _detailIdentificationStatus) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    // Adds the status property name to the current context ahead of the write.
                    PropertyContext.Current.Add(nameof(DetailIdentificationStatus));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // The field changes while the context opened above is still in force.
                    _detailIdentificationStatus = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected setter for the status, with no getter. It shares the field and the recorded
        /// name with DetailIdentificationStatus.
        /// </summary>
        protected RecordStatus IpDetailIdentificationStatus
        {
            set
            {
                // Unchanged status values leave any open context untouched.
                if (value == _detailIdentificationStatus) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                // Records the public name so that context handling treats this write like a write
                // through DetailIdentificationStatus.
                context.Add(nameof(DetailIdentificationStatus));
                _detailIdentificationStatus = value;
                // A context obtained from an outer caller is not disposed here.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the status time field, false whenever the identification section is
        /// disabled.
        /// </summary>
        public bool IsDetailIdentificationStatusDateTimeEnabled
        {
            get { return _isdetailIdentificationStatusDateTimeEnabled && IsDetailIdentificationEnabled; } 
            // Setting the same bool again is silent. Only a real flip of the stored flag calls the
            // raise helper.
            set { if (_isdetailIdentificationStatusDateTimeEnabled != value) { _isdetailIdentificationStatusDateTimeEnabled = value; RaiseIsDetailIdentificationStatusDateTimeEnabled(); } }
        }

        private void RaiseIsDetailIdentificationStatusDateTimeEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationStatusDateTimeEnabled));
        }

        /// <summary>
        /// Nullable time at which the status was set.
        /// </summary>
        public DateTime? DetailIdentificationStatusDateTime
        {
            get { return _detailIdentificationStatusDateTime; }
            [NotifyWhenDirty]
            set
            {
                // Nullable.Equals is true when both sides are null, or when both hold DateTime
                // values with the same ticks. DateTime equality ignores Kind, so a UTC and a local
                // value with equal ticks count as unchanged and return early.
                if (Nullable.Equals(value, _detailIdentificationStatusDateTime)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationStatusDateTime));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Stored inside the context, after the name has been recorded.
                    _detailIdentificationStatusDateTime = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the status time, sharing the field with
        /// DetailIdentificationStatusDateTime.
        /// </summary>
        protected DateTime? IpDetailIdentificationStatusDateTime
        {
            set
            {
                // Same Nullable.Equals test, so a null to null write returns before any context is
                // fetched.
                if (Nullable.Equals(value, _detailIdentificationStatusDateTime)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationStatusDateTime));
                _detailIdentificationStatusDateTime = value;
                // Only a context created by this call is disposed.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the status user id field, gated by IsDetailIdentificationEnabled.
        /// </summary>
        public bool IsDetailIdentificationStatusUserUniqueIdEnabled
        {
            get { return _isdetailIdentificationStatusUserUniqueIdEnabled && IsDetailIdentificationEnabled; } 
            // The change test uses the stored flag alone.
            set { if (_isdetailIdentificationStatusUserUniqueIdEnabled != value) { _isdetailIdentificationStatusUserUniqueIdEnabled = value; RaiseIsDetailIdentificationStatusUserUniqueIdEnabled(); } }
        }

        private void RaiseIsDetailIdentificationStatusUserUniqueIdEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationStatusUserUniqueIdEnabled));
        }

        /// <summary>
        /// Nullable Guid identifying the user tied to the status.
        /// </summary>
        public Guid? DetailIdentificationStatusUserUniqueId
        {
            get { return _detailIdentificationStatusUserUniqueId; }
            [NotifyWhenDirty]
            set
            {
                // Two nulls are equal, while a null and any Guid value differ. Non-null values are
                // compared by their Guid value.
                if (Nullable.Equals(value, _detailIdentificationStatusUserUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    // The name goes into PropertyContext.Current before the field changes.
                    PropertyContext.Current.Add(nameof(DetailIdentificationStatusUserUniqueId));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    _detailIdentificationStatusUserUniqueId = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected setter for the status user id, with no getter.
        /// </summary>
        protected Guid? IpDetailIdentificationStatusUserUniqueId
        {
            set
            {
                // Equal or both-null values return before any context is fetched.
                if (Nullable.Equals(value, _detailIdentificationStatusUserUniqueId)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                // Recorded under the public property's name, the same as a write through
                // DetailIdentificationStatusUserUniqueId.
                context.Add(nameof(DetailIdentificationStatusUserUniqueId));
                _detailIdentificationStatusUserUniqueId = value;
                // A context that already existed when this setter ran stays open.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the status reason field, combined with the section flag.
        /// </summary>
        public bool IsDetailIdentificationStatusReasonEnabled
        {
            get { return _isdetailIdentificationStatusReasonEnabled && IsDetailIdentificationEnabled; } 
            // Raises only on an actual change of the stored flag.
            set { if (_isdetailIdentificationStatusReasonEnabled != value) { _isdetailIdentificationStatusReasonEnabled = value; RaiseIsDetailIdentificationStatusReasonEnabled(); } }
        }

        private void RaiseIsDetailIdentificationStatusReasonEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationStatusReasonEnabled));
        }

        /// <summary>
        /// Status reason held as a nullable Guid rather than as text.
        /// </summary>
        public Guid? DetailIdentificationStatusReason
        {
            get { return _detailIdentificationStatusReason; }
            [NotifyWhenDirty]
            set
            {
                // Nullable.Equals decides whether the value changed. Both null, or the same Guid,
                // means no work is done.
                if (Nullable.Equals(value, _detailIdentificationStatusReason)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationStatusReason));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Written while the context created by the using statement is still open.
                    _detailIdentificationStatusReason = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the status reason, recorded under DetailIdentificationStatusReason.
        /// </summary>
        protected Guid? IpDetailIdentificationStatusReason
        {
            set
            {
                // Same equality rule as the public setter.
                if (Nullable.Equals(value, _detailIdentificationStatusReason)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationStatusReason));
                _detailIdentificationStatusReason = value;
                // Disposes only when newAction reports that this call made the context.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the status user name field, false while IsDetailIdentificationEnabled is
        /// false.
        /// </summary>
        public bool IsDetailIdentificationStatusUserNameEnabled
        {
            get { return _isdetailIdentificationStatusUserNameEnabled && IsDetailIdentificationEnabled; } 
            // Stored-flag comparison only. The combined getter value does not affect whether a
            // notice is raised.
            set { if (_isdetailIdentificationStatusUserNameEnabled != value) { _isdetailIdentificationStatusUserNameEnabled = value; RaiseIsDetailIdentificationStatusUserNameEnabled(); } }
        }

        private void RaiseIsDetailIdentificationStatusUserNameEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationStatusUserNameEnabled));
        }

        /// <summary>
        /// Name of the user tied to the status.
        /// </summary>
        public string DetailIdentificationStatusUserName
        {
            get { return _detailIdentificationStatusUserName; }
            [NotifyWhenDirty]
            set
            {
                // String == compares characters ordinally rather than instances, so a different
                // string object with the same text returns early. Text differing only in letter
                // case counts as a change.
                if (value == _detailIdentificationStatusUserName) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationStatusUserName));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Keeps the string as given, without trimming or other normalising.
                    _detailIdentificationStatusUserName = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected, write-only setter for the status user name.
        /// </summary>
        protected string IpDetailIdentificationStatusUserName
        {
            set
            {
                // Uses the same ordinal content comparison as the public setter.
                if (value == _detailIdentificationStatusUserName) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationStatusUserName));
                _detailIdentificationStatusUserName = value;
                // A context opened by an outer caller is left for that caller to dispose.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the release time field, gated by the identification section flag.
        /// </summary>
        public bool IsDetailIdentificationRxStatusReleaseDateTimeEnabled
        {
            get { return _isdetailIdentificationRxStatusReleaseDateTimeEnabled && IsDetailIdentificationEnabled; } 
            // The notice fires only when the stored flag flips.
            set { if (_isdetailIdentificationRxStatusReleaseDateTimeEnabled != value) { _isdetailIdentificationRxStatusReleaseDateTimeEnabled = value; RaiseIsDetailIdentificationRxStatusReleaseDateTimeEnabled(); } }
        }

        private void RaiseIsDetailIdentificationRxStatusReleaseDateTimeEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationRxStatusReleaseDateTimeEnabled));
        }

        /// <summary>
        /// Nullable release time tied to the prescription status.
        /// </summary>
        public DateTime? DetailIdentificationRxStatusReleaseDateTime
        {
            get { return _detailIdentificationRxStatusReleaseDateTime; }
            [NotifyWhenDirty]
            set
            {
                // Null to null is no change. Equal tick counts are also no change, whatever their
                // Kind.
                if (Nullable.Equals(value, _detailIdentificationRxStatusReleaseDateTime)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationRxStatusReleaseDateTime));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // The field is set inside the context, after its name has been recorded.
                    _detailIdentificationRxStatusReleaseDateTime = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the release time, sharing its field and recorded name with the
        /// public property.
        /// </summary>
        protected DateTime? IpDetailIdentificationRxStatusReleaseDateTime
        {
            set
            {
                // Same Nullable.Equals test, so the two setters never disagree on sameness.
                if (Nullable.Equals(value, _detailIdentificationRxStatusReleaseDateTime)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationRxStatusReleaseDateTime));
                _detailIdentificationRxStatusReleaseDateTime = value;
                // Disposes only a context this call created.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the linked professional services field, combined with
        /// IsDetailIdentificationEnabled.
        /// </summary>
        public bool IsDetailIdentificationPrescriptionLinkedProfessionalServicesEnabled
        {
            get { return _isdetailIdentificationPrescriptionLinkedProfessionalServicesEnabled && IsDetailIdentificationEnabled; } 
            // Only a real change to the stored flag raises a notice.
            set { if (_isdetailIdentificationPrescriptionLinkedProfessionalServicesEnabled != value) { _isdetailIdentificationPrescriptionLinkedProfessionalServicesEnabled = value; RaiseIsDetailIdentificationPrescriptionLinkedProfessionalServicesEnabled(); } }
        }

        private void RaiseIsDetailIdentificationPrescriptionLinkedProfessionalServicesEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationPrescriptionLinkedProfessionalServicesEnabled));
        }

        /// <summary>
        /// Linked professional services contract, held by reference.
        /// </summary>
        public PrescriptionLinkedProfessionalServicesDataContract DetailIdentificationPrescriptionLinkedProfessionalServices
        {
            get { return _detailIdentificationPrescriptionLinkedProfessionalServices; }
            [NotifyWhenDirty]
            set
            {
                // Reference test: passing back the same instance returns early, even after its
                // contents were changed. A new instance with equal contents counts as a change.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedProfessionalServices)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationPrescriptionLinkedProfessionalServices));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Stores the caller's instance itself, so later edits to it show through this
                    // property without the setter running.
                    _detailIdentificationPrescriptionLinkedProfessionalServices = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected setter for the linked professional services, with no getter.
        /// </summary>
        protected PrescriptionLinkedProfessionalServicesDataContract IpDetailIdentificationPrescriptionLinkedProfessionalServices
        {
            set
            {
                // Same reference test as
                // DetailIdentificationPrescriptionLinkedProfessionalServices.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedProfessionalServices)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationPrescriptionLinkedProfessionalServices));
                _detailIdentificationPrescriptionLinkedProfessionalServices = value;
                // An outer context is not disposed here. Only a context created by this call is.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the linked source prescription field, false whenever the section is
        /// disabled.
        /// </summary>
        public bool IsDetailIdentificationPrescriptionLinkedSourceRxEnabled
        {
            get { return _isdetailIdentificationPrescriptionLinkedSourceRxEnabled && IsDetailIdentificationEnabled; } 
            // Compares the stored flag only before raising a notice.
            set { if (_isdetailIdentificationPrescriptionLinkedSourceRxEnabled != value) { _isdetailIdentificationPrescriptionLinkedSourceRxEnabled = value; RaiseIsDetailIdentificationPrescriptionLinkedSourceRxEnabled(); } }
        }

        private void RaiseIsDetailIdentificationPrescriptionLinkedSourceRxEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationPrescriptionLinkedSourceRxEnabled));
        }

        /// <summary>
        /// Contract for the linked source prescription, compared and stored by reference.
        /// </summary>
        public PrescriptionLinkedRxDataContract DetailIdentificationPrescriptionLinkedSourceRx
        {
            get { return _detailIdentificationPrescriptionLinkedSourceRx; }
            [NotifyWhenDirty]
            set
            {
                // Only a different instance, including a change between null and an instance, gets
                // past this test.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedSourceRx)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationPrescriptionLinkedSourceRx));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // The reference is stored while the context is open. The using block disposes
                    // the context straight after.
                    _detailIdentificationPrescriptionLinkedSourceRx = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the linked source prescription.
        /// </summary>
        protected PrescriptionLinkedRxDataContract IpDetailIdentificationPrescriptionLinkedSourceRx
        {
            set
            {
                // The same instance, or null over null, returns before GetSafeContext is called.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedSourceRx)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationPrescriptionLinkedSourceRx));
                _detailIdentificationPrescriptionLinkedSourceRx = value;
                // Disposes the context only when this call created it.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the linked care plan notes field, combined with the section flag.
        /// </summary>
        public bool IsDetailIdentificationPrescriptionLinkedCarePlanNotesEnabled
        {
            get { return _isdetailIdentificationPrescriptionLinkedCarePlanNotesEnabled && IsDetailIdentificationEnabled; } 
            // Raising depends only on whether the stored flag actually changes.
            set { if (_isdetailIdentificationPrescriptionLinkedCarePlanNotesEnabled != value) { _isdetailIdentificationPrescriptionLinkedCarePlanNotesEnabled = value; RaiseIsDetailIdentificationPrescriptionLinkedCarePlanNotesEnabled(); } }
        }

        private void RaiseIsDetailIdentificationPrescriptionLinkedCarePlanNotesEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationPrescriptionLinkedCarePlanNotesEnabled));
        }

        /// <summary>
        /// Linked care plan notes contract, held by reference.
        /// </summary>
        public PrescriptionLinkedCarePlanNotesDataContract DetailIdentificationPrescriptionLinkedCarePlanNotes
        {
            get { return _detailIdentificationPrescriptionLinkedCarePlanNotes; }
            [NotifyWhenDirty]
            set
            {
                // Reference equality: contents are never compared, so only swapping in a different
                // instance counts as a change.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedCarePlanNotes)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationPrescriptionLinkedCarePlanNotes));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // Written after the name is recorded and before the context is disposed.
                    _detailIdentificationPrescriptionLinkedCarePlanNotes = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Protected setter for the care plan notes, recorded under the public property's name.
        /// </summary>
        protected PrescriptionLinkedCarePlanNotesDataContract IpDetailIdentificationPrescriptionLinkedCarePlanNotes
        {
            set
            {
                // Same reference test as the public setter.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedCarePlanNotes)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationPrescriptionLinkedCarePlanNotes));
                _detailIdentificationPrescriptionLinkedCarePlanNotes = value;
                // A context obtained from an outer caller is left undisposed.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the linked follow-up tasks field, false while
        /// IsDetailIdentificationEnabled is false.
        /// </summary>
        public bool IsDetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled
        {
            get { return _isdetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled && IsDetailIdentificationEnabled; } 
            // Raises only when the stored flag flips, never on a repeated equal write.
            set { if (_isdetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled != value) { _isdetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled = value; RaiseIsDetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled(); } }
        }

        private void RaiseIsDetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled()
        {
            RaisePropertyChanged(nameof(IsDetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled));
        }

        /// <summary>
        /// Linked follow-up tasks contract, compared and stored by reference.
        /// </summary>
        public PrescriptionLinkedTaskItemFollowUpsDataContract DetailIdentificationPrescriptionLinkedTaskItemFollowUps
        {
            get { return _detailIdentificationPrescriptionLinkedTaskItemFollowUps; }
            [NotifyWhenDirty]
            set
            {
                // A new instance counts as a change even when its contents match the old one.
                // Mutating the stored instance does not run this setter.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedTaskItemFollowUps)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    ))
                {
                    PropertyContext.Current.Add(nameof(DetailIdentificationPrescriptionLinkedTaskItemFollowUps));
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                    // The field changes while the context from the using statement is still open.
                    _detailIdentificationPrescriptionLinkedTaskItemFollowUps = value;
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && _isDetailIdentificationChanging)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only path for the linked follow-up tasks.
        /// </summary>
        protected PrescriptionLinkedTaskItemFollowUpsDataContract IpDetailIdentificationPrescriptionLinkedTaskItemFollowUps
        {
            set
            {
                // The same reference test keeps both setters in agreement.
                if (System.Object.ReferenceEquals(value, _detailIdentificationPrescriptionLinkedTaskItemFollowUps)) return;
                var newAction = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.Field
                    | ContextViewModelEvent.Property
                    | ContextViewModelEvent.Method
                    | ContextViewModelEvent.Event
                    );
                context.Add(nameof(DetailIdentificationPrescriptionLinkedTaskItemFollowUps));
                _detailIdentificationPrescriptionLinkedTaskItemFollowUps = value;
                // Disposes only a context created by this call. An outer one stays open for its
                // owner.
                if (newAction) context.Dispose();
            }
        }

        /// <summary>
        /// Enable state of the linked work orders field. It follows the same rule as the other
        /// flags: its own stored flag and IsDetailIdentificationEnabled must both be true.
        /// </summary>
        public bool IsDetailIdentificationPrescriptionLinkedWorkOrdersEnabled
        {
            get { return _isdetailIdentificationPrescriptionLinkedWorkOrdersEnabled && IsDetailIdentificationEnabled; } 
            // Calls the raise helper only when the stored flag actually changes.
            set { if (_isdetailIdentificationPrescriptionLinkedWorkOrdersEnabled != value) { _isdetailIdentificationPrescriptionLinkedWorkOrdersEnabled = value; RaiseIsDetailIdentificationPrescriptionLinkedWorkOrdersEnabled(); } }
        }
    }
}
