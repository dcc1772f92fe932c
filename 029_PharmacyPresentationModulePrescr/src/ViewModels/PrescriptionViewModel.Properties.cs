/*
 * Holds the prescription view model's dispense-summary fields: prescriber establishment, previous
 * and extension prescription IDs, import dispense number, prescription source, and prescriber
 * location details. Most fields come as a pair. One half is an enabled flag whose getter also
 * requires IsDisDetailDisSummaryEnabled and which raises its own change notice through
 * RaisePropertyChanged. The other half is a value property with two setters. The public setter
 * opens a new PropertyContext with ContextViewModelEvent.AllExceptCopyHeader, records the property
 * name and assigns the field inside it. The protected Ip-prefixed setter joins a context already
 * in progress when there is one, and disposes only a context it created itself.
 */
using System;
using System.ComponentModel;

using Pharmacy.Presentation.Context;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.WPF;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels {
    public partial class PrescriptionViewModel {

        #region IsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled
        /// <summary>
        /// This is the local half of the enable state. It starts true, so the field is editable as
        /// soon as the summary section itself is enabled.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled {
            // The effective state is the local flag ANDed with IsDisDetailDisSummaryEnabled. For
            // example, local true and section false gives false, so the section flag can lock
            // every summary field without touching their own flags.
            get { return _isdisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                // This compares against the stored local flag, not the combined getter value. With
                // the section disabled, setting true when the field holds false still stores true
                // and raises a notice, even though the getter keeps returning false.
                if (_isdisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled = value;
                // The notice is raised only after the field is stored, so a listener that reads
                // the property sees the new local value.
                RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled();
            }
        }
        /// <summary>
        /// As a separate method, any member of the partial class can re-announce this property.
        /// This matters because the getter also depends on IsDisDetailDisSummaryEnabled, and a
        /// change there never passes through this setter.
        /// </summary>
        private void RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled() {
            // The compiler does not check this literal, so renaming the property without updating
            // the string leaves the change notice under the old name.
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberEstablishmentUniqueId
        /// <summary>
        /// DisDetailDisSummary - Establishment Unique ID
        /// </summary>
        private Guid? _disDetailDisSummaryDisPrescriberEstablishmentUniqueId;
        /// <summary>
        /// DisDetailDisSummary - Establishment Unique ID
        /// </summary>
        public Guid? DisDetailDisSummaryDisPrescriberEstablishmentUniqueId {
            // This is a plain read of the backing field. The value is returned whether or not the
            // matching Enabled flag is true.
            get { return _disDetailDisSummaryDisPrescriberEstablishmentUniqueId; }
            [NotifyWhenDirty]
            set {
                // For Guid?, == is true when both are null or both hold the same Guid. Assigning
                // null over null, or the same ID again, exits here without opening a context.
                if (value == _disDetailDisSummaryDisPrescriberEstablishmentUniqueId) return;
                // A new context is opened for every real change, even if one is already active.
                // The Ip setter below instead reuses an existing context.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    // PropertyContext.Current is the context just opened by the using statement
                    // above. The public property's name is added to it before the field changes.
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberEstablishmentUniqueId");
                    // The assignment sits inside the using block, so the context is disposed only
                    // after the new value is stored.
                    _disDetailDisSummaryDisPrescriberEstablishmentUniqueId = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Establishment Unique ID
        /// </summary>
        protected Guid? IpDisDetailDisSummaryDisPrescriberEstablishmentUniqueId {
            // This setter is write-only and protected, so only this class and derived classes can
            // use it. It gives them the same name-recording step without always opening a new
            // context, and reads still go through the public getter.
            set {
                // This is the same no-change guard as the public setter, so loading an identical
                // value leaves any active context untouched.
                if (value == _disDetailDisSummaryDisPrescriberEstablishmentUniqueId) return;
                PropertyContext context;
                // GetSafeContext hands back a context through the out parameter and returns true
                // only when this call created it. When it returns false, the context is one
                // already in progress for an outer caller.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                // The public property's name is recorded, not the Ip name, so both setters
                // register the change under the same key.
                context.Add("DisDetailDisSummaryDisPrescriberEstablishmentUniqueId");
                _disDetailDisSummaryDisPrescriberEstablishmentUniqueId = value;
                // Only a context created by this call is disposed here. Several Ip assignments
                // made under one outer context therefore all add their names to it, and it is
                // disposed once, by whoever opened it.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberEstablishmentEnabled
        /// <summary>
        /// Local enable flag for the establishment object; it starts true and is combined with the
        /// section flag in the getter.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberEstablishmentEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberEstablishmentEnabled {
            // This follows the same AND rule as the unique ID flag. The establishment field reads
            // as enabled only while both its own flag and IsDisDetailDisSummaryEnabled are true.
            get { return _isdisDetailDisSummaryDisPrescriberEstablishmentEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                // Returning on an equal value means repeated assignments of the same flag raise no
                // notice.
                if (_isdisDetailDisSummaryDisPrescriberEstablishmentEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberEstablishmentEnabled = value;
                // Raised only when the local flag really changes, never for a change in the
                // section flag.
                RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberEstablishmentEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberEstablishment
        /// <summary>
        /// DisDetailDisSummary - Establishment
        /// </summary>
        private EstablishmentDataContract _disDetailDisSummaryDisPrescriberEstablishment = null;
        /// <summary>
        /// DisDetailDisSummary - Establishment
        /// </summary>
        public EstablishmentDataContract DisDetailDisSummaryDisPrescriberEstablishment {
            // This returns the stored establishment object itself. Changes made to its members
            // through this reference do not pass through the setter, so no property name is
            // recorded for them.
            get { return _disDetailDisSummaryDisPrescriberEstablishment; }
            [NotifyWhenDirty]
            set {
                // The check uses == as defined for EstablishmentDataContract. Under default
                // reference equality, a different instance with identical contents still counts as
                // a change, while assigning the same instance again exits here.
                if (value == _disDetailDisSummaryDisPrescriberEstablishment) return;
                // Nothing in these setters links the establishment object to
                // DisDetailDisSummaryDisPrescriberEstablishmentUniqueId. Setting one leaves the
                // other as it was.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberEstablishment");
                    _disDetailDisSummaryDisPrescriberEstablishment = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Establishment
        /// </summary>
        protected EstablishmentDataContract IpDisDetailDisSummaryDisPrescriberEstablishment {
            set {
                // Null assigned over null exits here, as does the same instance assigned again.
                if (value == _disDetailDisSummaryDisPrescriberEstablishment) return;
                PropertyContext context;
                // An active context is reused if there is one. Assigning the ID and the
                // establishment through their Ip setters inside one outer context records both
                // names in that single context.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberEstablishment");
                _disDetailDisSummaryDisPrescriberEstablishment = value;
                // The context is disposed only when this call created it, leaving a borrowed
                // context open for its owner.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryPreviousRxUniqueIdEnabled
        /// <summary>
        /// Enable flag for the previous prescription ID; it defaults to true like every other flag
        /// in this file.
        /// </summary>
        private bool _isdisDetailDisSummaryPreviousRxUniqueIdEnabled = true;
        public bool IsDisDetailDisSummaryPreviousRxUniqueIdEnabled {
            // Editable only while both this flag and IsDisDetailDisSummaryEnabled are true.
            get { return _isdisDetailDisSummaryPreviousRxUniqueIdEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryPreviousRxUniqueIdEnabled == value)
                    return;
                _isdisDetailDisSummaryPreviousRxUniqueIdEnabled = value;
                // Raised after storing, and only on a real change of the local flag.
                RaiseIsDisDetailDisSummaryPreviousRxUniqueIdEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryPreviousRxUniqueIdEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryPreviousRxUniqueIdEnabled");
        }
        #endregion

        #region DisDetailDisSummaryPreviousRxUniqueId
        /// <summary>
        /// DisDetailDisSummary - Previous Rx Unique ID
        /// </summary>
        private Guid _disDetailDisSummaryPreviousRxUniqueId;
        /// <summary>
        /// DisDetailDisSummary - Previous Rx Unique ID
        /// </summary>
        public Guid DisDetailDisSummaryPreviousRxUniqueId {
            // Returns the stored Guid as is.
            get { return _disDetailDisSummaryPreviousRxUniqueId; }
            [NotifyWhenDirty]
            set {
                // Guid is a non-nullable struct compared by value. Unlike the prescriber
                // establishment ID, this field cannot use null to mean no ID.
                if (value == _disDetailDisSummaryPreviousRxUniqueId) return;
                // Opens a new context, records the name, and stores the value before the context
                // is disposed.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryPreviousRxUniqueId");
                    _disDetailDisSummaryPreviousRxUniqueId = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Previous Rx Unique ID
        /// </summary>
        protected Guid IpDisDetailDisSummaryPreviousRxUniqueId {
            set {
                // Identical IDs exit before any context is looked up.
                if (value == _disDetailDisSummaryPreviousRxUniqueId) return;
                PropertyContext context;
                // An existing context is joined if there is one; otherwise a new one is created
                // and owned by this call.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryPreviousRxUniqueId");
                _disDetailDisSummaryPreviousRxUniqueId = value;
                // The context is disposed only when this call created it.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryImportDisNumberEnabled
        /// <summary>
        /// Enable flag for the import dispense number.
        /// </summary>
        private bool _isdisDetailDisSummaryImportDisNumberEnabled = true;
        public bool IsDisDetailDisSummaryImportDisNumberEnabled {
            // For example, with this flag true and IsDisDetailDisSummaryEnabled false, the getter
            // returns false.
            get { return _isdisDetailDisSummaryImportDisNumberEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryImportDisNumberEnabled == value)
                    return;
                _isdisDetailDisSummaryImportDisNumberEnabled = value;
                // Announces only this property name.
                RaiseIsDisDetailDisSummaryImportDisNumberEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryImportDisNumberEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryImportDisNumberEnabled");
        }
        #endregion

        #region DisDetailDisSummaryImportDisNumber
        /// <summary>
        /// DisDetailDisSummary - Import Dispense ID
        /// </summary>
        private string _disDetailDisSummaryImportDisNumber;
        /// <summary>
        /// DisDetailDisSummary - Import Dispense ID
        /// </summary>
        public string DisDetailDisSummaryImportDisNumber {
            // Returns the stored string; it may be null if nothing has been assigned yet.
            get { return _disDetailDisSummaryImportDisNumber; }
            [NotifyWhenDirty]
            set {
                // String == compares characters ordinally, so a different string object with the
                // same text returns here. Null and an empty string are not equal, and neither are
                // two texts that differ only in case, so both count as changes.
                if (value == _disDetailDisSummaryImportDisNumber) return;
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    // The literal must stay in step with the property name, because it is the key
                    // recorded in the context.
                    PropertyContext.Current.Add("DisDetailDisSummaryImportDisNumber");
                    _disDetailDisSummaryImportDisNumber = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Import Dispense ID
        /// </summary>
        protected string IpDisDetailDisSummaryImportDisNumber {
            set {
                // The same ordinal text comparison applies here, so reloading the same number
                // records nothing.
                if (value == _disDetailDisSummaryImportDisNumber) return;
                PropertyContext context;
                // isCreated tells this call whether it owns the context and must dispose it.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryImportDisNumber");
                _disDetailDisSummaryImportDisNumber = value;
                // Dispose only an owned context, so an outer caller can keep collecting names.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryPrescriptionSourceEnabled
        /// <summary>
        /// Enable flag for the prescription source.
        /// </summary>
        private bool _isdisDetailDisSummaryPrescriptionSourceEnabled = true;
        public bool IsDisDetailDisSummaryPrescriptionSourceEnabled {
            // Combined with IsDisDetailDisSummaryEnabled through the same AND as the other flags.
            get { return _isdisDetailDisSummaryPrescriptionSourceEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryPrescriptionSourceEnabled == value)
                    return;
                _isdisDetailDisSummaryPrescriptionSourceEnabled = value;
                RaiseIsDisDetailDisSummaryPrescriptionSourceEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryPrescriptionSourceEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryPrescriptionSourceEnabled");
        }
        #endregion

        #region DisDetailDisSummaryPrescriptionSource
        /// <summary>
        /// DisDetailDisSummary - Prescription Source
        /// </summary>
        private PrescriptionSource _disDetailDisSummaryPrescriptionSource;
        /// <summary>
        /// DisDetailDisSummary - Prescription Source
        /// </summary>
        public PrescriptionSource DisDetailDisSummaryPrescriptionSource {
            // Returns the stored PrescriptionSource value.
            get { return _disDetailDisSummaryPrescriptionSource; }
            [NotifyWhenDirty]
            set {
                // Enum values compare by their underlying number. Only a switch to a different
                // PrescriptionSource value passes this check.
                if (value == _disDetailDisSummaryPrescriptionSource) return;
                // The enum is stored inside the context's scope, like every other value property
                // here.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryPrescriptionSource");
                    _disDetailDisSummaryPrescriptionSource = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Prescription Source
        /// </summary>
        protected PrescriptionSource IpDisDetailDisSummaryPrescriptionSource {
            set {
                // The same enum comparison applies; an unchanged source skips all context work.
                if (value == _disDetailDisSummaryPrescriptionSource) return;
                PropertyContext context;
                // Joins an active context or creates one owned by this call.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryPrescriptionSource");
                _disDetailDisSummaryPrescriptionSource = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled
        /// <summary>
        /// Enable flag for the prescription extension ID.
        /// </summary>
        private bool _isdisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled = true;
        public bool IsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled {
            // Reads false whenever the summary section flag is false, whatever this flag holds.
            get { return _isdisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled == value)
                    return;
                _isdisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled = value;
                RaiseIsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled");
        }
        #endregion

        #region DisDetailDisSummaryPrescriptionExtensionUniqueId
        /// <summary>
        /// DisDetailDisSummary - Prescription Extension Unique ID
        /// </summary>
        private Guid _disDetailDisSummaryPrescriptionExtensionUniqueId;
        /// <summary>
        /// DisDetailDisSummary - Prescription Extension Unique ID
        /// </summary>
        public Guid DisDetailDisSummaryPrescriptionExtensionUniqueId {
            // Returns the stored Guid.
            get { return _disDetailDisSummaryPrescriptionExtensionUniqueId; }
            [NotifyWhenDirty]
            set {
                // A non-nullable Guid compared by value, as with the previous prescription ID.
                if (value == _disDetailDisSummaryPrescriptionExtensionUniqueId) return;
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    // Records the public property name before the field is assigned.
                    PropertyContext.Current.Add("DisDetailDisSummaryPrescriptionExtensionUniqueId");
                    _disDetailDisSummaryPrescriptionExtensionUniqueId = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Prescription Extension Unique ID
        /// </summary>
        protected Guid IpDisDetailDisSummaryPrescriptionExtensionUniqueId {
            set {
                // The equality guard keeps repeated loads from adding duplicate names to a shared
                // context.
                if (value == _disDetailDisSummaryPrescriptionExtensionUniqueId) return;
                PropertyContext context;
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryPrescriptionExtensionUniqueId");
                _disDetailDisSummaryPrescriptionExtensionUniqueId = value;
                // The context is disposed only when this call created it.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationIdEnabled
        /// <summary>
        /// Enable flag for the prescriber location ID.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationIdEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationIdEnabled {
            // Combined with IsDisDetailDisSummaryEnabled through an AND.
            get { return _isdisDetailDisSummaryDisPrescriberLocationIdEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationIdEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationIdEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationIdEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationIdEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationIdEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationId
        /// <summary>
        /// DisDetailDisSummary - Location ID
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationId;
        /// <summary>
        /// DisDetailDisSummary - Location ID
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationId {
            // Returns the stored location ID string.
            get { return _disDetailDisSummaryDisPrescriberLocationId; }
            [NotifyWhenDirty]
            set {
                // An ordinal string comparison; null and empty count as different values.
                if (value == _disDetailDisSummaryDisPrescriberLocationId) return;
                // A new context is opened for each real change.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationId");
                    _disDetailDisSummaryDisPrescriberLocationId = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location ID
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationId {
            set {
                // Guard against unchanged text before a context is looked up.
                if (value == _disDetailDisSummaryDisPrescriberLocationId) return;
                PropertyContext context;
                // Joins an existing context or creates its own.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationId");
                _disDetailDisSummaryDisPrescriberLocationId = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationTypeEnabled
        /// <summary>
        /// Enable flag for the prescriber location type.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationTypeEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationTypeEnabled {
            // Enabled only while both this flag and the section flag are true.
            get { return _isdisDetailDisSummaryDisPrescriberLocationTypeEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationTypeEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationTypeEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationTypeEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationType
        /// <summary>
        /// DisDetailDisSummary - Location Type
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationType;
        /// <summary>
        /// DisDetailDisSummary - Location Type
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationType {
            // Returns the stored location type string.
            get { return _disDetailDisSummaryDisPrescriberLocationType; }
            [NotifyWhenDirty]
            set {
                // Ordinal string comparison: a change in case alone counts as a change.
                if (value == _disDetailDisSummaryDisPrescriberLocationType) return;
                // Location type and its description are stored in separate fields. Setting the
                // type here leaves DisDetailDisSummaryDisPrescriberLocationTypeDescription
                // unchanged.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationType");
                    _disDetailDisSummaryDisPrescriberLocationType = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location Type
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationType {
            set {
                // Unchanged text exits before any context work.
                if (value == _disDetailDisSummaryDisPrescriberLocationType) return;
                PropertyContext context;
                // An owned context is created only when none is active.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationType");
                _disDetailDisSummaryDisPrescriberLocationType = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled
        /// <summary>
        /// Enable flag for the location type description; it is separate from the location type's
        /// own flag.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled {
            // Combined with IsDisDetailDisSummaryEnabled, like the other flags.
            get { return _isdisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationTypeDescription
        /// <summary>
        /// DisDetailDisSummary - Location Type Description
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationTypeDescription;
        /// <summary>
        /// DisDetailDisSummary - Location Type Description
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationTypeDescription {
            // Returns the stored description text.
            get { return _disDetailDisSummaryDisPrescriberLocationTypeDescription; }
            [NotifyWhenDirty]
            set {
                // Ordinal string comparison against the current description.
                if (value == _disDetailDisSummaryDisPrescriberLocationTypeDescription) return;
                // Opens its own context, independent of any change to the location type.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationTypeDescription");
                    _disDetailDisSummaryDisPrescriberLocationTypeDescription = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location Type Description
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationTypeDescription {
            set {
                // The same no-change guard as the public setter.
                if (value == _disDetailDisSummaryDisPrescriberLocationTypeDescription) return;
                PropertyContext context;
                // Reuses an active context when one exists.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationTypeDescription");
                _disDetailDisSummaryDisPrescriberLocationTypeDescription = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationNameEnabled
        /// <summary>
        /// Enable flag for the location name.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationNameEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationNameEnabled {
            // Reads false whenever the section flag is false.
            get { return _isdisDetailDisSummaryDisPrescriberLocationNameEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationNameEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationNameEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationNameEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationNameEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationNameEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationName
        /// <summary>
        /// DisDetailDisSummary - Location Name
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationName;
        /// <summary>
        /// DisDetailDisSummary - Location Name
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationName {
            // Returns the stored location name.
            get { return _disDetailDisSummaryDisPrescriberLocationName; }
            [NotifyWhenDirty]
            set {
                // Identical text exits before a context is opened.
                if (value == _disDetailDisSummaryDisPrescriberLocationName) return;
                // The name is recorded and the field assigned inside the context's scope.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationName");
                    _disDetailDisSummaryDisPrescriberLocationName = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location Name
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationName {
            set {
                // Unchanged names record nothing in any shared context.
                if (value == _disDetailDisSummaryDisPrescriberLocationName) return;
                PropertyContext context;
                // isCreated marks whether this call must dispose the context.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationName");
                _disDetailDisSummaryDisPrescriberLocationName = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled
        /// <summary>
        /// Enable flag for the street address part of the location.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled {
            // Combined with IsDisDetailDisSummaryEnabled through an AND.
            get { return _isdisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationStreetAddress
        /// <summary>
        /// DisDetailDisSummary - Location Address - Street Address
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationStreetAddress;
        /// <summary>
        /// DisDetailDisSummary - Location Address - Street Address
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationStreetAddress {
            // Returns the stored street address text.
            get { return _disDetailDisSummaryDisPrescriberLocationStreetAddress; }
            [NotifyWhenDirty]
            set {
                // An ordinal comparison; null and empty are distinct values.
                if (value == _disDetailDisSummaryDisPrescriberLocationStreetAddress) return;
                // Street address, city and province are stored in separate fields, each recorded
                // under its own name.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationStreetAddress");
                    _disDetailDisSummaryDisPrescriberLocationStreetAddress = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location Address - Street Address
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationStreetAddress {
            set {
                // The same guard as the public setter.
                if (value == _disDetailDisSummaryDisPrescriberLocationStreetAddress) return;
                PropertyContext context;
                // Joins an active context or creates an owned one.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationStreetAddress");
                _disDetailDisSummaryDisPrescriberLocationStreetAddress = value;
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationCityEnabled
        /// <summary>
        /// Enable flag for the city part of the location.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationCityEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationCityEnabled {
            // Reads true only when both this flag and the section flag are true.
            get { return _isdisDetailDisSummaryDisPrescriberLocationCityEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                if (_isdisDetailDisSummaryDisPrescriberLocationCityEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationCityEnabled = value;
                RaiseIsDisDetailDisSummaryDisPrescriberLocationCityEnabled();
            }
        }
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationCityEnabled() {
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationCityEnabled");
        }
        #endregion

        #region DisDetailDisSummaryDisPrescriberLocationCity
        /// <summary>
        /// DisDetailDisSummary - Location Address - City
        /// </summary>
        private string _disDetailDisSummaryDisPrescriberLocationCity;
        /// <summary>
        /// DisDetailDisSummary - Location Address - City
        /// </summary>
        public string DisDetailDisSummaryDisPrescriberLocationCity {
            // Returns the stored city text.
            get { return _disDetailDisSummaryDisPrescriberLocationCity; }
            [NotifyWhenDirty]
            set {
                // Identical city text exits without opening a context.
                if (value == _disDetailDisSummaryDisPrescriberLocationCity) return;
                // Opens a new context and records the city name before storing the value.
                using (new PropertyContext(this, ContextViewModelEvent.AllExceptCopyHeader)) {
                    PropertyContext.Current.Add("DisDetailDisSummaryDisPrescriberLocationCity");
                    _disDetailDisSummaryDisPrescriberLocationCity = value;
                }
            }
        }
        /// <summary>
        /// DisDetailDisSummary - Location Address - City
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationCity {
            set {
                // Unchanged city text exits before any context work.
                if (value == _disDetailDisSummaryDisPrescriberLocationCity) return;
                PropertyContext context;
                // An owned context is created only when no context is active.
                bool isCreated = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.AllExceptCopyHeader);
                context.Add("DisDetailDisSummaryDisPrescriberLocationCity");
                _disDetailDisSummaryDisPrescriberLocationCity = value;
                // The context is disposed only when this call created it.
                if (isCreated) {
                    context.Dispose();
                }
            }
        }
        #endregion

        #region IsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled
        /// <summary>
        /// Enable flag for the province part of the location; it starts true like the other flags.
        /// </summary>
        private bool _isdisDetailDisSummaryDisPrescriberLocationProvinceEnabled = true;
        public bool IsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled {
            // Combined with IsDisDetailDisSummaryEnabled, so disabling the section hides the local
            // value.
            get { return _isdisDetailDisSummaryDisPrescriberLocationProvinceEnabled && IsDisDetailDisSummaryEnabled; }
            set {
                // Compares the local flag only, so a change in the section flag does not reach
                // this setter.
                if (_isdisDetailDisSummaryDisPrescriberLocationProvinceEnabled == value)
                    return;
                _isdisDetailDisSummaryDisPrescriberLocationProvinceEnabled = value;
                // Raised after the new local value is stored.
                RaiseIsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled();
            }
        }
        /// <summary>
        /// Lets other members re-announce this flag when its combined value may have moved.
        /// </summary>
        private void RaiseIsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled() {
            // The string must match the property name exactly for listeners to match the notice.
            RaisePropertyChanged("IsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled");
        }
        #endregion
    }
}
