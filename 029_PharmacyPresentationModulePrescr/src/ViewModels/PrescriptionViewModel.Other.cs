/*
 * Exposes the prescription's other-detail fields to WPF bindings, each as a small group of members
 * around one backing field. An enabled flag reads true only while both its own stored flag and
 * IsOtherDetailEnabled are true, and raises PropertyChanged for its own name when the stored flag
 * changes. A public value setter ignores unchanged input, then opens a new PropertyContext marked
 * Business and DataChanged, records the property name and stores the value. A protected Ip setter
 * does the same through PropertyContext.GetSafeContext and disposes that context only when the
 * call returns true. Two flags, dispensing options from prescription and compliance pack
 * inclusion, also refresh the dispensing option grid, and the second also reprices, but only when
 * set through the public setter outside the three changing states.
 */
using System;
using System.Windows;
using EO.Wpf;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Unity;
using Microsoft.VisualBasic;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region OtherDetails - Related Members

        #region ProfessionalServiceId Property
        /// <summary>
        /// Nullable professional service id. The lifted == treats two nulls as equal, so assigning
        /// null while the field is already null returns before any context is opened, and nothing
        /// is recorded.
        /// </summary>
        public long? OtherDetailProfessionalServiceId
        {
            get { return _otherDetailProfessionalServiceId; }
            [NotifyWhenDirty]
            set 
            {
                if (value == _otherDetailProfessionalServiceId) return;
                // The using block disposes the context when the block ends, including when Add or
                // the assignment throws.
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    // The name is recorded before the field is assigned, so if Add throws, the
                    // field keeps its old value.
                    PropertyContext.Current.Add("OtherDetailProfessionalServiceId");
                    _otherDetailProfessionalServiceId = value;
                }
            }
        }
        /// <summary>
        /// Write-only counterpart with the same equality check and the same event flags. Instead of
        /// always creating a context with new, it gets one from GetSafeContext together with a flag
        /// that decides whether this setter disposes it.
        /// </summary>
        protected long? IpOtherDetailProfessionalServiceId
        {
            set
            {
                if (value == _otherDetailProfessionalServiceId)
                    return;
                PropertyContext oldContext;
                // The returned flag alone controls the Dispose below: when true, this setter
                // disposes oldContext after assigning; when false, the context is left open here.
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailProfessionalServiceId");
                _otherDetailProfessionalServiceId = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region ReleaseStatus Property
        /// <summary>
        /// Combined getter: a stored true is still read as false while IsOtherDetailEnabled is
        /// false. For example, stored true with IsOtherDetailEnabled false yields false, and the
        /// same stored value yields true once IsOtherDetailEnabled is true.
        /// </summary>
        public bool IsOtherDetailReleaseStatusEnabled
        {
            get { return _isotherDetailReleaseStatusEnabled && IsOtherDetailEnabled; }
            set
            {
                // Compares the stored flag, not the combined getter result. Setting true while
                // IsOtherDetailEnabled is false therefore stores true and raises the notification,
                // even though the getter keeps returning false.
                if (_isotherDetailReleaseStatusEnabled == value) return;
                _isotherDetailReleaseStatusEnabled = value;
                RaiseIsOtherDetailReleaseStatusEnabled();
            }
        }

        /// <summary>
        /// The property name is a string literal, so renaming IsOtherDetailReleaseStatusEnabled
        /// also requires changing this string, or listeners stop being told about the change.
        /// </summary>
        private void RaiseIsOtherDetailReleaseStatusEnabled()
        {
            RaisePropertyChanged("IsOtherDetailReleaseStatusEnabled");
        }


        /// <summary>
        /// Nullable ReleaseStatus. Under the lifted ==, null and any set status are different, so
        /// clearing the status counts as a change and is recorded in the context.
        /// </summary>
        public ReleaseStatus? OtherDetailReleaseStatus
        {
            get { return _otherDetailReleaseStatus; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailReleaseStatus) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailReleaseStatus");
                    _otherDetailReleaseStatus = value;
                }
            }
        }
        /// <summary>
        /// Records the same name as the public setter, so a change through either path is reported
        /// as OtherDetailReleaseStatus.
        /// </summary>
        protected ReleaseStatus? IpOtherDetailReleaseStatus
        {
            set
            {
                if (value == _otherDetailReleaseStatus)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailReleaseStatus");
                _otherDetailReleaseStatus = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region Account Property
        /// <summary>
        /// Same rule as the other enabled flags: the stored flag ANDed with IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailAccountEnabled
        {
            get { return _isotherDetailAccountEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailAccountEnabled == value) return;
                _isotherDetailAccountEnabled = value;
                RaiseIsOtherDetailAccountEnabled();
            }
        }

        private void RaiseIsOtherDetailAccountEnabled()
        {
            RaisePropertyChanged("IsOtherDetailAccountEnabled");
        }


        /// <summary>
        /// Nullable Guid account, compared by value. A different Guid? holding the same id returns
        /// early, and null against a set id counts as a change.
        /// </summary>
        public Guid? OtherDetailAccount
        {
            get { return _otherDetailAccount; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailAccount) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailAccount");
                    _otherDetailAccount = value;
                }
            }
        }
        /// <summary>
        /// Same value comparison as the public setter, so both paths agree on when the account has
        /// not changed.
        /// </summary>
        protected Guid? IpOtherDetailAccount
        {
            set
            {
                if (value == _otherDetailAccount)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailAccount");
                _otherDetailAccount = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region IsDispensingOptionsFromPrescription Property
        /// <summary>
        /// Follow-up for the dispensing-options flag. Only the public setter calls it, and only
        /// when none of the three changing flags is set; the Ip setter never calls it.
        /// </summary>
        private void OtherDetailIsDispensingOptionsFromPrescriptionChanged()
        {
            RefreshOtherDispensingOptionGrid();
        }
        /// <summary>
        /// The getter returns false while IsOtherDetailEnabled is false, whatever the stored flag
        /// holds.
        /// </summary>
        public bool IsOtherDetailIsDispensingOptionsFromPrescriptionEnabled
        {
            get { return _isotherDetailIsDispensingOptionsFromPrescriptionEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailIsDispensingOptionsFromPrescriptionEnabled == value) return;
                _isotherDetailIsDispensingOptionsFromPrescriptionEnabled = value;
                RaiseIsOtherDetailIsDispensingOptionsFromPrescriptionEnabled();
            }
        }

        private void RaiseIsOtherDetailIsDispensingOptionsFromPrescriptionEnabled()
        {
            RaisePropertyChanged("IsOtherDetailIsDispensingOptionsFromPrescriptionEnabled");
        }


        /// <summary>
        /// Besides recording and storing the value, this setter can refresh the dispensing option
        /// grid. That refresh happens inside the open context, before the using block disposes it.
        /// </summary>
        public bool OtherDetailIsDispensingOptionsFromPrescription
        {
            get { return _otherDetailIsDispensingOptionsFromPrescription; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailIsDispensingOptionsFromPrescription) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailIsDispensingOptionsFromPrescription");
                    _otherDetailIsDispensingOptionsFromPrescription = value;
                    // While the data context is being switched, or while the other or other-detail
                    // data is being changed, the value and name are still recorded, but the grid
                    // refresh is skipped. The return leaves the using block, which still disposes
                    // the context.
                    if (_isPrescriptionDataContextChanging || _isOtherChanging || _isOtherDetailChanging)
                    {
                        return;
                    }
                    // Runs only for a direct change outside those three states, and it runs before
                    // the context is disposed at the end of the using block.
                    OtherDetailIsDispensingOptionsFromPrescriptionChanged();
                }
            }
        }
        /// <summary>
        /// Stores the flag without calling OtherDetailIsDispensingOptionsFromPrescriptionChanged,
        /// whatever the changing flags are, so a value set this way does not refresh the grid.
        /// </summary>
        protected bool IpOtherDetailIsDispensingOptionsFromPrescription
        {
            set
            {
                if (value == _otherDetailIsDispensingOptionsFromPrescription)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailIsDispensingOptionsFromPrescription");
                _otherDetailIsDispensingOptionsFromPrescription = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region CanDeleteService Property
        /// <summary>
        /// Enabled state for the delete-service flag; reads false whenever IsOtherDetailEnabled is
        /// false.
        /// </summary>
        public bool IsOtherDetailCanDeleteServiceEnabled
        {
            get { return _isotherDetailCanDeleteServiceEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailCanDeleteServiceEnabled == value) return;
                _isotherDetailCanDeleteServiceEnabled = value;
                RaiseIsOtherDetailCanDeleteServiceEnabled();
            }
        }

        private void RaiseIsOtherDetailCanDeleteServiceEnabled()
        {
            RaisePropertyChanged("IsOtherDetailCanDeleteServiceEnabled");
        }


        /// <summary>
        /// Plain boolean with no follow-up action: the setter only records the name and stores the
        /// value.
        /// </summary>
        public bool OtherDetailCanDeleteService
        {
            get { return _otherDetailCanDeleteService; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailCanDeleteService) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailCanDeleteService");
                    _otherDetailCanDeleteService = value;
                }
            }
        }
        /// <summary>
        /// Mirrors the public setter through GetSafeContext, disposing the context only when that
        /// call returns true.
        /// </summary>
        protected bool IpOtherDetailCanDeleteService
        {
            set
            {
                if (value == _otherDetailCanDeleteService)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailCanDeleteService");
                _otherDetailCanDeleteService = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region ServiceType Property
        /// <summary>
        /// Enabled state for the service type selector, combined with IsOtherDetailEnabled like the
        /// other flags.
        /// </summary>
        public bool IsOtherDetailServiceTypeEnabled
        {
            get { return _isotherDetailServiceTypeEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailServiceTypeEnabled == value) return;
                _isotherDetailServiceTypeEnabled = value;
                RaiseIsOtherDetailServiceTypeEnabled();
            }
        }

        private void RaiseIsOtherDetailServiceTypeEnabled()
        {
            RaisePropertyChanged("IsOtherDetailServiceTypeEnabled");
        }


        /// <summary>
        /// Holds a ListItemDataContract reference rather than a value type, so the setters test
        /// identity instead of using ==.
        /// </summary>
        public ListItemDataContract OtherDetailServiceType
        {
            get { return _otherDetailServiceType; }
            [NotifyWhenDirty]
            set
            {
                // ReferenceEquals means a different instance with identical content still counts
                // as a change and is recorded. Assigning the same instance again returns early,
                // and null against null also returns early.
                if (ReferenceEquals(value, _otherDetailServiceType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailServiceType");
                    _otherDetailServiceType = value;
                }
            }
        }
        /// <summary>
        /// Also uses ReferenceEquals, so both setters agree on which assignments are skipped.
        /// </summary>
        protected ListItemDataContract IpOtherDetailServiceType
        {
            set
            {
                if (ReferenceEquals(value, _otherDetailServiceType))
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailServiceType");
                _otherDetailServiceType = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region BatchManagementStatus Property
        /// <summary>
        /// Enabled state for batch management status, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailBatchManagementStatusEnabled
        {
            get { return _isotherDetailBatchManagementStatusEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailBatchManagementStatusEnabled == value) return;
                _isotherDetailBatchManagementStatusEnabled = value;
                RaiseIsOtherDetailBatchManagementStatusEnabled();
            }
        }

        private void RaiseIsOtherDetailBatchManagementStatusEnabled()
        {
            RaisePropertyChanged("IsOtherDetailBatchManagementStatusEnabled");
        }


        /// <summary>
        /// Non-nullable BatchManagementStatus, compared by value with ==. It has no null state, so
        /// it cannot be cleared the way the nullable release status can.
        /// </summary>
        public BatchManagementStatus OtherDetailBatchManagementStatus
        {
            get { return _otherDetailBatchManagementStatus; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailBatchManagementStatus) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailBatchManagementStatus");
                    _otherDetailBatchManagementStatus = value;
                }
            }
        }
        /// <summary>
        /// Same value comparison and recording name as the public setter.
        /// </summary>
        protected BatchManagementStatus IpOtherDetailBatchManagementStatus
        {
            set
            {
                if (value == _otherDetailBatchManagementStatus)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailBatchManagementStatus");
                _otherDetailBatchManagementStatus = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region PrintOptionNbLabel Property
        /// <summary>
        /// Enabled state for the label count, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailPrintOptionNbLabelEnabled
        {
            get { return _isotherDetailPrintOptionNbLabelEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailPrintOptionNbLabelEnabled == value) return;
                _isotherDetailPrintOptionNbLabelEnabled = value;
                RaiseIsOtherDetailPrintOptionNbLabelEnabled();
            }
        }

        private void RaiseIsOtherDetailPrintOptionNbLabelEnabled()
        {
            RaisePropertyChanged("IsOtherDetailPrintOptionNbLabelEnabled");
        }

        /// <summary>
        /// The only property in this group that carries DataContractAssociation, tying it to
        /// PrintOptionNbLabel on RxOtherDetails.
        /// </summary>
        [DataContractAssociation(typeof (RxOtherDetails), "PrintOptionNbLabel")]
        public int OtherDetailPrintOptionNbLabel
        {
            get { return _otherDetailPrintOptionNbLabel; }
            [NotifyWhenDirty]
            set
            {
                // No range check: zero or negative label counts are stored as given. The only test
                // is equality with the current count.
                if (value == _otherDetailPrintOptionNbLabel) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailPrintOptionNbLabel");
                    _otherDetailPrintOptionNbLabel = value;
                }
            }
        }
        /// <summary>
        /// Same int comparison as the public setter, with no range check either.
        /// </summary>
        protected int IpOtherDetailPrintOptionNbLabel
        {
            set
            {
                if (value == _otherDetailPrintOptionNbLabel)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailPrintOptionNbLabel");
                _otherDetailPrintOptionNbLabel = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region IsIncludedInCompliancePack Property
        /// <summary>
        /// Follow-up for compliance pack inclusion. It refreshes the dispensing option grid,
        /// updates compliance pack pricing, and reruns the detail pricing calculation for quantity
        /// changes. Only the public setter calls it, and only outside the three changing states.
        /// </summary>
        private void OtherDetailIsIncludedInCompliancePackChanged()
        {
            RefreshOtherDispensingOptionGrid();
            UpdateCompliancePackPricing();
            DetailPricingCalculatePricingOnDetailQuantitiesChanged();
        }
        /// <summary>
        /// Enabled state for the inclusion flag; a stored true is read as false while
        /// IsOtherDetailEnabled is false.
        /// </summary>
        public bool IsOtherDetailIsIncludedInCompliancePackEnabled
        {
            get { return _isotherDetailIsIncludedInCompliancePackEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailIsIncludedInCompliancePackEnabled == value) return;
                _isotherDetailIsIncludedInCompliancePackEnabled = value;
                RaiseIsOtherDetailIsIncludedInCompliancePackEnabled();
            }
        }

        private void RaiseIsOtherDetailIsIncludedInCompliancePackEnabled()
        {
            RaisePropertyChanged("IsOtherDetailIsIncludedInCompliancePackEnabled");
        }


        /// <summary>
        /// One of the two flags in this group whose public setter triggers more work. Here the
        /// follow-up is the grid refresh plus both pricing steps.
        /// </summary>
        public bool OtherDetailIsIncludedInCompliancePack
        {
            get { return _otherDetailIsIncludedInCompliancePack; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailIsIncludedInCompliancePack) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailIsIncludedInCompliancePack");
                    _otherDetailIsIncludedInCompliancePack = value;
                    // The same three changing flags as the dispensing-options setter suppress the
                    // grid refresh and pricing, but the new value and the recorded name are kept.
                    if (_isPrescriptionDataContextChanging || _isOtherChanging || _isOtherDetailChanging)
                    {
                        return;
                    }
                    // Runs inside the open context, so the refresh and both pricing steps finish
                    // before the using block disposes it.
                    OtherDetailIsIncludedInCompliancePackChanged();
                }
            }
        }
        /// <summary>
        /// Stores the flag without calling OtherDetailIsIncludedInCompliancePackChanged, so
        /// changing inclusion this way neither refreshes the grid nor recalculates pricing.
        /// </summary>
        protected bool IpOtherDetailIsIncludedInCompliancePack
        {
            set
            {
                if (value == _otherDetailIsIncludedInCompliancePack)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailIsIncludedInCompliancePack");
                _otherDetailIsIncludedInCompliancePack = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region IsExcludedInCompliancePack Property
        /// <summary>
        /// Enabled state for the exclusion flag, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailIsExcludedInCompliancePackEnabled
        {
            get { return _isotherDetailIsExcludedInCompliancePackEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailIsExcludedInCompliancePackEnabled == value) return;
                _isotherDetailIsExcludedInCompliancePackEnabled = value;
                RaiseIsOtherDetailIsExcludedInCompliancePackEnabled();
            }
        }

        private void RaiseIsOtherDetailIsExcludedInCompliancePackEnabled()
        {
            RaisePropertyChanged("IsOtherDetailIsExcludedInCompliancePackEnabled");
        }


        /// <summary>
        /// Stored separately from OtherDetailIsIncludedInCompliancePack. Neither setter here
        /// touches the other field, so both flags can be true at the same time.
        /// </summary>
        public bool OtherDetailIsExcludedInCompliancePack
        {
            get { return _otherDetailIsExcludedInCompliancePack; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailIsExcludedInCompliancePack) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailIsExcludedInCompliancePack");
                    _otherDetailIsExcludedInCompliancePack = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as the other Ip setters; it does not call a follow-up.
        /// </summary>
        protected bool IpOtherDetailIsExcludedInCompliancePack
        {
            set
            {
                if (value == _otherDetailIsExcludedInCompliancePack)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailIsExcludedInCompliancePack");
                _otherDetailIsExcludedInCompliancePack = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region IncludeInMar Property
        /// <summary>
        /// Enabled state for the MAR inclusion flag, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailIncludeInMarEnabled
        {
            get { return _isotherDetailIncludeInMarEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailIncludeInMarEnabled == value) return;
                _isotherDetailIncludeInMarEnabled = value;
                RaiseIsOtherDetailIncludeInMarEnabled();
            }
        }

        private void RaiseIsOtherDetailIncludeInMarEnabled()
        {
            RaisePropertyChanged("IsOtherDetailIncludeInMarEnabled");
        }


        /// <summary>
        /// Plain boolean with no follow-up action, compared by value.
        /// </summary>
        public bool OtherDetailIncludeInMar
        {
            get { return _otherDetailIncludeInMar; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailIncludeInMar) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailIncludeInMar");
                    _otherDetailIncludeInMar = value;
                }
            }
        }
        /// <summary>
        /// Same recording name as the public setter, so both paths report as
        /// OtherDetailIncludeInMar.
        /// </summary>
        protected bool IpOtherDetailIncludeInMar
        {
            set
            {
                if (value == _otherDetailIncludeInMar)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailIncludeInMar");
                _otherDetailIncludeInMar = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region ExternalProviders Property
        /// <summary>
        /// Enabled state for the external providers list, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailExternalProvidersEnabled
        {
            get { return _isotherDetailExternalProvidersEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailExternalProvidersEnabled == value) return;
                _isotherDetailExternalProvidersEnabled = value;
                RaiseIsOtherDetailExternalProvidersEnabled();
            }
        }

        private void RaiseIsOtherDetailExternalProvidersEnabled()
        {
            RaisePropertyChanged("IsOtherDetailExternalProvidersEnabled");
        }


        /// <summary>
        /// Guid array compared with ==, which for arrays tests reference identity. A new array with
        /// the same ids counts as a change and is recorded. Editing elements of the current array
        /// in place never passes through the setter, so nothing is recorded for it.
        /// </summary>
        public Guid[] OtherDetailExternalProviders
        {
            get { return _otherDetailExternalProviders; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailExternalProviders) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailExternalProviders");
                    _otherDetailExternalProviders = value;
                }
            }
        }
        /// <summary>
        /// Uses the same reference comparison, so assigning the same array instance again is
        /// skipped here too.
        /// </summary>
        protected Guid[] IpOtherDetailExternalProviders
        {
            set
            {
                if (value == _otherDetailExternalProviders)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailExternalProviders");
                _otherDetailExternalProviders = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region AutoRefill Property
        /// <summary>
        /// Enabled state for auto refill, gated by IsOtherDetailEnabled.
        /// </summary>
        public bool IsOtherDetailAutoRefillEnabled
        {
            get { return _isotherDetailAutoRefillEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailAutoRefillEnabled == value) return;
                _isotherDetailAutoRefillEnabled = value;
                RaiseIsOtherDetailAutoRefillEnabled();
            }
        }

        private void RaiseIsOtherDetailAutoRefillEnabled()
        {
            RaisePropertyChanged("IsOtherDetailAutoRefillEnabled");
        }


        /// <summary>
        /// Plain boolean with no follow-up action. Setting it does not touch
        /// OtherDetailAutoRefillUniqueId.
        /// </summary>
        public bool OtherDetailAutoRefill
        {
            get { return _otherDetailAutoRefill; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailAutoRefill) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailAutoRefill");
                    _otherDetailAutoRefill = value;
                }
            }
        }
        /// <summary>
        /// Same value comparison and recording name as the public setter.
        /// </summary>
        protected bool IpOtherDetailAutoRefill
        {
            set
            {
                if (value == _otherDetailAutoRefill)
                    return;
                PropertyContext oldContext;
                var counter = PropertyContext.GetSafeContext(this, out oldContext,
                                                             ContextViewModelEvent.Business |
                                                             ContextViewModelEvent.DataChanged);
                oldContext.Add("OtherDetailAutoRefill");
                _otherDetailAutoRefill = value;
                if (counter)
                    oldContext.Dispose();
            }
        }
        #endregion

        #region AutoRefillUniqueId Property
        /// <summary>
        /// Enabled state for the auto-refill id, gated by IsOtherDetailEnabled like the other
        /// flags.
        /// </summary>
        public bool IsOtherDetailAutoRefillUniqueIdEnabled
        {
            get { return _isotherDetailAutoRefillUniqueIdEnabled && IsOtherDetailEnabled; }
            set
            {
                if (_isotherDetailAutoRefillUniqueIdEnabled == value) return;
                _isotherDetailAutoRefillUniqueIdEnabled = value;
                RaiseIsOtherDetailAutoRefillUniqueIdEnabled();
            }
        }

        private void RaiseIsOtherDetailAutoRefillUniqueIdEnabled()
        {
            RaisePropertyChanged("IsOtherDetailAutoRefillUniqueIdEnabled");
        }


        /// <summary>
        /// Nullable Guid compared by value. This region defines no Ip setter for the id, so here it
        /// can only be changed through this setter, which always opens its own new context.
        /// </summary>
        public Guid? OtherDetailAutoRefillUniqueId
        {
            get { return _otherDetailAutoRefillUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (value == _otherDetailAutoRefillUniqueId) return;
                using (new PropertyContext(this, ContextViewModelEvent.Business | ContextViewModelEvent.DataChanged))
                {
                    PropertyContext.Current.Add("OtherDetailAutoRefillUniqueId");
                    _otherDetailAutoRefillUniqueId = value;
                }
            }
        }
        #endregion

        #endregion
    }
}
