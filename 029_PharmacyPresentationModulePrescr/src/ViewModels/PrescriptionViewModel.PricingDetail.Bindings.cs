/*
 * Exposes a prescription's pricing-detail values to the view as bindable properties, each backed
 * by a private field of the partial class. Every value has a public setter that opens its own
 * PropertyContext and records the property name, and a protected write-only Ip setter that records
 * the same name in an already open context, creating one only when none exists. For discount,
 * compounding charge, compliance pack fee, taxable attribute and claim transactions, the public
 * setter also runs a recalculation handler unless one of three changing flags is set. The Ip
 * setters never run these handlers. Each Is...Enabled flag reports true only while
 * IsDetailPricingEnabled is also true.
 */
#region Using Directives
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using System.ServiceModel;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Module.Prescription.Enums;
using System.Diagnostics.CodeAnalysis;

#endregion Using Directives

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region Binding Properties

        /// <summary>
        /// The DetailPricingProfit property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.Profit.
        /// </summary>
        public decimal DetailPricingProfit
        {
            // Returns the stored field as is; no pricing is recalculated on read.
            get { return _detailPricingProfit; }
            [NotifyWhenDirty]
            set
            {
                // The equality check runs before any context is opened, so writing the current
                // value creates no context and sends no notification. Decimal equality ignores
                // scale, so setting 1.00m while the field holds 1.0m returns here.
                if (value == _detailPricingProfit) return;
                // The name is recorded and the field assigned inside the using block, so when the
                // context is disposed at the block's end the getter already returns the new value.
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    // Current is read right after the context above is constructed, so the name
                    // goes into that context; the string is the public property's name, and the Ip
                    // setter records the same string.
                    PropertyContext.Current.Add("DetailPricingProfit");

                    _detailPricingProfit = value;
                }
            }
        }


        /// <summary>
        /// Protected and write-only; reads go through DetailPricingProfit, and both setters write
        /// the same field.
        /// </summary>
        protected decimal IpDetailPricingProfit
        {
            set
            {
                // Same early return as the public setter, so an unchanged value never touches a
                // context.
                if (value == _detailPricingProfit) return;
                PropertyContext context = null;
                // ownsContext is true only when GetSafeContext had to open a new context. Otherwise
                // the value joins an enclosing context, which stays open and sends the
                // notifications when its owner disposes it.
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                // Recording the name before the assignment is harmless, because notifications go
                // out only when the context is disposed, after both steps.
                context.Add("DetailPricingProfit");
                _detailPricingProfit = value;

                // Only a context created by this call is disposed here; a borrowed context is left
                // open for the code that opened it.
                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// Runs from the public DetailPricingDiscount setter after the new discount is stored. It
        /// refreshes the current price code from the customized price-code search result first, so
        /// the patient-pays update runs after that refresh.
        /// </summary>
        private void DetailPricingDiscountChanged()
        {
            DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
            UpdateDetailPricingPatientPaysAmount();
        }

        /// <summary>
        /// The getter ANDs the stored flag with IsDetailPricingEnabled: with the stored flag true
        /// and detail pricing disabled it returns false, so detail pricing as a whole overrides
        /// each per-field flag.
        /// </summary>
        public bool IsDetailPricingDiscountEnabled
        {
            get { return _isdetailPricingDiscountEnabled && IsDetailPricingEnabled; }
            // The setter compares and stores only the per-field flag; when IsDetailPricingEnabled
            // changes, this getter's result changes without this setter running.
            set
            {
                if (_isdetailPricingDiscountEnabled == value) return;
                _isdetailPricingDiscountEnabled = value;
                RaiseIsDetailPricingDiscountEnabled();
            }
        }

        /// <summary>
        /// Enabled flags notify straight through RaisePropertyChanged, not through a
        /// PropertyContext as the value properties do.
        /// </summary>
        private void RaiseIsDetailPricingDiscountEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingDiscountEnabled");
        }


        /// <summary>
        /// The DetailPricingDiscount property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.SelectedDiscount.  The property
        ///  allows you to clear the value by setting it to null.
        /// </summary>
        public decimal? DetailPricingDiscount
        {
            get { return _detailPricingDiscount; }
            [NotifyWhenDirty]
            set
            {
                // For decimal?, null equals null but differs from 0, so clearing a discount of 0
                // to null passes this check, notifies and runs the handler.
                if (value == _detailPricingDiscount) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingDiscount");
                    // When _isDetailPricingChanging, _isDetailChanging or
                    // _isPrescriptionDataContextChanging is true, the discount is still stored and
                    // announced but DetailPricingDiscountChanged is skipped.
                    bool dirtyCheckDisabled = _isDetailPricingChanging ||
                                             _isDetailChanging ||
                                             _isPrescriptionDataContextChanging;

                    // The field is assigned before the handler runs, so the handler and the
                    // updates it calls read the new discount.
                    _detailPricingDiscount = value;

                    if (dirtyCheckDisabled == false)
                    {
                        // The handler runs inside the using block, so an Ip setter it reaches
                        // joins this context and its notification goes out together with
                        // DetailPricingDiscount's when the block ends.
                        DetailPricingDiscountChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Stores the discount without running DetailPricingDiscountChanged, whatever the three
        /// changing flags hold; the price code and patient-pays amount are left as they were.
        /// </summary>
        protected decimal? IpDetailPricingDiscount
        {
            set
            {
                if (value == _detailPricingDiscount) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingDiscount");
                _detailPricingDiscount = value;

                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// Gated by IsDetailPricingEnabled like every other enabled flag here, so enabling the
        /// price code alone does not make it editable.
        /// </summary>
        public bool IsDetailPricingPriceCodeEnabled
        {
            get { return _isdetailPricingPriceCodeEnabled && IsDetailPricingEnabled; }
            set
            {
                // Setting the flag to its current value raises nothing.
                if (_isdetailPricingPriceCodeEnabled == value) return;
                _isdetailPricingPriceCodeEnabled = value;
                RaiseIsDetailPricingPriceCodeEnabled();
            }
        }

        private void RaiseIsDetailPricingPriceCodeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingPriceCodeEnabled");
        }


        /// <summary>
        /// The DetailPricingPriceCode property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.PriceCode.
        /// </summary>
        public string DetailPricingPriceCode
        {
            get { return _detailPricingPriceCode; }
            [NotifyWhenDirty]
            set
            {
                // String == compares contents, so an equal string built elsewhere returns here;
                // null and an empty string differ and do notify.
                if (value == _detailPricingPriceCode) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingPriceCode");

                    // The price code has no recalculation handler in this class part; its setters
                    // only store and announce the value.
                    _detailPricingPriceCode = value;
                }
            }
        }


        /// <summary>
        /// Same field and name as DetailPricingPriceCode, but joins an open context when there is
        /// one.
        /// </summary>
        protected string IpDetailPricingPriceCode
        {
            set
            {
                if (value == _detailPricingPriceCode) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingPriceCode");
                _detailPricingPriceCode = value;

                // Only a context this setter opened is disposed here.
                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingIsPriceCodeLockedEnabled
        {
            // The lock state has its own enable flag, ANDed with IsDetailPricingEnabled like the
            // rest.
            get { return _isdetailPricingIsPriceCodeLockedEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingIsPriceCodeLockedEnabled == value) return;
                _isdetailPricingIsPriceCodeLockedEnabled = value;
                RaiseIsDetailPricingIsPriceCodeLockedEnabled();
            }
        }

        private void RaiseIsDetailPricingIsPriceCodeLockedEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingIsPriceCodeLockedEnabled");
        }


        /// <summary>
        /// The DetailPricingIsPriceCodeLocked property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.IsPriceCodeLocked.
        /// </summary>
        public bool DetailPricingIsPriceCodeLocked
        {
            get { return _detailPricingIsPriceCodeLocked; }
            [NotifyWhenDirty]
            set
            {
                // A bool compare, so only a real toggle opens a context and notifies.
                if (value == _detailPricingIsPriceCodeLocked) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingIsPriceCodeLocked");

                    _detailPricingIsPriceCodeLocked = value;
                }
            }
        }


        protected bool IpDetailPricingIsPriceCodeLocked
        {
            set
            {
                // Returns on an unchanged lock state before touching any context.
                if (value == _detailPricingIsPriceCodeLocked) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingIsPriceCodeLocked");
                _detailPricingIsPriceCodeLocked = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingPriceCodeDescriptionEnabled
        {
            // Returns false whenever IsDetailPricingEnabled is false, regardless of the stored
            // flag.
            get { return _isdetailPricingPriceCodeDescriptionEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingPriceCodeDescriptionEnabled == value) return;
                _isdetailPricingPriceCodeDescriptionEnabled = value;
                RaiseIsDetailPricingPriceCodeDescriptionEnabled();
            }
        }

        private void RaiseIsDetailPricingPriceCodeDescriptionEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingPriceCodeDescriptionEnabled");
        }


        /// <summary>
        /// The DetailPricingPriceCodeDescription property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.PriceCodeDescription.
        /// </summary>
        public string DetailPricingPriceCodeDescription
        {
            get { return _detailPricingPriceCodeDescription; }
            [NotifyWhenDirty]
            set
            {
                // Same content comparison as the price code; the description is stored and
                // announced with no recalculation.
                if (value == _detailPricingPriceCodeDescription) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingPriceCodeDescription");

                    _detailPricingPriceCodeDescription = value;
                }
            }
        }


        protected string IpDetailPricingPriceCodeDescription
        {
            set
            {
                if (value == _detailPricingPriceCodeDescription) return;
                PropertyContext context = null;
                // Reuses an open context when one exists, so a price code and its description set
                // together are announced together.
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingPriceCodeDescription");
                _detailPricingPriceCodeDescription = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingPricesEnabled
        {
            // Gated by IsDetailPricingEnabled like the other flags.
            get { return _isdetailPricingPricesEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingPricesEnabled == value) return;
                _isdetailPricingPricesEnabled = value;
                RaiseIsDetailPricingPricesEnabled();
            }
        }

        private void RaiseIsDetailPricingPricesEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingPricesEnabled");
        }


        /// <summary>
        /// The DetailPricingPrices property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.Prices.
        /// </summary>
        public PriceDataContract[] DetailPricingPrices
        {
            get { return _detailPricingPrices; }
            [NotifyWhenDirty]
            set
            {
                // Arrays are compared by reference: a new array with the same contents notifies,
                // while changing elements of the current array and assigning it again returns here
                // with no notification.
                if (value == _detailPricingPrices) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingPrices");

                    // The array is stored as given, so later changes to its elements by the caller
                    // show through this property without a notification.
                    _detailPricingPrices = value;
                }
            }
        }


        protected PriceDataContract[] IpDetailPricingPrices
        {
            set
            {
                // Same reference comparison as the public setter.
                if (value == _detailPricingPrices) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingPrices");
                _detailPricingPrices = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingProductFeeSessionEnabled
        {
            // Enabled only while both the stored flag and IsDetailPricingEnabled are true.
            get { return _isdetailPricingProductFeeSessionEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingProductFeeSessionEnabled == value) return;
                _isdetailPricingProductFeeSessionEnabled = value;
                RaiseIsDetailPricingProductFeeSessionEnabled();
            }
        }

        private void RaiseIsDetailPricingProductFeeSessionEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingProductFeeSessionEnabled");
        }


        /// <summary>
        /// The DetailPricingProductFeeSession property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.SelectedProductFeeSession.
        /// </summary>
        public string DetailPricingProductFeeSession
        {
            get { return _detailPricingProductFeeSession; }
            [NotifyWhenDirty]
            set
            {
                // String content comparison; setting the same session text again does nothing.
                if (value == _detailPricingProductFeeSession) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingProductFeeSession");

                    _detailPricingProductFeeSession = value;
                }
            }
        }


        protected string IpDetailPricingProductFeeSession
        {
            set
            {
                if (value == _detailPricingProductFeeSession) return;
                PropertyContext context = null;
                // Joins an open context when there is one; otherwise this setter opens and
                // disposes its own.
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingProductFeeSession");
                _detailPricingProductFeeSession = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingProductFeeCodeEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingProductFeeCodeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingProductFeeCodeEnabled == value) return;
                _isdetailPricingProductFeeCodeEnabled = value;
                RaiseIsDetailPricingProductFeeCodeEnabled();
            }
        }

        private void RaiseIsDetailPricingProductFeeCodeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingProductFeeCodeEnabled");
        }


        /// <summary>
        /// The DetailPricingProductFeeCode property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.AppliedProductFeeCode.
        /// </summary>
        public string DetailPricingProductFeeCode
        {
            get { return _detailPricingProductFeeCode; }
            [NotifyWhenDirty]
            set
            {
                // The applied product fee code is stored and announced only; no handler
                // recalculates pricing here.
                if (value == _detailPricingProductFeeCode) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingProductFeeCode");

                    _detailPricingProductFeeCode = value;
                }
            }
        }


        protected string IpDetailPricingProductFeeCode
        {
            set
            {
                if (value == _detailPricingProductFeeCode) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingProductFeeCode");
                _detailPricingProductFeeCode = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingAcquisitionCodeEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingAcquisitionCodeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingAcquisitionCodeEnabled == value) return;
                _isdetailPricingAcquisitionCodeEnabled = value;
                RaiseIsDetailPricingAcquisitionCodeEnabled();
            }
        }

        private void RaiseIsDetailPricingAcquisitionCodeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingAcquisitionCodeEnabled");
        }


        /// <summary>
        /// The DetailPricingAcquisitionCode property.  This property provides 
        ///  the view with a means of binding to the acquisition code of 
        ///  the detail pricing.
        /// </summary>
        public string DetailPricingAcquisitionCode
        {
            get { return _detailPricingAcquisitionCode; }
            [NotifyWhenDirty]
            set
            {
                // String content comparison, so null to empty string counts as a change.
                if (value == _detailPricingAcquisitionCode) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingAcquisitionCode");

                    _detailPricingAcquisitionCode = value;
                }
            }
        }


        protected string IpDetailPricingAcquisitionCode
        {
            set
            {
                if (value == _detailPricingAcquisitionCode) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingAcquisitionCode");
                _detailPricingAcquisitionCode = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingAcquisitionCostEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingAcquisitionCostEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingAcquisitionCostEnabled == value) return;
                _isdetailPricingAcquisitionCostEnabled = value;
                RaiseIsDetailPricingAcquisitionCostEnabled();
            }
        }

        private void RaiseIsDetailPricingAcquisitionCostEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingAcquisitionCostEnabled");
        }


        /// <summary>
        /// The DetailPricingAcquisitionCost property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.AppliedAcquisitionCost.
        /// </summary>
        public decimal DetailPricingAcquisitionCost
        {
            get { return _detailPricingAcquisitionCost; }
            [NotifyWhenDirty]
            set
            {
                // Decimal comparison ignores trailing zeros, so 5.0m and 5.00m count as the same
                // cost and the second write is dropped.
                if (value == _detailPricingAcquisitionCost) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingAcquisitionCost");

                    // The acquisition cost is stored without any recalculation in this class part.
                    _detailPricingAcquisitionCost = value;
                }
            }
        }


        protected decimal IpDetailPricingAcquisitionCost
        {
            set
            {
                if (value == _detailPricingAcquisitionCost) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingAcquisitionCost");
                _detailPricingAcquisitionCost = value;

                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// Runs after a new compounding charge is stored: it refreshes the current price code,
        /// recalculates pricing with PricingCalculationComponents.PharmacistFee as the component,
        /// and updates the total fee last, after the other two calls.
        /// </summary>
        private void DetailPricingCompoundingChargeChanged()
        {
            DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
            UpdateAllPricingDetails(PricingCalculationComponents.PharmacistFee, true);
            UpdateDetailPricingTotalFee();
        }

        public bool IsDetailPricingCompoundingChargeEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingCompoundingChargeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingCompoundingChargeEnabled == value) return;
                _isdetailPricingCompoundingChargeEnabled = value;
                RaiseIsDetailPricingCompoundingChargeEnabled();
            }
        }

        private void RaiseIsDetailPricingCompoundingChargeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingCompoundingChargeEnabled");
        }


        /// <summary>
        /// The DetailPricingCompoundingCharge property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.CompoundingCharge.
        /// </summary>
        public decimal DetailPricingCompoundingCharge
        {
            get { return _detailPricingCompoundingCharge; }
            [NotifyWhenDirty]
            set
            {
                // Only a different charge reaches the context and the handler.
                if (value == _detailPricingCompoundingCharge) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingCompoundingCharge");
                    // With any of the three changing flags set, the charge is stored and announced
                    // but not recalculated.
                    bool dirtyCheckDisabled = _isDetailPricingChanging ||
                                             _isDetailChanging ||
                                             _isPrescriptionDataContextChanging;

                    // Assigned before the handler, so the recalculation reads the new charge.
                    _detailPricingCompoundingCharge = value;

                    if (dirtyCheckDisabled == false)
                    {
                        // Runs inside the using block, so an Ip setter reached during
                        // recalculation joins this context.
                        DetailPricingCompoundingChargeChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Stores the charge without DetailPricingCompoundingChargeChanged, so the price code,
        /// pharmacist fee and total fee stay as they were.
        /// </summary>
        protected decimal IpDetailPricingCompoundingCharge
        {
            set
            {
                if (value == _detailPricingCompoundingCharge) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingCompoundingCharge");
                _detailPricingCompoundingCharge = value;

                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// Same sequence as the compounding handler, but passes
        /// PricingCalculationComponents.CompliancePackFee as the component before the total fee is
        /// updated.
        /// </summary>
        private void DetailPricingCompliancePackFeeChanged()
        {
            DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
            UpdateAllPricingDetails(PricingCalculationComponents.CompliancePackFee, true);
            UpdateDetailPricingTotalFee();
        }

        public bool IsDetailPricingCompliancePackFeeEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingCompliancePackFeeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingCompliancePackFeeEnabled == value) return;
                _isdetailPricingCompliancePackFeeEnabled = value;
                RaiseIsDetailPricingCompliancePackFeeEnabled();
            }
        }

        private void RaiseIsDetailPricingCompliancePackFeeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingCompliancePackFeeEnabled");
        }


        /// <summary>
        /// The DetailPricingCompliancePackFee property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.CompliancePackFee.  The property
        ///  allows you to clear the value by setting it to null.
        /// </summary>
        public decimal? DetailPricingCompliancePackFee
        {
            get { return _detailPricingCompliancePackFee; }
            [NotifyWhenDirty]
            set
            {
                // null equals null, so clearing an already cleared fee does nothing; null to 0 is
                // a change and runs the handler.
                if (value == _detailPricingCompliancePackFee) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingCompliancePackFee");
                    // With any of the three changing flags set, the handler is skipped.
                    bool dirtyCheckDisabled = _isDetailPricingChanging ||
                                             _isDetailChanging ||
                                             _isPrescriptionDataContextChanging;

                    // Assigned before the handler, so the handler sees the new fee, including
                    // null.
                    _detailPricingCompliancePackFee = value;

                    if (dirtyCheckDisabled == false)
                    {
                        DetailPricingCompliancePackFeeChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Stores the fee, including null, without running DetailPricingCompliancePackFeeChanged.
        /// </summary>
        protected decimal? IpDetailPricingCompliancePackFee
        {
            set
            {
                if (value == _detailPricingCompliancePackFee) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingCompliancePackFee");
                _detailPricingCompliancePackFee = value;

                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// Updates only tax values, the applicable-taxes abbreviation first, then the base-cost tax
        /// amount; unlike the discount and fee handlers it does not refresh the price code.
        /// </summary>
        private void DetailPricingTaxableAttributeChanged()
        {
            UpdateDetailPricingApplicableTaxesAbbreviation();
            UpdateDetailPricingBaseCostTaxAmount();
        }

        public bool IsDetailPricingTaxableAttributeEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingTaxableAttributeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingTaxableAttributeEnabled == value) return;
                _isdetailPricingTaxableAttributeEnabled = value;
                RaiseIsDetailPricingTaxableAttributeEnabled();
            }
        }

        private void RaiseIsDetailPricingTaxableAttributeEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingTaxableAttributeEnabled");
        }


        /// <summary>
        /// The DetailPricingTaxableAttribute property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.Taxable.
        /// </summary>
        public EnumTaxable DetailPricingTaxableAttribute
        {
            get { return _detailPricingTaxableAttribute; }
            [NotifyWhenDirty]
            set
            {
                // Enum values compare by underlying value, so only a different EnumTaxable member
                // opens a context.
                if (value == _detailPricingTaxableAttribute) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingTaxableAttribute");
                    // Taxes are recalculated only when none of the three changing flags is set.
                    bool dirtyCheckDisabled = _isDetailPricingChanging ||
                                             _isDetailChanging ||
                                             _isPrescriptionDataContextChanging;

                    _detailPricingTaxableAttribute = value;

                    if (dirtyCheckDisabled == false)
                    {
                        // Runs after the new attribute is stored, so both tax updates read it.
                        DetailPricingTaxableAttributeChanged();
                    }
                }
            }
        }

        /// <summary>The taxable attributes that the Rx's tax list offers.</summary>
        public ObservableConcurrentCollection<EnumViewModel<EnumTaxable>> DetailPricingApplicableTaxesValues
        {
            // Built on the first read from EnumViewModel<EnumTaxable>.GetItems() and kept in the
            // field; later reads return the same collection. With no setter, it raises no change
            // notification of its own.
            get { return _detailPricingApplicableTaxesValues ?? (_detailPricingApplicableTaxesValues = EnumViewModel<EnumTaxable>.GetItems()); }
        }


        /// <summary>
        /// Stores the attribute without updating the tax abbreviation or base-cost tax amount.
        /// </summary>
        protected EnumTaxable IpDetailPricingTaxableAttribute
        {
            set
            {
                if (value == _detailPricingTaxableAttribute) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingTaxableAttribute");
                _detailPricingTaxableAttribute = value;

                if (ownsContext) context.Dispose();
            }
        }

        /// <summary>
        /// A change of claim transactions updates only the cash transaction.
        /// </summary>
        private void DetailPricingClaimTransactionsChanged()
        {
            UpdateDetailPricingCashTransaction();
        }

        public bool IsDetailPricingClaimTransactionsEnabled
        {
            // Gated by IsDetailPricingEnabled.
            get { return _isdetailPricingClaimTransactionsEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingClaimTransactionsEnabled == value) return;
                _isdetailPricingClaimTransactionsEnabled = value;
                RaiseIsDetailPricingClaimTransactionsEnabled();
            }
        }

        private void RaiseIsDetailPricingClaimTransactionsEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingClaimTransactionsEnabled");
        }


        /// <summary>
        /// The DetailPricingClaimTransactions property.  This property provides 
        ///  the view with a means of binding to the value of 
        ///  DetailPricingDataContract.ClaimTransactions.
        /// </summary>
        public BaseClaimTransactionDataContract[] DetailPricingClaimTransactions
        {
            get { return _detailPricingClaimTransactions; }
            [NotifyWhenDirty]
            set
            {
                // Reference comparison: a new array, even with the same transactions, counts as a
                // change and runs the handler.
                if (value == _detailPricingClaimTransactions) return;
                using (new PropertyContext(this, AllContextViewModelEvents))
                {
                    PropertyContext.Current.Add("DetailPricingClaimTransactions");
                    // With any of the three changing flags set, the cash transaction is not
                    // updated.
                    bool dirtyCheckDisabled = _isDetailPricingChanging ||
                                             _isDetailChanging ||
                                             _isPrescriptionDataContextChanging;

                    // Stored before the handler, so UpdateDetailPricingCashTransaction runs after
                    // the new array is in place.
                    _detailPricingClaimTransactions = value;

                    if (dirtyCheckDisabled == false)
                    {
                        DetailPricingClaimTransactionsChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Stores the transactions without running DetailPricingClaimTransactionsChanged.
        /// </summary>
        protected BaseClaimTransactionDataContract[] IpDetailPricingClaimTransactions
        {
            set
            {
                if (value == _detailPricingClaimTransactions) return;
                PropertyContext context = null;
                bool ownsContext = PropertyContext.GetSafeContext(this, out context, AllContextViewModelEvents);

                context.Add("DetailPricingClaimTransactions");
                _detailPricingClaimTransactions = value;

                if (ownsContext) context.Dispose();
            }
        }

        public bool IsDetailPricingSupplierUniqueIdEnabled
        {
            // Gated by IsDetailPricingEnabled like every other flag; the setter notifies through
            // RaisePropertyChanged.
            get { return _isdetailPricingSupplierUniqueIdEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingSupplierUniqueIdEnabled == value) return;
                _isdetailPricingSupplierUniqueIdEnabled = value;
                RaiseIsDetailPricingSupplierUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailPricingSupplierUniqueIdEnabled()
        {
            this.RaisePropertyChanged("IsDetailPricingSupplierUniqueIdEnabled");
        }


        #endregion Binding Properties

    }
}
