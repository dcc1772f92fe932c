/*
 * Exposes a prescription's pricing detail as separately bindable properties, along with enabled
 * and visible flags for the pricing, vaccine administration and admin-service detail sections.
 * Each pricing value has two write paths over one backing field: a public setter that opens its
 * own PropertyContext, and a protected Ip-prefixed setter that joins a context already open or
 * creates one. DetailPricing converts between these fields and an RxPricing object. While it
 * copies, _isDetailPricingChanging stays set, so the special service fee recalculation is skipped,
 * and a single claims, taxes and descriptions refresh runs at the end. Enabled getters AND their
 * own flag with the parent section's flag, so raising the pricing section's change also raises
 * each dependent flag listed with it.
 */
using System;
using System.Linq;

using System.Windows;

using Infrastructure.Common;
using Infrastructure.Client;
using Infrastructure.WPF;
using Infrastructure.Workflow.Client;
using Infrastructure.DataContract.Enum;

using Pharmacy.Common;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Claim;

using Pharmacy.Presentation;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Module.Prescription.Common;
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Presentation-Module Prescription view model.
    /// </summary>
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, INavigationService, IPrescriptionViewModel, IDashboardEventProvider
    {
        #region DetailPricingSupplierUniqueId

        /// <summary>
        /// Gets and sets DetailPricingSupplierUniqueId
        /// </summary>
        public Guid? DetailPricingSupplierUniqueId
        {
            get
            {
                // Returns the stored id as is; null means no supplier id is set.
                return _detailPricingSupplierUniqueId;
            }
            // Public write path, marked NotifyWhenDirty, that records the change through its own
            // PropertyContext rather than calling RaisePropertyChanged.
            [NotifyWhenDirty]
            set
            {
                // Lifted Guid? equality: null equals null, so clearing an already empty id does
                // nothing, while null to a Guid, or one Guid to another, goes on to be recorded.
                if (value == _detailPricingSupplierUniqueId)
                {
                    return;
                }
                // The using block disposes this context as soon as the field is written, so the
                // name added below belongs to a context this setter opened and ended.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    // The name is added through the ambient PropertyContext.Current instead of a
                    // local variable holding the new context.
                    PropertyContext.Current.Add("DetailPricingSupplierUniqueId");

                    _detailPricingSupplierUniqueId = value;
                }
            }
        }


        #region IpDetailPricingSupplierUniqueId

        /// <summary>
        /// Sets IpDetailPricingSupplierUniqueId
        /// </summary>
        protected Guid? IpDetailPricingSupplierUniqueId
        {
            // Protected write path with no NotifyWhenDirty attribute; it writes the same backing
            // field as DetailPricingSupplierUniqueId and skips equal values the same way.
            set
            {
                if (value == _detailPricingSupplierUniqueId)
                {
                    return;
                }
                PropertyContext propertyContext;

                // GetSafeContext always hands back a context through the out parameter; the
                // returned flag tells this setter whether it owns that context and must dispose
                // it.
                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                // Registers the public property's name, not the Ip name, so the change is reported
                // as DetailPricingSupplierUniqueId whichever path wrote it.
                propertyContext.Add("DetailPricingSupplierUniqueId");

                _detailPricingSupplierUniqueId = value;

                // Only a context this call created is disposed, so a context opened earlier by a
                // caller stays open for the rest of that caller's changes.
                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingSupplierNameEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingSupplierNameEnabled
        /// </summary>
        public bool IsDetailPricingSupplierNameEnabled
        {
            get
            {
                // Effective value is this flag AND IsDetailPricingEnabled, which in turn needs
                // IsDetailEnabled; for example, own flag true with _isdetailPricingEnabled false
                // reads as false.
                return _isdetailPricingSupplierNameEnabled && IsDetailPricingEnabled;
            }
            set
            {
                // Compares the raw field, not the combined getter result. Setting true while the
                // section is disabled still stores true and raises, and that takes effect once the
                // section is enabled.
                if (_isdetailPricingSupplierNameEnabled == value)
                {
                    return;
                }
                _isdetailPricingSupplierNameEnabled = value;

                // Raises only this property's name; the pricing section raiser also calls this
                // method when the section flag changes.
                RaiseIsDetailPricingSupplierNameEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingSupplierNameEnabled.
        /// </summary>
        private void RaiseIsDetailPricingSupplierNameEnabled()
        {
            RaisePropertyChanged("IsDetailPricingSupplierNameEnabled");
        }
        #endregion
        #region DetailPricingSupplierName

        /// <summary>
        /// Gets and sets DetailPricingSupplierName
        /// </summary>
        public string DetailPricingSupplierName
        {
            get
            {
                // Returns the stored string as is, which may be null.
                return _detailPricingSupplierName;
            }
            [NotifyWhenDirty]
            set
            {
                // String == compares contents ordinally and treats null and empty as different, so
                // switching between null and an empty name counts as a change.
                if (value == _detailPricingSupplierName)
                {
                    return;
                }
                // Same pattern as the other public pricing setters: one context per write,
                // disposed when the using block ends.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingSupplierName");

                    _detailPricingSupplierName = value;
                }
            }
        }


        #region IpDetailPricingSupplierName

        /// <summary>
        /// Sets IpDetailPricingSupplierName
        /// </summary>
        protected string IpDetailPricingSupplierName
        {
            set
            {
                // The equality check runs before any context is requested, so an unchanged value
                // neither opens nor joins a context.
                if (value == _detailPricingSupplierName)
                {
                    return;
                }
                PropertyContext propertyContext;

                // When an outer context is already active, the flag comes back such that this
                // setter leaves disposal to the caller.
                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                propertyContext.Add("DetailPricingSupplierName");

                _detailPricingSupplierName = value;

                // Disposed here only when this call created the context.
                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingPrescriptionSupplierNameEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingPrescriptionSupplierNameEnabled
        /// </summary>
        public bool IsDetailPricingPrescriptionSupplierNameEnabled
        {
            get
            {
                // Needs its own flag, the pricing section flag and the detail flag all true.
                return _isdetailPricingPrescriptionSupplierNameEnabled && IsDetailPricingEnabled;
            }
            set
            {
                // Compares only the stored flag; the section flag does not affect whether this
                // setter raises.
                if (_isdetailPricingPrescriptionSupplierNameEnabled == value)
                {
                    return;
                }
                _isdetailPricingPrescriptionSupplierNameEnabled = value;

                // Raises only this name; the section raiser re-raises it when
                // IsDetailPricingEnabled changes.
                RaiseIsDetailPricingPrescriptionSupplierNameEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingPrescriptionSupplierNameEnabled.
        /// </summary>
        private void RaiseIsDetailPricingPrescriptionSupplierNameEnabled()
        {
            RaisePropertyChanged("IsDetailPricingPrescriptionSupplierNameEnabled");
        }
        #endregion
        #region DetailPricingPrescriptionSupplierName

        /// <summary>
        /// Gets and sets DetailPricingPrescriptionSupplierName
        /// </summary>
        public string DetailPricingPrescriptionSupplierName
        {
            get
            {
                return _detailPricingPrescriptionSupplierName;
            }
            [NotifyWhenDirty]
            set
            {
                // Ordinal string comparison, so a change in letter case alone counts as a new
                // value and is recorded.
                if (value == _detailPricingPrescriptionSupplierName)
                {
                    return;
                }
                // The context wraps the assignment so the change is recorded under
                // DetailPricingPrescriptionSupplierName.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingPrescriptionSupplierName");

                    _detailPricingPrescriptionSupplierName = value;
                }
            }
        }


        #region IpDetailPricingPrescriptionSupplierName

        /// <summary>
        /// Sets IpDetailPricingPrescriptionSupplierName
        /// </summary>
        protected string IpDetailPricingPrescriptionSupplierName
        {
            set
            {
                // Equal values return before a context is requested.
                if (value == _detailPricingPrescriptionSupplierName)
                {
                    return;
                }
                PropertyContext propertyContext;

                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                // Adds the public name so observers see one property for both write paths.
                propertyContext.Add("DetailPricingPrescriptionSupplierName");

                _detailPricingPrescriptionSupplierName = value;

                // A context borrowed from an outer caller is left for that caller to dispose.
                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingIsSyncWithInsurerEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingIsSyncWithInsurerEnabled
        /// </summary>
        public bool IsDetailPricingIsSyncWithInsurerEnabled
        {
            get
            {
                // Combined with the pricing section flag, so disabling the section disables this
                // field without changing its stored flag.
                return _isdetailPricingIsSyncWithInsurerEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingIsSyncWithInsurerEnabled == value)
                {
                    return;
                }
                _isdetailPricingIsSyncWithInsurerEnabled = value;

                RaiseIsDetailPricingIsSyncWithInsurerEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingIsSyncWithInsurerEnabled.
        /// </summary>
        private void RaiseIsDetailPricingIsSyncWithInsurerEnabled()
        {
            RaisePropertyChanged("IsDetailPricingIsSyncWithInsurerEnabled");
        }
        #endregion
        #region DetailPricingIsSyncWithInsurer

        /// <summary>
        /// Gets and sets DetailPricingIsSyncWithInsurer
        /// </summary>
        public bool DetailPricingIsSyncWithInsurer
        {
            get
            {
                return _detailPricingIsSyncWithInsurer;
            }
            [NotifyWhenDirty]
            set
            {
                // Plain bool comparison; only a real true/false change opens a context.
                if (value == _detailPricingIsSyncWithInsurer)
                {
                    return;
                }
                // A true/false flip is recorded through a context opened and disposed within this
                // setter.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingIsSyncWithInsurer");

                    _detailPricingIsSyncWithInsurer = value;
                }
            }
        }


        #region IpDetailPricingIsSyncWithInsurer

        /// <summary>
        /// Sets IpDetailPricingIsSyncWithInsurer
        /// </summary>
        protected bool IpDetailPricingIsSyncWithInsurer
        {
            set
            {
                // Skips both the context and the write when the flag already holds this value.
                if (value == _detailPricingIsSyncWithInsurer)
                {
                    return;
                }
                PropertyContext propertyContext;

                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                // Reported under the public DetailPricingIsSyncWithInsurer name.
                propertyContext.Add("DetailPricingIsSyncWithInsurer");

                _detailPricingIsSyncWithInsurer = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingAdditionalFeeEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingAdditionalFeeEnabled
        /// </summary>
        public bool IsDetailPricingAdditionalFeeEnabled
        {
            get
            {
                // Effective value follows IsDetailPricingEnabled, so it can only read true while
                // the pricing section and the detail are enabled.
                return _isdetailPricingAdditionalFeeEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingAdditionalFeeEnabled == value)
                {
                    return;
                }
                _isdetailPricingAdditionalFeeEnabled = value;

                RaiseIsDetailPricingAdditionalFeeEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingAdditionalFeeEnabled.
        /// </summary>
        private void RaiseIsDetailPricingAdditionalFeeEnabled()
        {
            RaisePropertyChanged("IsDetailPricingAdditionalFeeEnabled");
        }
        #endregion
        #region DetailPricingAdditionalFee

        /// <summary>
        /// Gets and sets DetailPricingAdditionalFee
        /// </summary>
        public decimal DetailPricingAdditionalFee
        {
            get
            {
                return _detailPricingAdditionalFee;
            }
            [NotifyWhenDirty]
            set
            {
                // Decimal == compares numeric value and ignores scale: with 5.0 stored, setting
                // 5.00 returns early and 5.0 is kept.
                if (value == _detailPricingAdditionalFee)
                {
                    return;
                }
                // Unlike the special service fee setter, this one triggers no recalculation after
                // the write.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingAdditionalFee");

                    _detailPricingAdditionalFee = value;
                }
            }
        }


        #region IpDetailPricingAdditionalFee

        /// <summary>
        /// Sets IpDetailPricingAdditionalFee
        /// </summary>
        protected decimal IpDetailPricingAdditionalFee
        {
            set
            {
                // Same numeric decimal comparison as the public setter, so values that differ only
                // in trailing zeros are not written.
                if (value == _detailPricingAdditionalFee)
                {
                    return;
                }
                PropertyContext propertyContext;

                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                // The change is recorded under DetailPricingAdditionalFee.
                propertyContext.Add("DetailPricingAdditionalFee");

                _detailPricingAdditionalFee = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingSpecialServiceFeeEnabled

        /// <summary>
        /// Recalculation after a standalone special service fee change. It refreshes the current
        /// price code from the customized price code search result, then updates the pricing
        /// details for the SpecialServiceFee component, then updates the total fee, in that order.
        /// </summary>
        private void DetailPricingSpecialServiceFeeChanged()
        {
            // The price code refresh runs before the pricing details are updated.
            DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);

            // Pricing details are updated for the SpecialServiceFee component after the price code
            // refresh.
            UpdateAllPricingDetails(PricingCalculationComponents.SpecialServiceFee, true);

            // The total fee is updated last, after the price code and pricing details.
            UpdateDetailPricingTotalFee();
        }
        /// <summary>
        /// Gets and sets IsDetailPricingSpecialServiceFeeEnabled
        /// </summary>
        public bool IsDetailPricingSpecialServiceFeeEnabled
        {
            get
            {
                // Reads true only when this flag, the pricing section flag and the detail flag are
                // all true.
                return _isdetailPricingSpecialServiceFeeEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingSpecialServiceFeeEnabled == value)
                {
                    return;
                }
                _isdetailPricingSpecialServiceFeeEnabled = value;

                RaiseIsDetailPricingSpecialServiceFeeEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingSpecialServiceFeeEnabled.
        /// </summary>
        private void RaiseIsDetailPricingSpecialServiceFeeEnabled()
        {
            RaisePropertyChanged("IsDetailPricingSpecialServiceFeeEnabled");
        }
        #endregion
        #region DetailPricingSpecialServiceFee

        /// <summary>
        /// Gets and sets DetailPricingSpecialServiceFee
        /// </summary>
        public decimal DetailPricingSpecialServiceFee
        {
            get
            {
                return _detailPricingSpecialServiceFee;
            }
            [NotifyWhenDirty]
            set
            {
                // Decimal comparison by value: setting 10.00 over a stored 10 returns here, and no
                // recalculation runs.
                if (value == _detailPricingSpecialServiceFee)
                {
                    return;
                }
                // The context stays open until after the recalculation below, so that work runs
                // inside it.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingSpecialServiceFee");

                    _detailPricingSpecialServiceFee = value;


                    // Recalculation runs only when no bulk load is in progress. It is skipped
                    // while the prescription data context, the detail or DetailPricing is being
                    // replaced; the DetailPricing setter finishes instead with one
                    // DetailPricingChangedOnDataContextChanging call.
                    if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailPricingChanging)
                    {
                        // Reached only for a fee change made outside those loads, such as a single
                        // edit of this property.
                        DetailPricingSpecialServiceFeeChanged();
                    }
                }
            }
        }


        #region IpDetailPricingSpecialServiceFee

        /// <summary>
        /// Sets IpDetailPricingSpecialServiceFee
        /// </summary>
        protected decimal IpDetailPricingSpecialServiceFee
        {
            // Unlike the public setter, this path never calls
            // DetailPricingSpecialServiceFeeChanged, so it stores the fee without recalculating
            // the price code, pricing details or total fee.
            set
            {
                if (value == _detailPricingSpecialServiceFee)
                {
                    return;
                }
                PropertyContext propertyContext;

                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                propertyContext.Add("DetailPricingSpecialServiceFee");

                // Written after the context has been obtained, matching the other Ip setters.
                _detailPricingSpecialServiceFee = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingRgamPriceEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingRgamPriceEnabled
        /// </summary>
        public bool IsDetailPricingRgamPriceEnabled
        {
            get
            {
                // Gated by the pricing section flag like every other pricing field flag here.
                return _isdetailPricingRgamPriceEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingRgamPriceEnabled == value)
                {
                    return;
                }
                _isdetailPricingRgamPriceEnabled = value;

                RaiseIsDetailPricingRgamPriceEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingRgamPriceEnabled.
        /// </summary>
        private void RaiseIsDetailPricingRgamPriceEnabled()
        {
            RaisePropertyChanged("IsDetailPricingRgamPriceEnabled");
        }
        #endregion
        #region DetailPricingRgamPrice

        /// <summary>
        /// Gets and sets DetailPricingRgamPrice
        /// </summary>
        public decimal? DetailPricingRgamPrice
        {
            get
            {
                return _detailPricingRgamPrice;
            }
            [NotifyWhenDirty]
            set
            {
                // Lifted decimal? comparison: null equals null, but null and 0 differ, so setting
                // 0 over null is recorded as a change.
                if (value == _detailPricingRgamPrice)
                {
                    return;
                }
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingRgamPrice");

                    _detailPricingRgamPrice = value;
                }
            }
        }


        #region IpDetailPricingRgamPrice

        /// <summary>
        /// Sets IpDetailPricingRgamPrice
        /// </summary>
        protected decimal? IpDetailPricingRgamPrice
        {
            set
            {
                // Same lifted comparison; clearing to null from a number is a change.
                if (value == _detailPricingRgamPrice)
                {
                    return;
                }
                PropertyContext propertyContext;

                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                propertyContext.Add("DetailPricingRgamPrice");

                _detailPricingRgamPrice = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingWholesalerMarginEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingWholesalerMarginEnabled
        /// </summary>
        public bool IsDetailPricingWholesalerMarginEnabled
        {
            get
            {
                // Combined with IsDetailPricingEnabled, so the stored flag alone does not enable
                // the field.
                return _isdetailPricingWholesalerMarginEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingWholesalerMarginEnabled == value)
                {
                    return;
                }
                _isdetailPricingWholesalerMarginEnabled = value;

                RaiseIsDetailPricingWholesalerMarginEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingWholesalerMarginEnabled.
        /// </summary>
        private void RaiseIsDetailPricingWholesalerMarginEnabled()
        {
            RaisePropertyChanged("IsDetailPricingWholesalerMarginEnabled");
        }
        #endregion
        #region DetailPricingWholesalerMargin

        /// <summary>
        /// Gets and sets DetailPricingWholesalerMargin
        /// </summary>
        public decimal DetailPricingWholesalerMargin
        {
            get
            {
                return _detailPricingWholesalerMargin;
            }
            [NotifyWhenDirty]
            set
            {
                // Numeric decimal comparison; an equal margin opens no context.
                if (value == _detailPricingWholesalerMargin)
                {
                    return;
                }
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingWholesalerMargin");

                    _detailPricingWholesalerMargin = value;
                }
            }
        }


        #region IpDetailPricingWholesalerMargin

        /// <summary>
        /// Sets IpDetailPricingWholesalerMargin
        /// </summary>
        protected decimal IpDetailPricingWholesalerMargin
        {
            set
            {
                if (value == _detailPricingWholesalerMargin)
                {
                    return;
                }
                PropertyContext propertyContext;

                // Either borrows the active context or creates one this setter must dispose.
                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                propertyContext.Add("DetailPricingWholesalerMargin");

                _detailPricingWholesalerMargin = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingTotalDrugCostEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingTotalDrugCostEnabled
        /// </summary>
        public bool IsDetailPricingTotalDrugCostEnabled
        {
            get
            {
                // Returns true only when this flag and the pricing section chain are all true.
                return _isdetailPricingTotalDrugCostEnabled && IsDetailPricingEnabled;
            }
            set
            {
                if (_isdetailPricingTotalDrugCostEnabled == value)
                {
                    return;
                }
                _isdetailPricingTotalDrugCostEnabled = value;

                RaiseIsDetailPricingTotalDrugCostEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingTotalDrugCostEnabled.
        /// </summary>
        private void RaiseIsDetailPricingTotalDrugCostEnabled()
        {
            RaisePropertyChanged("IsDetailPricingTotalDrugCostEnabled");
        }
        #endregion
        #region DetailPricingTotalDrugCost

        /// <summary>
        /// Gets and sets DetailPricingTotalDrugCost
        /// </summary>
        public decimal? DetailPricingTotalDrugCost
        {
            get
            {
                return _detailPricingTotalDrugCost;
            }
            [NotifyWhenDirty]
            set
            {
                // Nullable comparison: null to null is skipped, and null to a value is recorded.
                if (value == _detailPricingTotalDrugCost)
                {
                    return;
                }
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    PropertyContext.Current.Add("DetailPricingTotalDrugCost");

                    _detailPricingTotalDrugCost = value;
                }
            }
        }


        #region IpDetailPricingTotalDrugCost

        /// <summary>
        /// Sets IpDetailPricingTotalDrugCost
        /// </summary>
        protected decimal? IpDetailPricingTotalDrugCost
        {
            set
            {
                if (value == _detailPricingTotalDrugCost)
                {
                    return;
                }
                PropertyContext propertyContext;

                // The flag decides disposal below, so this setter can run inside a caller's
                // context.
                bool isAutoClean = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);

                propertyContext.Add("DetailPricingTotalDrugCost");

                _detailPricingTotalDrugCost = value;

                if (isAutoClean)
                {
                    propertyContext.Dispose();
                }
            }
        }
        #endregion
        #endregion
        #region IsDetailPricingEnabled

        /// <summary>
        /// Gets and sets IsDetailPricingEnabled
        /// </summary>
        public bool IsDetailPricingEnabled
        {
            get
            {
                // Section flag ANDed with IsDetailEnabled, so the detail flag also gates every
                // pricing field flag built on this one.
                return _isdetailPricingEnabled && IsDetailEnabled;
            }
            set
            {
                // Compares the stored flag only; the raiser fires whenever that field changes,
                // whatever IsDetailEnabled holds.
                if (_isdetailPricingEnabled == value)
                {
                    return;
                }
                _isdetailPricingEnabled = value;

                RaiseIsDetailPricingEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingEnabled.
        /// </summary>
        private void RaiseIsDetailPricingEnabled()
        {
            // Raises the section flag, then each dependent enabled flag listed below. The getters
            // of the flags defined in this file AND in IsDetailPricingEnabled, so without these
            // raises bindings would keep stale enabled states. A new pricing field with its own
            // enabled flag needs its raiser added to this list.
            RaisePropertyChanged("IsDetailPricingEnabled");
            RaiseIsDetailPricingTotalCostNullableEnabled();
            RaiseIsDetailPricingBaseCostEnabled();
            RaiseIsDetailPricingTotalFeeEnabled();
            RaiseIsDetailPricingBaseCostTaxAmountEnabled();
            RaiseIsDetailPricingInitialUnitCostEnabled();
            RaiseIsDetailPricingUnitCostEnabled();
            RaiseIsDetailPricingRxCostEnabled();
            RaiseIsDetailPricingTotalCostEnabled();
            RaiseIsDetailPricingFeeMarkupEnabled();
            RaiseIsDetailPricingFeeCodeEnabled();
            RaiseIsDetailPricingFeeUpChargeEnabled();
            RaiseIsDetailPricingPharmacistFeeEnabled();
            RaiseIsDetailPricingProfitEnabled();
            RaiseIsDetailPricingDiscountEnabled();
            RaiseIsDetailPricingPriceCodeEnabled();
            RaiseIsDetailPricingIsPriceCodeLockedEnabled();
            RaiseIsDetailPricingPriceCodeDescriptionEnabled();
            RaiseIsDetailPricingPricesEnabled();
            RaiseIsDetailPricingProductFeeSessionEnabled();
            RaiseIsDetailPricingProductFeeCodeEnabled();
            RaiseIsDetailPricingAcquisitionCodeEnabled();
            RaiseIsDetailPricingAcquisitionCostEnabled();
            RaiseIsDetailPricingCompoundingChargeEnabled();
            RaiseIsDetailPricingCompliancePackFeeEnabled();
            RaiseIsDetailPricingTaxableAttributeEnabled();
            RaiseIsDetailPricingClaimTransactionsEnabled();
            RaiseIsDetailPricingSupplierUniqueIdEnabled();
            RaiseIsDetailPricingSupplierNameEnabled();
            RaiseIsDetailPricingPrescriptionSupplierNameEnabled();
            RaiseIsDetailPricingIsSyncWithInsurerEnabled();
            RaiseIsDetailPricingAdditionalFeeEnabled();
            RaiseIsDetailPricingSpecialServiceFeeEnabled();
            RaiseIsDetailPricingRgamPriceEnabled();
            RaiseIsDetailPricingWholesalerMarginEnabled();
            RaiseIsDetailPricingTotalDrugCostEnabled();
        }
        #endregion
        #region IsDetailPricingVisible

        /// <summary>
        /// Gets and sets IsDetailPricingVisible
        /// </summary>
        public bool IsDetailPricingVisible
        {
            get
            {
                // Visible only while the detail is visible as well.
                return _isdetailPricingVisible && IsDetailVisible;
            }
            set
            {
                if (_isdetailPricingVisible == value)
                {
                    return;
                }
                _isdetailPricingVisible = value;

                RaiseIsDetailPricingVisible();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailPricingVisible.
        /// </summary>
        private void RaiseIsDetailPricingVisible()
        {
            // Only this name is raised; no child visibility flags are chained from here.
            RaisePropertyChanged("IsDetailPricingVisible");
        }
        #endregion
        #region DetailPricing

        /// <summary>
        /// Gets and sets DetailPricing
        /// </summary>
        public RxPricing DetailPricing
        {
            get
            {
                // Builds a new RxPricing from the current property values on each read, so
                // changing the returned object does not change the view model; assign it back
                // through the setter to apply it.
                return new RxPricing
                {
                    InitialUnitCost = DetailPricingInitialUnitCost,
                    UnitCost = DetailPricingUnitCost,
                    RxCost = DetailPricingRxCost,
                    TotalCost = DetailPricingTotalCost,
                    FeeMarkup = DetailPricingFeeMarkup,
                    FeeCode = DetailPricingFeeCode,
                    FeeUpCharge = DetailPricingFeeUpCharge,
                    PharmacistFee = DetailPricingPharmacistFee,
                    Profit = DetailPricingProfit,
                    Discount = DetailPricingDiscount,
                    PriceCode = DetailPricingPriceCode,
                    IsPriceCodeLocked = DetailPricingIsPriceCodeLocked,
                    PriceCodeDescription = DetailPricingPriceCodeDescription,
                    Prices = DetailPricingPrices,
                    ProductFeeSession = DetailPricingProductFeeSession,
                    ProductFeeCode = DetailPricingProductFeeCode,
                    AcquisitionCode = DetailPricingAcquisitionCode,
                    AcquisitionCost = DetailPricingAcquisitionCost,
                    CompoundingCharge = DetailPricingCompoundingCharge,
                    CompliancePackFee = DetailPricingCompliancePackFee,
                    TaxableAttribute = DetailPricingTaxableAttribute,
                    ClaimTransactions = DetailPricingClaimTransactions,
                    SupplierUniqueId = DetailPricingSupplierUniqueId,
                    SupplierName = DetailPricingSupplierName,
                    PrescriptionSupplierName = DetailPricingPrescriptionSupplierName,
                    IsSyncWithInsurer = DetailPricingIsSyncWithInsurer,
                    AdditionalFee = DetailPricingAdditionalFee,
                    SpecialServiceFee = DetailPricingSpecialServiceFee,
                    RgamPrice = DetailPricingRgamPrice,
                    WholesalerMargin = DetailPricingWholesalerMargin,
                    TotalDrugCost = DetailPricingTotalDrugCost
                };
            }
            [NotifyWhenDirty]
            set
            {
                // A null assignment is replaced by a fresh RxPricing, so each field takes that new
                // instance's value and the copy below never dereferences null.
                if (value == null)
                {
                    value = new RxPricing();
                }
                // Set before any field is copied, so setters that check it, such as
                // DetailPricingSpecialServiceFee, skip their own recalculation during the bulk
                // copy.
                _isDetailPricingChanging = true;
                // One outer context wraps the whole copy; each public setter below opens its own
                // context inside it.
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    // Fields go through the public setters, so a value equal to the current one is
                    // skipped by that setter's check and only changed names are recorded.
                    DetailPricingInitialUnitCost = value.InitialUnitCost;
                    DetailPricingUnitCost = value.UnitCost;
                    DetailPricingRxCost = value.RxCost;
                    DetailPricingTotalCost = value.TotalCost;
                    DetailPricingFeeMarkup = value.FeeMarkup;
                    DetailPricingFeeCode = value.FeeCode;
                    DetailPricingFeeUpCharge = value.FeeUpCharge;
                    DetailPricingPharmacistFee = value.PharmacistFee;
                    DetailPricingProfit = value.Profit;
                    DetailPricingDiscount = value.Discount;
                    DetailPricingPriceCode = value.PriceCode;
                    DetailPricingIsPriceCodeLocked = value.IsPriceCodeLocked;
                    DetailPricingPriceCodeDescription = value.PriceCodeDescription;
                    DetailPricingPrices = value.Prices;
                    DetailPricingProductFeeSession = value.ProductFeeSession;
                    DetailPricingProductFeeCode = value.ProductFeeCode;
                    DetailPricingAcquisitionCode = value.AcquisitionCode;
                    DetailPricingAcquisitionCost = value.AcquisitionCost;
                    DetailPricingCompoundingCharge = value.CompoundingCharge;
                    DetailPricingCompliancePackFee = value.CompliancePackFee;
                    DetailPricingTaxableAttribute = value.TaxableAttribute;
                    DetailPricingClaimTransactions = value.ClaimTransactions;
                    DetailPricingSupplierUniqueId = value.SupplierUniqueId;
                    DetailPricingSupplierName = value.SupplierName;
                    DetailPricingPrescriptionSupplierName = value.PrescriptionSupplierName;
                    DetailPricingIsSyncWithInsurer = value.IsSyncWithInsurer;
                    DetailPricingAdditionalFee = value.AdditionalFee;
                    // Because _isDetailPricingChanging is still true here, this assignment does
                    // not start the special service fee recalculation.
                    DetailPricingSpecialServiceFee = value.SpecialServiceFee;
                    DetailPricingRgamPrice = value.RgamPrice;
                    DetailPricingWholesalerMargin = value.WholesalerMargin;
                    DetailPricingTotalDrugCost = value.TotalDrugCost;

                    // Cleared after the last field and still inside the context, so the refresh
                    // below runs with the flag off.
                    _isDetailPricingChanging = false;
                    // One refresh for the whole replaced block instead of one per changed field.
                    DetailPricingChangedOnDataContextChanging();
                }
            }
        }

        #endregion

        /// <summary>
        /// Refresh after DetailPricing is replaced. It clears DetailPricingRestorePoint, calls
        /// DisplayPpbIndicator with null, updates the tax abbreviation, claim information, base
        /// cost and markup descriptions and editor enablement, and builds claim tabs when no
        /// prescription data context change is in progress.
        /// </summary>
        private void DetailPricingChangedOnDataContextChanging()
        {
            // Cleared before any of the updates below run.
            DetailPricingRestorePoint = null;
            DisplayPpbIndicator(null);
            UpdateDetailPricingApplicableTaxesAbbreviation();
            // A null claim transaction list is replaced with an empty array, so
            // UpdateClaimInformations always receives a collection.
            UpdateClaimInformations(DetailPricingClaimTransactions ?? new BaseClaimTransactionDataContract[0], OtherPrescriptionServiceClaimResultPrescriptionServiceClaimResult);
            // A loaded Rx builds its claim tabs once its Other (the claim statuses) is set.
            if (!_isPrescriptionDataContextChanging)
            {
                // Skipped during a prescription data context change.
                LoadDetailPricingClaimTransactionViewModels();
            }
            // Descriptions and editor enablement are updated after the claim information and tabs.
            UpdateDetailPricingBaseCostDescription();
            UpdateDetailPricingMarkupDescription();
            UpdateDetailPricingIsEditorEnabled();
        }



        #region IsDetailAdminServVaccineEnabled

        /// <summary>
        /// Gets and sets IsDetailAdminServVaccineEnabled
        /// </summary>
        public bool IsDetailAdminServVaccineEnabled
        {
            get
            {
                // Needs both this flag and IsDetailEnabled.
                return _isdetailAdminServVaccineEnabled && IsDetailEnabled;
            }
            set
            {
                if (_isdetailAdminServVaccineEnabled == value)
                {
                    return;
                }
                // Stored even while the detail is disabled; the getter applies the detail flag
                // when read.
                _isdetailAdminServVaccineEnabled = value;

                RaiseIsDetailAdminServVaccineEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailAdminServVaccineEnabled.
        /// </summary>
        private void RaiseIsDetailAdminServVaccineEnabled()
        {
            // Also raises the two vaccine flags chained from this one, so their bindings are
            // refreshed when the section flag changes.
            RaisePropertyChanged("IsDetailAdminServVaccineEnabled");
            RaiseIsDetailAdminServVaccineAdministeredVaccineListEnabled();
            RaiseIsDetailAdminServVaccineAdministeredVaccineEnabled();
        }
        #endregion
        #region IsDetailAdminServVaccineVisible

        /// <summary>
        /// Gets and sets IsDetailAdminServVaccineVisible
        /// </summary>
        public bool IsDetailAdminServVaccineVisible
        {
            get
            {
                // Visible only while the detail is visible as well.
                return _isdetailAdminServVaccineVisible && IsDetailVisible;
            }
            set
            {
                if (_isdetailAdminServVaccineVisible == value)
                {
                    return;
                }
                _isdetailAdminServVaccineVisible = value;

                RaiseIsDetailAdminServVaccineVisible();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailAdminServVaccineVisible.
        /// </summary>
        private void RaiseIsDetailAdminServVaccineVisible()
        {
            // Raises only this name; no child flags are chained.
            RaisePropertyChanged("IsDetailAdminServVaccineVisible");
        }
        #endregion
        #region DetailAdminServVaccine

        /// <summary>
        /// Gets and sets DetailAdminServVaccine
        /// </summary>
        public RxAdminServVaccine DetailAdminServVaccine
        {
            get
            {
                // Returns a new, empty RxAdminServVaccine on each read; no view-model value is
                // copied into it.
                return new RxAdminServVaccine
                {
                };
            }
            [NotifyWhenDirty]
            set
            {
                // A null assignment is replaced by a new RxAdminServVaccine.
                if (value == null)
                {
                    value = new RxAdminServVaccine();
                }
                // The flag is set before the context opens and cleared inside it, with no field
                // assignments between.
                _isDetailAdminServVaccineChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    _isDetailAdminServVaccineChanging = false;
                }
            }
        }

        #endregion



        #region IsDetailAdminServDetailEnabled

        /// <summary>
        /// Gets and sets IsDetailAdminServDetailEnabled
        /// </summary>
        public bool IsDetailAdminServDetailEnabled
        {
            get
            {
                // Gated by IsDetailEnabled, like the other detail sections.
                return _isdetailAdminServDetailEnabled && IsDetailEnabled;
            }
            set
            {
                if (_isdetailAdminServDetailEnabled == value)
                {
                    return;
                }
                _isdetailAdminServDetailEnabled = value;

                // Raises only this name; no dependent flags are chained from it.
                RaiseIsDetailAdminServDetailEnabled();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailAdminServDetailEnabled.
        /// </summary>
        private void RaiseIsDetailAdminServDetailEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServDetailEnabled");
        }
        #endregion
        #region IsDetailAdminServDetailVisible

        /// <summary>
        /// Gets and sets IsDetailAdminServDetailVisible
        /// </summary>
        public bool IsDetailAdminServDetailVisible
        {
            get
            {
                // Visible only while the detail is visible as well.
                return _isdetailAdminServDetailVisible && IsDetailVisible;
            }
            set
            {
                if (_isdetailAdminServDetailVisible == value)
                {
                    return;
                }
                _isdetailAdminServDetailVisible = value;

                RaiseIsDetailAdminServDetailVisible();
            }
        }

        /// <summary>
        /// Raises the changed event for the property that uses a backing field named _isdetailAdminServDetailVisible.
        /// </summary>
        private void RaiseIsDetailAdminServDetailVisible()
        {
            // Raises only this name.
            RaisePropertyChanged("IsDetailAdminServDetailVisible");
        }
        #endregion

    }
}
