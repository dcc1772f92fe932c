/*
 * Exposes the prescription screen's nested data as flat bindable properties, and gives each node
 * its own Enabled and Visible flag. Leaf properties keep their values in backing fields. When a
 * new value differs, they record the property name on a PropertyContext. Composite properties
 * build a fresh data-contract object from their leaves on every get, and on set they split the
 * incoming object back into those leaves inside one outer context. Each Enabled or Visible getter
 * ANDs its own flag with its parent's effective value, rooting at
 * IsPrescriptionDataContextEnabled/Visible, and a parent's Raise method also calls its children's
 * Raise methods so bindings re-read the derived values.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region DisDetailObservations

        /// <summary>
        /// The getter hands out the stored array reference itself. The DisDetailObservations
        /// wrapper below carries this same reference, so changing elements inside the array
        /// bypasses this setter entirely.
        /// </summary>
        public Pharmacy.DataContract.DIS.DisObservationDataContract[] DisDetailObservationsObservations
        {
            get { return _disDetailObservationsObservations; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Compares array references, not contents. Assigning a new array with identical
                // elements still counts as a change and is recorded, while re-assigning the
                // current array returns before any context is created.
                if (value == _disDetailObservationsObservations) return;
                // The context exists for the whole block and is disposed when the block ends. So
                // the name below is added before the field changes, and whatever disposal does
                // runs after the field already holds the new value.
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // The string must match the public property name exactly. This setter calls no
                    // RaisePropertyChanged, so this Add is the only record it makes of the change.
                    Pharmacy.Presentation.Context.PropertyContext.Current.Add("DisDetailObservationsObservations");
                    _disDetailObservationsObservations = value;
                }
            }
        }

        /// <summary>
        /// Protected write-only path into the same backing field as
        /// DisDetailObservationsObservations. It keeps the same reference check and the same name,
        /// but obtains its context through GetSafeContext instead of always constructing one.
        /// </summary>
        protected Pharmacy.DataContract.DIS.DisObservationDataContract[] IpDisDetailObservationsObservations
        {
            set
            {
                if (value == _disDetailObservationsObservations) return;
                Pharmacy.Presentation.Context.PropertyContext context;
                // GetSafeContext returns a context through the out parameter plus a flag. The
                // setter disposes the context itself only when that flag is true, and otherwise
                // leaves it undisposed here.
                bool dummy = Pharmacy.Presentation.Context.PropertyContext.GetSafeContext(this, out context, Infrastructure.DataContract.Enum.ContextViewModelEvent.All);
                context.Add("DisDetailObservationsObservations");
                _disDetailObservationsObservations = value;
                // Disposal comes after the field write, the same order the public setter gets from
                // its using block.
                if (dummy) context.Dispose();
            }
        }

        #endregion
        #region DisDetailObservations

        /// <summary>
        /// The effective value is the local flag AND IsDisDetailEnabled. For example, with the
        /// local flag true and IsDisDetailEnabled false, the getter returns false. The setter
        /// compares and stores only the local flag, so setting true under a disabled parent still
        /// raises a notification although the getter keeps returning false.
        /// </summary>
        public bool IsDisDetailObservationsEnabled
        {
            get { return _isdisDetailObservationsEnabled && IsDisDetailEnabled; }
            set
            {
                if(_isdisDetailObservationsEnabled == value) return;
                _isdisDetailObservationsEnabled = value;
                RaiseIsDisDetailObservationsEnabled();
            }
        }
        /// <summary>
        /// Notifies this name first, then calls the Observations leaf's raise method so the
        /// enablement one level down is re-announced too.
        /// </summary>
        private void RaiseIsDisDetailObservationsEnabled()
        {
            RaisePropertyChanged(() => IsDisDetailObservationsEnabled);
            RaiseIsDisDetailObservationsObservationsEnabled();
        }

        #endregion
        #region DisDetailObservations

        /// <summary>
        /// Same AND rule as the enabled flag, but against IsDisDetailVisible. Hiding the parent
        /// hides this node whatever its own flag holds.
        /// </summary>
        public bool IsDisDetailObservationsVisible
        {
            get { return _isdisDetailObservationsVisible && IsDisDetailVisible; }
            set
            {
                if(_isdisDetailObservationsVisible == value) return;
                _isdisDetailObservationsVisible = value;
                RaiseIsDisDetailObservationsVisible();
            }
        }
        /// <summary>
        /// Raises only this name and calls no child raise method.
        /// </summary>
        private void RaiseIsDisDetailObservationsVisible()
        {
            RaisePropertyChanged(() => IsDisDetailObservationsVisible);
        }

        #endregion
        #region DisDetailObservations

        /// <summary>
        /// Every get allocates a new RxDisObservations wrapping the current array. Two reads never
        /// return the same instance, and edits to a returned object's Observations property do not
        /// flow back; only assigning this property writes through.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxDisObservations DisDetailObservations
        {
            get { return new Pharmacy.DataContract.Prescription.RxDisObservations{Observations = DisDetailObservationsObservations}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null is replaced by a default RxDisObservations. Assigning null therefore writes
                // that default's Observations into the leaf instead of throwing on
                // value.Observations.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxDisObservations();
                // Marks that a composite write is in progress while the leaf setter runs. It is
                // cleared inside the using block, so it is false again before the context is
                // disposed, and it stays true if the leaf assignment throws.
                _isDisDetailObservationsChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // The leaf setter applies its own reference check and opens its own
                    // PropertyContext while this outer one is still undisposed.
                    DisDetailObservationsObservations = value.Observations;
                    _isDisDetailObservationsChanging = false;
                }
            }
        }

        #endregion
        #region DisDetail

        /// <summary>
        /// Middle node between IsPrescriptionDataContextEnabled and the DisDetail children. Its
        /// effective value feeds the AND in IsDisDetailObservationsEnabled, so a false here
        /// disables Observations even when that leaf flag is true.
        /// </summary>
        public bool IsDisDetailEnabled
        {
            get { return _isdisDetailEnabled && IsPrescriptionDataContextEnabled; }
            set
            {
                if(_isdisDetailEnabled == value) return;
                _isdisDetailEnabled = value;
                RaiseIsDisDetailEnabled();
            }
        }
        /// <summary>
        /// Own name first, then DisSummary, DisInformations and Observations. Every flag derived
        /// from this node is re-announced after the local flag changes.
        /// </summary>
        private void RaiseIsDisDetailEnabled()
        {
            RaisePropertyChanged(() => IsDisDetailEnabled);
            RaiseIsDisDetailDisSummaryEnabled();
            RaiseIsDisDetailDisInformationsEnabled();
            RaiseIsDisDetailObservationsEnabled();
        }

        #endregion
        #region DisDetail

        /// <summary>
        /// Visibility counterpart of IsDisDetailEnabled, ANDed with
        /// IsPrescriptionDataContextVisible and feeding IsDisDetailObservationsVisible.
        /// </summary>
        public bool IsDisDetailVisible
        {
            get { return _isdisDetailVisible && IsPrescriptionDataContextVisible; }
            set
            {
                if(_isdisDetailVisible == value) return;
                _isdisDetailVisible = value;
                RaiseIsDisDetailVisible();
            }
        }
        /// <summary>
        /// Cascades to the same three children as the enabled raise, in the same order.
        /// </summary>
        private void RaiseIsDisDetailVisible()
        {
            RaisePropertyChanged(() => IsDisDetailVisible);
            RaiseIsDisDetailDisSummaryVisible();
            RaiseIsDisDetailDisInformationsVisible();
            RaiseIsDisDetailObservationsVisible();
        }

        #endregion
        #region DisDetail

        /// <summary>
        /// Each get assembles a new RxDisDetailDataContext from the three child properties. Because
        /// DisDetailObservations builds its own fresh wrapper, one read of DisDetail allocates at
        /// least two objects.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxDisDetailDataContext DisDetail
        {
            get { return new Pharmacy.DataContract.Prescription.RxDisDetailDataContext{DisSummary = DisDetailDisSummary, DisInformations = DisDetailDisInformations, Observations = DisDetailObservations}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null becomes a default RxDisDetailDataContext, whose DisSummary, DisInformations
                // and Observations are then pushed into the children. A null Observations in it is
                // replaced again by the DisDetailObservations setter.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxDisDetailDataContext();
                // Set before any child is written and cleared only after all three assignments
                // succeed. If a child setter throws, the flag stays true.
                _isDisDetailChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // The children are written in this fixed order inside one outer context. Each
                    // child setter still runs its own null handling, change check and name
                    // recording.
                    DisDetailDisSummary = value.DisSummary;
                    DisDetailDisInformations = value.DisInformations;
                    DisDetailObservations = value.Observations;
                    _isDisDetailChanging = false;
                }
            }
        }

        #endregion
        #region ExternalModuleExternalModuleNms

        /// <summary>
        /// A three-level AND: this flag, IsExternalModuleExternalModuleNmsEnabled,
        /// IsExternalModuleEnabled and IsPrescriptionDataContextEnabled must all be true. Any false
        /// along the chain makes this false.
        /// </summary>
        public bool IsExternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled
        {
            get { return _isexternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled && IsExternalModuleExternalModuleNmsEnabled; }
            set
            {
                if(_isexternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled == value) return;
                _isexternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled = value;
                RaiseIsExternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled();
            }
        }
        private void RaiseIsExternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled()
        {
            RaisePropertyChanged(() => IsExternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled);
        }

        #endregion
        #region ExternalModuleExternalModuleNms

        /// <summary>
        /// Plain bool leaf. Equality is by value, so writing the value already stored returns early
        /// without opening a context.
        /// </summary>
        public bool ExternalModuleExternalModuleNmsIsRequestNmsTransmission
        {
            get { return _externalModuleExternalModuleNmsIsRequestNmsTransmission; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                if (value == _externalModuleExternalModuleNmsIsRequestNmsTransmission) return;
                // Same pattern as the other leaves: open a context, add the exact property name,
                // then assign the field inside the block.
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    Pharmacy.Presentation.Context.PropertyContext.Current.Add("ExternalModuleExternalModuleNmsIsRequestNmsTransmission");
                    _externalModuleExternalModuleNmsIsRequestNmsTransmission = value;
                }
            }
        }

        /// <summary>
        /// Protected write path into the same field. It uses GetSafeContext and disposes only when
        /// the returned flag is true.
        /// </summary>
        protected bool IpExternalModuleExternalModuleNmsIsRequestNmsTransmission
        {
            set
            {
                if (value == _externalModuleExternalModuleNmsIsRequestNmsTransmission) return;
                Pharmacy.Presentation.Context.PropertyContext context;
                // The flag decides whether this setter disposes the context after the write below.
                bool dummy = Pharmacy.Presentation.Context.PropertyContext.GetSafeContext(this, out context, Infrastructure.DataContract.Enum.ContextViewModelEvent.All);
                context.Add("ExternalModuleExternalModuleNmsIsRequestNmsTransmission");
                _externalModuleExternalModuleNmsIsRequestNmsTransmission = value;
                if (dummy) context.Dispose();
            }
        }

        #endregion
        #region ExternalModuleExternalModuleNms

        /// <summary>
        /// Middle node under IsExternalModuleEnabled. Its value gates the request-transmission
        /// leaf's enablement.
        /// </summary>
        public bool IsExternalModuleExternalModuleNmsEnabled
        {
            get { return _isexternalModuleExternalModuleNmsEnabled && IsExternalModuleEnabled; }
            set
            {
                if(_isexternalModuleExternalModuleNmsEnabled == value) return;
                _isexternalModuleExternalModuleNmsEnabled = value;
                RaiseIsExternalModuleExternalModuleNmsEnabled();
            }
        }
        /// <summary>
        /// Re-announces the transmission leaf after this node's own name, because that leaf's
        /// getter reads this property.
        /// </summary>
        private void RaiseIsExternalModuleExternalModuleNmsEnabled()
        {
            RaisePropertyChanged(() => IsExternalModuleExternalModuleNmsEnabled);
            RaiseIsExternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled();
        }

        #endregion
        #region ExternalModuleExternalModuleNms

        /// <summary>
        /// ANDed with IsExternalModuleVisible. Hiding ExternalModule hides this node whatever its
        /// own flag holds.
        /// </summary>
        public bool IsExternalModuleExternalModuleNmsVisible
        {
            get { return _isexternalModuleExternalModuleNmsVisible && IsExternalModuleVisible; }
            set
            {
                if(_isexternalModuleExternalModuleNmsVisible == value) return;
                _isexternalModuleExternalModuleNmsVisible = value;
                RaiseIsExternalModuleExternalModuleNmsVisible();
            }
        }
        private void RaiseIsExternalModuleExternalModuleNmsVisible()
        {
            // Raises only this name and cascades to no child.
            RaisePropertyChanged(() => IsExternalModuleExternalModuleNmsVisible);
        }

        #endregion
        #region ExternalModuleExternalModuleNms

        /// <summary>
        /// Each read builds a new RxExternalModuleNmsDataContext around the current bool, so the
        /// returned object is a snapshot.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxExternalModuleNmsDataContext ExternalModuleExternalModuleNms
        {
            get { return new Pharmacy.DataContract.Prescription.RxExternalModuleNmsDataContext{IsRequestNmsTransmission = ExternalModuleExternalModuleNmsIsRequestNmsTransmission}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null is replaced by a default instance, so its IsRequestNmsTransmission value is
                // written to the leaf.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxExternalModuleNmsDataContext();
                // Cleared inside the using block after the leaf write succeeds, and left true if
                // that write throws.
                _isExternalModuleExternalModuleNmsChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    ExternalModuleExternalModuleNmsIsRequestNmsTransmission = value.IsRequestNmsTransmission;
                    _isExternalModuleExternalModuleNmsChanging = false;
                }
            }
        }

        #endregion
        #region ExternalModule

        /// <summary>
        /// Top-level node under IsPrescriptionDataContextEnabled. Its effective value flows into
        /// IsExternalModuleExternalModuleNmsEnabled and from there into the transmission leaf.
        /// </summary>
        public bool IsExternalModuleEnabled
        {
            get { return _isexternalModuleEnabled && IsPrescriptionDataContextEnabled; }
            set
            {
                if(_isexternalModuleEnabled == value) return;
                _isexternalModuleEnabled = value;
                RaiseIsExternalModuleEnabled();
            }
        }
        /// <summary>
        /// Cascades one level down. The Nms raise method in turn re-announces the transmission
        /// leaf, so one change here notifies three names.
        /// </summary>
        private void RaiseIsExternalModuleEnabled()
        {
            RaisePropertyChanged(() => IsExternalModuleEnabled);
            RaiseIsExternalModuleExternalModuleNmsEnabled();
        }

        #endregion
        #region ExternalModule

        /// <summary>
        /// Visibility root for ExternalModule, ANDed with IsPrescriptionDataContextVisible.
        /// </summary>
        public bool IsExternalModuleVisible
        {
            get { return _isexternalModuleVisible && IsPrescriptionDataContextVisible; }
            set
            {
                if(_isexternalModuleVisible == value) return;
                _isexternalModuleVisible = value;
                RaiseIsExternalModuleVisible();
            }
        }
        /// <summary>
        /// Re-announces the Nms node's visibility, which is derived from this property.
        /// </summary>
        private void RaiseIsExternalModuleVisible()
        {
            RaisePropertyChanged(() => IsExternalModuleVisible);
            RaiseIsExternalModuleExternalModuleNmsVisible();
        }

        #endregion
        #region ExternalModule

        /// <summary>
        /// Nests the Nms composite. One read allocates an RxExternalModuleDataContext and a fresh
        /// RxExternalModuleNmsDataContext inside it.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxExternalModuleDataContext ExternalModule
        {
            get { return new Pharmacy.DataContract.Prescription.RxExternalModuleDataContext{ExternalModuleNms = ExternalModuleExternalModuleNms}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null is replaced by a default; its ExternalModuleNms, even if null, is then
                // handled by the nested setter's own null check.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxExternalModuleDataContext();
                _isExternalModuleChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // Delegates to the nested composite setter, which opens its own context and
                    // writes the bool leaf.
                    ExternalModuleExternalModuleNms = value.ExternalModuleNms;
                    _isExternalModuleChanging = false;
                }
            }
        }

        #endregion
        #region ExternalCommunicationModuleExternalCommunicationErar

        /// <summary>
        /// Four-way AND: this flag, the Erar node, ExternalCommunicationModule and
        /// IsPrescriptionDataContextEnabled. A false at any level makes this false.
        /// </summary>
        public bool IsExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled
        {
            get { return _isexternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled && IsExternalCommunicationModuleExternalCommunicationErarEnabled; }
            set
            {
                if(_isexternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled == value) return;
                _isexternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled = value;
                RaiseIsExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled();
            }
        }
        /// <summary>
        /// Raises only this name; this leaf has no children.
        /// </summary>
        private void RaiseIsExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled()
        {
            RaisePropertyChanged(() => IsExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled);
        }

        #endregion
        #region ExternalCommunicationModuleExternalCommunicationErar

        /// <summary>
        /// Integer leaf compared by value. Writing the stored number, for example 0 over 0, returns
        /// before any context is created.
        /// </summary>
        public int ExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount
        {
            get { return _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                if (value == _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount) return;
                // The name is added and the field written inside one context, the same as the
                // other leaves.
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    Pharmacy.Presentation.Context.PropertyContext.Current.Add("ExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount");
                    _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount = value;
                }
            }
        }

        /// <summary>
        /// Protected write path into the same int field, using GetSafeContext with conditional
        /// disposal.
        /// </summary>
        protected int IpExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount
        {
            set
            {
                if (value == _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount) return;
                Pharmacy.Presentation.Context.PropertyContext context;
                // Only a true flag makes this setter dispose the context after the write below.
                bool dummy = Pharmacy.Presentation.Context.PropertyContext.GetSafeContext(this, out context, Infrastructure.DataContract.Enum.ContextViewModelEvent.All);
                context.Add("ExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount");
                _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount = value;
                if (dummy) context.Dispose();
            }
        }

        #endregion
        #region ExternalCommunicationModuleExternalCommunicationErar

        /// <summary>
        /// Middle node under IsExternalCommunicationModuleEnabled that gates the prescription-count
        /// leaf.
        /// </summary>
        public bool IsExternalCommunicationModuleExternalCommunicationErarEnabled
        {
            get { return _isexternalCommunicationModuleExternalCommunicationErarEnabled && IsExternalCommunicationModuleEnabled; }
            set
            {
                if(_isexternalCommunicationModuleExternalCommunicationErarEnabled == value) return;
                _isexternalCommunicationModuleExternalCommunicationErarEnabled = value;
                RaiseIsExternalCommunicationModuleExternalCommunicationErarEnabled();
            }
        }
        /// <summary>
        /// Re-announces the count leaf's enablement after this node's own name.
        /// </summary>
        private void RaiseIsExternalCommunicationModuleExternalCommunicationErarEnabled()
        {
            RaisePropertyChanged(() => IsExternalCommunicationModuleExternalCommunicationErarEnabled);
            RaiseIsExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled();
        }

        #endregion
        #region ExternalCommunicationModuleExternalCommunicationErar

        /// <summary>
        /// ANDed with IsExternalCommunicationModuleVisible.
        /// </summary>
        public bool IsExternalCommunicationModuleExternalCommunicationErarVisible
        {
            get { return _isexternalCommunicationModuleExternalCommunicationErarVisible && IsExternalCommunicationModuleVisible; }
            set
            {
                if(_isexternalCommunicationModuleExternalCommunicationErarVisible == value) return;
                _isexternalCommunicationModuleExternalCommunicationErarVisible = value;
                RaiseIsExternalCommunicationModuleExternalCommunicationErarVisible();
            }
        }
        /// <summary>
        /// Raises only this name and no child.
        /// </summary>
        private void RaiseIsExternalCommunicationModuleExternalCommunicationErarVisible()
        {
            RaisePropertyChanged(() => IsExternalCommunicationModuleExternalCommunicationErarVisible);
        }

        #endregion
        #region ExternalCommunicationModuleExternalCommunicationErar

        /// <summary>
        /// Each get snapshots the current count into a new RxExternalCommunicationERar, so edits to
        /// the returned object are not written back.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxExternalCommunicationERar ExternalCommunicationModuleExternalCommunicationErar
        {
            get { return new Pharmacy.DataContract.Prescription.RxExternalCommunicationERar{TorsaTroERarPrescriptionCount = ExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null becomes a default instance, so the count receives that default's
                // TorsaTroERarPrescriptionCount.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxExternalCommunicationERar();
                // Stays true if the count assignment throws, because it is cleared only after that
                // assignment inside the block.
                _isExternalCommunicationModuleExternalCommunicationErarChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    ExternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount = value.TorsaTroERarPrescriptionCount;
                    _isExternalCommunicationModuleExternalCommunicationErarChanging = false;
                }
            }
        }

        #endregion
        #region ExternalCommunicationModule

        /// <summary>
        /// Root of the external-communication branch, ANDed with IsPrescriptionDataContextEnabled.
        /// </summary>
        public bool IsExternalCommunicationModuleEnabled
        {
            get { return _isexternalCommunicationModuleEnabled && IsPrescriptionDataContextEnabled; }
            set
            {
                if(_isexternalCommunicationModuleEnabled == value) return;
                _isexternalCommunicationModuleEnabled = value;
                RaiseIsExternalCommunicationModuleEnabled();
            }
        }
        /// <summary>
        /// Cascades to the Erar node, which cascades to the count leaf, so one change here notifies
        /// three names.
        /// </summary>
        private void RaiseIsExternalCommunicationModuleEnabled()
        {
            RaisePropertyChanged(() => IsExternalCommunicationModuleEnabled);
            RaiseIsExternalCommunicationModuleExternalCommunicationErarEnabled();
        }

        #endregion
        #region ExternalCommunicationModule

        /// <summary>
        /// Visibility root of the branch, ANDed with IsPrescriptionDataContextVisible.
        /// </summary>
        public bool IsExternalCommunicationModuleVisible
        {
            get { return _isexternalCommunicationModuleVisible && IsPrescriptionDataContextVisible; }
            set
            {
                if(_isexternalCommunicationModuleVisible == value) return;
                _isexternalCommunicationModuleVisible = value;
                RaiseIsExternalCommunicationModuleVisible();
            }
        }
        /// <summary>
        /// Re-announces the Erar node's visibility, which reads this property.
        /// </summary>
        private void RaiseIsExternalCommunicationModuleVisible()
        {
            RaisePropertyChanged(() => IsExternalCommunicationModuleVisible);
            RaiseIsExternalCommunicationModuleExternalCommunicationErarVisible();
        }

        #endregion
        #region ExternalCommunicationModule

        /// <summary>
        /// One read allocates this context and a nested RxExternalCommunicationERar built by the
        /// Erar composite getter.
        /// </summary>
        public Pharmacy.DataContract.Prescription.RxExternalCommunicationDataContext ExternalCommunicationModule
        {
            get { return new Pharmacy.DataContract.Prescription.RxExternalCommunicationDataContext{ExternalCommunicationErar = ExternalCommunicationModuleExternalCommunicationErar}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null is replaced by a default; a null ExternalCommunicationErar inside it is
                // replaced again by the nested setter.
                if (value == null) value = new Pharmacy.DataContract.Prescription.RxExternalCommunicationDataContext();
                _isExternalCommunicationModuleChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // Delegates to the nested composite, which opens its own context around the
                    // count write.
                    ExternalCommunicationModuleExternalCommunicationErar = value.ExternalCommunicationErar;
                    _isExternalCommunicationModuleChanging = false;
                }
            }
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// The effective value needs this flag, IsRefreshOptionsRefreshOptionsEnabled,
        /// IsRefreshOptionsEnabled and IsPrescriptionDataContextEnabled to all be true.
        /// </summary>
        public bool IsRefreshOptionsRefreshOptionsRefreshProductEnabled
        {
            get { return _isrefreshOptionsRefreshOptionsRefreshProductEnabled && IsRefreshOptionsRefreshOptionsEnabled; }
            set
            {
                if(_isrefreshOptionsRefreshOptionsRefreshProductEnabled == value) return;
                _isrefreshOptionsRefreshOptionsRefreshProductEnabled = value;
                RaiseIsRefreshOptionsRefreshOptionsRefreshProductEnabled();
            }
        }
        private void RaiseIsRefreshOptionsRefreshOptionsRefreshProductEnabled()
        {
            // Raises only this name; the product leaf has no children.
            RaisePropertyChanged(() => IsRefreshOptionsRefreshOptionsRefreshProductEnabled);
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// Three-state leaf: null, true or false. The lifted == treats null and null as equal but
        /// null and false as different, so switching from unset to false is recorded as a change.
        /// </summary>
        public bool? RefreshOptionsRefreshOptionsRefreshProduct
        {
            get { return _refreshOptionsRefreshOptionsRefreshProduct; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Returns early only when both the value and its null state match the stored
                // field.
                if (value == _refreshOptionsRefreshOptionsRefreshProduct) return;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    Pharmacy.Presentation.Context.PropertyContext.Current.Add("RefreshOptionsRefreshOptionsRefreshProduct");
                    _refreshOptionsRefreshOptionsRefreshProduct = value;
                }
            }
        }

        /// <summary>
        /// Protected write path for the same nullable field, using the same lifted comparison and
        /// conditional disposal.
        /// </summary>
        protected bool? IpRefreshOptionsRefreshOptionsRefreshProduct
        {
            set
            {
                if (value == _refreshOptionsRefreshOptionsRefreshProduct) return;
                Pharmacy.Presentation.Context.PropertyContext context;
                // The flag from GetSafeContext decides whether this setter disposes the context
                // after writing.
                bool dummy = Pharmacy.Presentation.Context.PropertyContext.GetSafeContext(this, out context, Infrastructure.DataContract.Enum.ContextViewModelEvent.All);
                context.Add("RefreshOptionsRefreshOptionsRefreshProduct");
                _refreshOptionsRefreshOptionsRefreshProduct = value;
                if (dummy) context.Dispose();
            }
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// Same four-level AND as the product flag, applied to the sig leaf.
        /// </summary>
        public bool IsRefreshOptionsRefreshOptionsRefreshSigEnabled
        {
            get { return _isrefreshOptionsRefreshOptionsRefreshSigEnabled && IsRefreshOptionsRefreshOptionsEnabled; }
            set
            {
                if(_isrefreshOptionsRefreshOptionsRefreshSigEnabled == value) return;
                _isrefreshOptionsRefreshOptionsRefreshSigEnabled = value;
                RaiseIsRefreshOptionsRefreshOptionsRefreshSigEnabled();
            }
        }
        /// <summary>
        /// Raises only this name and cascades to no child.
        /// </summary>
        private void RaiseIsRefreshOptionsRefreshOptionsRefreshSigEnabled()
        {
            RaisePropertyChanged(() => IsRefreshOptionsRefreshOptionsRefreshSigEnabled);
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// Nullable leaf with the same three-state comparison as RefreshProduct: null to false
        /// counts as a change, null to null does not.
        /// </summary>
        public bool? RefreshOptionsRefreshOptionsRefreshSig
        {
            get { return _refreshOptionsRefreshOptionsRefreshSig; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                if (value == _refreshOptionsRefreshOptionsRefreshSig) return;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    Pharmacy.Presentation.Context.PropertyContext.Current.Add("RefreshOptionsRefreshOptionsRefreshSig");
                    _refreshOptionsRefreshOptionsRefreshSig = value;
                }
            }
        }

        /// <summary>
        /// Protected write path into the same field as the public sig setter.
        /// </summary>
        protected bool? IpRefreshOptionsRefreshOptionsRefreshSig
        {
            set
            {
                if (value == _refreshOptionsRefreshOptionsRefreshSig) return;
                Pharmacy.Presentation.Context.PropertyContext context;
                // Only a true flag makes this setter dispose the context after the write below.
                bool dummy = Pharmacy.Presentation.Context.PropertyContext.GetSafeContext(this, out context, Infrastructure.DataContract.Enum.ContextViewModelEvent.All);
                context.Add("RefreshOptionsRefreshOptionsRefreshSig");
                _refreshOptionsRefreshOptionsRefreshSig = value;
                if (dummy) context.Dispose();
            }
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// Middle node gating both refresh leaves, ANDed with IsRefreshOptionsEnabled.
        /// </summary>
        public bool IsRefreshOptionsRefreshOptionsEnabled
        {
            get { return _isrefreshOptionsRefreshOptionsEnabled && IsRefreshOptionsEnabled; }
            set
            {
                if(_isrefreshOptionsRefreshOptionsEnabled == value) return;
                _isrefreshOptionsRefreshOptionsEnabled = value;
                RaiseIsRefreshOptionsRefreshOptionsEnabled();
            }
        }
        /// <summary>
        /// Re-announces both leaves, product then sig, because each leaf's getter reads this
        /// property.
        /// </summary>
        private void RaiseIsRefreshOptionsRefreshOptionsEnabled()
        {
            RaisePropertyChanged(() => IsRefreshOptionsRefreshOptionsEnabled);
            RaiseIsRefreshOptionsRefreshOptionsRefreshProductEnabled();
            RaiseIsRefreshOptionsRefreshOptionsRefreshSigEnabled();
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// ANDed with IsRefreshOptionsVisible.
        /// </summary>
        public bool IsRefreshOptionsRefreshOptionsVisible
        {
            get { return _isrefreshOptionsRefreshOptionsVisible && IsRefreshOptionsVisible; }
            set
            {
                if(_isrefreshOptionsRefreshOptionsVisible == value) return;
                _isrefreshOptionsRefreshOptionsVisible = value;
                RaiseIsRefreshOptionsRefreshOptionsVisible();
            }
        }
        /// <summary>
        /// Raises only this name and calls no child raise method.
        /// </summary>
        private void RaiseIsRefreshOptionsRefreshOptionsVisible()
        {
            RaisePropertyChanged(() => IsRefreshOptionsRefreshOptionsVisible);
        }

        #endregion
        #region RefreshOptionsRefreshOptions

        /// <summary>
        /// Each get packs both nullable leaves into a new PrescriptionRefreshOptions, keeping nulls
        /// as nulls.
        /// </summary>
        public Pharmacy.DataContract.Prescription.PrescriptionRefreshOptions RefreshOptionsRefreshOptions
        {
            get { return new Pharmacy.DataContract.Prescription.PrescriptionRefreshOptions{RefreshProduct = RefreshOptionsRefreshOptionsRefreshProduct, RefreshSig = RefreshOptionsRefreshOptionsRefreshSig}; }
            [Infrastructure.WPF.NotifyWhenDirty]
            set
            {
                // Null becomes a default PrescriptionRefreshOptions, so both leaves receive that
                // default's values.
                if (value == null) value = new Pharmacy.DataContract.Prescription.PrescriptionRefreshOptions();
                // Cleared only after both leaf assignments succeed. If either throws, the flag
                // stays true.
                _isRefreshOptionsRefreshOptionsChanging = true;
                using (new Pharmacy.Presentation.Context.PropertyContext(this, Infrastructure.DataContract.Enum.ContextViewModelEvent.All))
                {
                    // Product is written before Sig. Each leaf setter records its own name only
                    // when its value actually changes.
                    RefreshOptionsRefreshOptionsRefreshProduct = value.RefreshProduct;
                    RefreshOptionsRefreshOptionsRefreshSig = value.RefreshSig;
                    _isRefreshOptionsRefreshOptionsChanging = false;
                }
            }
        }

        #endregion
        #region RefreshOptions

        /// <summary>
        /// Root of the refresh branch, ANDed with IsPrescriptionDataContextEnabled.
        /// </summary>
        public bool IsRefreshOptionsEnabled
        {
            get { return _isrefreshOptionsEnabled && IsPrescriptionDataContextEnabled; }
            set
            {
                if(_isrefreshOptionsEnabled == value) return;
                _isrefreshOptionsEnabled = value;
                RaiseIsRefreshOptionsEnabled();
            }
        }
        /// <summary>
        /// Cascades to the RefreshOptions node, which re-announces both leaves, so one change here
        /// notifies four names.
        /// </summary>
        private void RaiseIsRefreshOptionsEnabled()
        {
            RaisePropertyChanged(() => IsRefreshOptionsEnabled);
            RaiseIsRefreshOptionsRefreshOptionsEnabled();
        }

        #endregion
        #region RefreshOptions

        /// <summary>
        /// Visibility root of the refresh branch, ANDed with IsPrescriptionDataContextVisible.
        /// </summary>
        public bool IsRefreshOptionsVisible
        {
            get { return _isrefreshOptionsVisible && IsPrescriptionDataContextVisible; }
            set
            {
                if(_isrefreshOptionsVisible == value) return;
                _isrefreshOptionsVisible = value;
                RaiseIsRefreshOptionsVisible();
            }
        }
        /// <summary>
        /// Re-announces the child node's visibility, which is derived from this property.
        /// </summary>
        private void RaiseIsRefreshOptionsVisible()
        {
            RaisePropertyChanged(() => IsRefreshOptionsVisible);
            RaiseIsRefreshOptionsRefreshOptionsVisible();
        }

        #endregion
    }
}
