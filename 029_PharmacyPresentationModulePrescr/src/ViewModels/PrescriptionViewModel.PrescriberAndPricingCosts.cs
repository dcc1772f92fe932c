/*
 * Backs the prescriber and pricing parts of a prescription's detail view with bindable properties.
 * Each value has a public setter marked [NotifyWhenDirty] that records its name in a
 * PropertyContext, and a protected "Ip" setter that writes the same field through a possibly
 * shared context. Each Is...Enabled flag is combined with its section flag, and that flag with
 * IsDetailEnabled. DetailPrescriber copies nine prescriber values into and out of an RxPrescriber.
 * Changes to unit cost, Rx cost, fee markup and pharmacist fee start pricing recalculation, but
 * only when none of the three data-context, detail or pricing "changing" flags is set.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels {
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, INavigationService, IPrescriptionViewModel, IDashboardEventProvider
	{
		/// <summary>
		/// An assignment equal to the stored value returns early, so it records nothing. Otherwise
		/// the name is added to the context opened here, and the field is written before that
		/// context is disposed at the end of the using block.
		/// </summary>
		public bool DetailPrescriberHealthProfessionalDisLicenseExistsAtImport {
			get { return _detailPrescriberHealthProfessionalDisLicenseExistsAtImport; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPrescriberHealthProfessionalDisLicenseExistsAtImport) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPrescriberHealthProfessionalDisLicenseExistsAtImport");
					_detailPrescriberHealthProfessionalDisLicenseExistsAtImport = value;
				}
			}
		}

		/// <summary>
		/// Writes the same field and records the same name as the public property, but without
		/// [NotifyWhenDirty]. GetSafeContext reports through ownsContext whether it opened the
		/// context. Only a context it opened is disposed here, so a caller already inside a context
		/// keeps it open and the recorded names collect there.
		/// </summary>
		protected bool IpDetailPrescriberHealthProfessionalDisLicenseExistsAtImport
		{
			set
			{
				if (value == _detailPrescriberHealthProfessionalDisLicenseExistsAtImport) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPrescriberHealthProfessionalDisLicenseExistsAtImport");
				_detailPrescriberHealthProfessionalDisLicenseExistsAtImport = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// The effective value ANDs the own flag with IsDetailPrescriberEnabled, so the control is
		/// off whenever the prescriber section is off. The setter compares only the own field: if
		/// the field is already true and the section is disabled, assigning true returns early and
		/// raises nothing, while the getter still reads false.
		/// </summary>
		public bool IsDetailPrescriberHealthProfessionalEnabled
		{
			get { return _isdetailPrescriberHealthProfessionalEnabled && IsDetailPrescriberEnabled; }
			set
			{
				if (_isdetailPrescriberHealthProfessionalEnabled == value) return;
				_isdetailPrescriberHealthProfessionalEnabled = value;
				RaiseIsDetailPrescriberHealthProfessionalEnabled();
			}
		}
		
		private void RaiseIsDetailPrescriberHealthProfessionalEnabled()
		{
			RaisePropertyChanged("IsDetailPrescriberHealthProfessionalEnabled");
		}

		/// <summary>
		/// Unless HealthProfessionalDataContract defines its own == operator, the early return
		/// compares references. A different instance with equal contents therefore still counts as
		/// a change and records the name.
		/// </summary>
		public HealthProfessionalDataContract DetailPrescriberHealthProfessional {
			get { return _detailPrescriberHealthProfessional; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPrescriberHealthProfessional) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPrescriberHealthProfessional");
					_detailPrescriberHealthProfessional = value;
				}
			}
		}

		/// <summary>
		/// Protected twin of DetailPrescriberHealthProfessional. It shares the field and the
		/// recorded name, and it disposes the context only when GetSafeContext created it.
		/// </summary>
		protected HealthProfessionalDataContract IpDetailPrescriberHealthProfessional
		{
			set
			{
				if (value == _detailPrescriberHealthProfessional) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPrescriberHealthProfessional");
				_detailPrescriberHealthProfessional = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// The restrictions editor is enabled only while both this flag and the prescriber section
		/// flag are true.
		/// </summary>
		public bool IsDetailPrescriberHealthProfessionalRestrictionsEnabled
		{
			get { return _isdetailPrescriberHealthProfessionalRestrictionsEnabled && IsDetailPrescriberEnabled; }
			set
			{
				if (_isdetailPrescriberHealthProfessionalRestrictionsEnabled == value) return;
				_isdetailPrescriberHealthProfessionalRestrictionsEnabled = value;
				RaiseIsDetailPrescriberHealthProfessionalRestrictionsEnabled();
			}
		}
		
		private void RaiseIsDetailPrescriberHealthProfessionalRestrictionsEnabled()
		{
			RaisePropertyChanged("IsDetailPrescriberHealthProfessionalRestrictionsEnabled");
		}

		/// <summary>
		/// Arrays compare by reference under ==, so a newly built array with the same elements
		/// records a change. Editing elements of the stored array in place goes through no setter
		/// and records nothing.
		/// </summary>
		public HealthProfessionalRestrictionDataContract[] DetailPrescriberHealthProfessionalRestrictions {
			get { return _detailPrescriberHealthProfessionalRestrictions; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPrescriberHealthProfessionalRestrictions) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPrescriberHealthProfessionalRestrictions");
					_detailPrescriberHealthProfessionalRestrictions = value;
				}
			}
		}

		/// <summary>
		/// Same shared-context pattern as the other Ip setters, applied to the restrictions array.
		/// </summary>
		protected HealthProfessionalRestrictionDataContract[] IpDetailPrescriberHealthProfessionalRestrictions
		{
			set
			{
				if (value == _detailPrescriberHealthProfessionalRestrictions) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPrescriberHealthProfessionalRestrictions");
				_detailPrescriberHealthProfessionalRestrictions = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		public bool IsDetailPrescriberHealthProfessionalEstablishmentsEnabled
		{
			get { return _isdetailPrescriberHealthProfessionalEstablishmentsEnabled && IsDetailPrescriberEnabled; }
			set
			{
				if (_isdetailPrescriberHealthProfessionalEstablishmentsEnabled == value) return;
				_isdetailPrescriberHealthProfessionalEstablishmentsEnabled = value;
				RaiseIsDetailPrescriberHealthProfessionalEstablishmentsEnabled();
			}
		}
		
		private void RaiseIsDetailPrescriberHealthProfessionalEstablishmentsEnabled()
		{
			RaisePropertyChanged("IsDetailPrescriberHealthProfessionalEstablishmentsEnabled");
		}

		/// <summary>
		/// Same reference comparison as the restrictions array. Assigning null when the field
		/// already holds null returns early.
		/// </summary>
		public HealthProfessionalEstablishmentDataContract[] DetailPrescriberHealthProfessionalEstablishments {
			get { return _detailPrescriberHealthProfessionalEstablishments; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPrescriberHealthProfessionalEstablishments) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPrescriberHealthProfessionalEstablishments");
					_detailPrescriberHealthProfessionalEstablishments = value;
				}
			}
		}

		protected HealthProfessionalEstablishmentDataContract[] IpDetailPrescriberHealthProfessionalEstablishments
		{
			set
			{
				if (value == _detailPrescriberHealthProfessionalEstablishments) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPrescriberHealthProfessionalEstablishments");
				_detailPrescriberHealthProfessionalEstablishments = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// Section gate for every prescriber control. It is itself ANDed with IsDetailEnabled, so
		/// turning this flag on has no visible effect while the whole detail area is disabled.
		/// </summary>
		public bool IsDetailPrescriberEnabled
		{
			get { return _isdetailPrescriberEnabled && IsDetailEnabled; }
			set
			{
				if (_isdetailPrescriberEnabled == value) return;
				_isdetailPrescriberEnabled = value;
				RaiseIsDetailPrescriberEnabled();
			}
		}
		
		/// <summary>
		/// Each child Is...Enabled getter reads IsDetailPrescriberEnabled, so a change here has to
		/// re-raise all twelve dependent notifications after its own. Without them, bound controls
		/// would keep their old enabled state.
		/// </summary>
		private void RaiseIsDetailPrescriberEnabled()
		{
			RaisePropertyChanged("IsDetailPrescriberEnabled");
			RaiseIsDetailPrescriberIsPrescriberSearchEnabled();
			RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled();
			RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled();
			RaiseIsDetailPrescriberPrescriberUniqueIdEnabled();
			RaiseIsDetailPrescriberRxPrescriberTypeEnabled();
			RaiseIsDetailPrescriberRxStatusPrescriberEnabled();
			RaiseIsDetailPrescriberPrescriberProfessionalTypeEnabled();
			RaiseIsDetailPrescriberPrescriberEstablishmentUniqueIdEnabled();
			RaiseIsDetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled();
			RaiseIsDetailPrescriberHealthProfessionalEnabled();
			RaiseIsDetailPrescriberHealthProfessionalRestrictionsEnabled();
			RaiseIsDetailPrescriberHealthProfessionalEstablishmentsEnabled();
		}
		
		/// <summary>
		/// Visibility is ANDed with IsDetailVisible. Unlike the enabled gate, its raise method
		/// notifies only this one name.
		/// </summary>
		public bool IsDetailPrescriberVisible
		{
			get { return _isdetailPrescriberVisible && IsDetailVisible; }
			set
			{
				if (_isdetailPrescriberVisible == value) return;
				_isdetailPrescriberVisible = value;
				RaiseIsDetailPrescriberVisible();
			}
		}
		
		private void RaiseIsDetailPrescriberVisible()
		{
			RaisePropertyChanged("IsDetailPrescriberVisible");
		}

		/// <summary>
		/// The getter builds a new RxPrescriber from the nine detail properties on every read.
		/// Changing a member of the returned object does not write back; assign the whole object to
		/// the setter instead.
		/// </summary>
		public RxPrescriber DetailPrescriber {
			get
			{
				return new RxPrescriber
				{
					PrescriberUniqueId = DetailPrescriberPrescriberUniqueId,
					RxPrescriberType = DetailPrescriberRxPrescriberType,
					RxStatusPrescriber = DetailPrescriberRxStatusPrescriber,
					PrescriberProfessionalType = DetailPrescriberPrescriberProfessionalType,
					PrescriberEstablishmentUniqueId = DetailPrescriberPrescriberEstablishmentUniqueId,
					HealthProfessionalDisLicenseExistsAtImport = DetailPrescriberHealthProfessionalDisLicenseExistsAtImport,
					HealthProfessional = DetailPrescriberHealthProfessional,
					HealthProfessionalRestrictions = DetailPrescriberHealthProfessionalRestrictions,
					HealthProfessionalEstablishments = DetailPrescriberHealthProfessionalEstablishments
				};
			}
			[NotifyWhenDirty]
			set
			{
				// A null assignment becomes a new default RxPrescriber, so clearing the prescriber
				// resets all nine fields to that object's values instead of throwing.
				if (value == null) value = new RxPrescriber();
				// _isDetailPrescriberChanging stays true while the nine values are copied and is
				// cleared inside the using block, before the outer context is disposed.
				_isDetailPrescriberChanging = true;
				// Each nested setter opens its own context while this outer one is still open.
				// Each skips a value equal to the stored one, so only fields that actually differ
				// record their names.
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					DetailPrescriberPrescriberUniqueId = value.PrescriberUniqueId;
					DetailPrescriberRxPrescriberType = value.RxPrescriberType;
					DetailPrescriberRxStatusPrescriber = value.RxStatusPrescriber;
					DetailPrescriberPrescriberProfessionalType = value.PrescriberProfessionalType;
					DetailPrescriberPrescriberEstablishmentUniqueId = value.PrescriberEstablishmentUniqueId;
					DetailPrescriberHealthProfessionalDisLicenseExistsAtImport = value.HealthProfessionalDisLicenseExistsAtImport;
					DetailPrescriberHealthProfessional = value.HealthProfessional;
					DetailPrescriberHealthProfessionalRestrictions = value.HealthProfessionalRestrictions;
					DetailPrescriberHealthProfessionalEstablishments = value.HealthProfessionalEstablishments;
					_isDetailPrescriberChanging = false;
				}
			}
		}
		
		/// <summary>
		/// Pricing controls are gated on IsDetailPricingEnabled rather than on the prescriber
		/// section flag.
		/// </summary>
		public bool IsDetailPricingInitialUnitCostEnabled
		{
			get { return _isdetailPricingInitialUnitCostEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingInitialUnitCostEnabled == value) return;
				_isdetailPricingInitialUnitCostEnabled = value;
				RaiseIsDetailPricingInitialUnitCostEnabled();
			}
		}
		
		private void RaiseIsDetailPricingInitialUnitCostEnabled()
		{
			RaisePropertyChanged("IsDetailPricingInitialUnitCostEnabled");
		}

		/// <summary>
		/// Decimals compare by value, so assigning 1.00 over a stored 1.0 returns early and the
		/// stored scale stays 1.0. Unlike DetailPricingUnitCost, this setter starts no
		/// recalculation.
		/// </summary>
		public decimal DetailPricingInitialUnitCost {
			get { return _detailPricingInitialUnitCost; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingInitialUnitCost) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingInitialUnitCost");
					_detailPricingInitialUnitCost = value;
				}
			}
		}

		/// <summary>
		/// Writes the initial unit cost under a shared or newly opened context, with no
		/// [NotifyWhenDirty] attribute.
		/// </summary>
		protected decimal IpDetailPricingInitialUnitCost
		{
			set
			{
				if (value == _detailPricingInitialUnitCost) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingInitialUnitCost");
				_detailPricingInitialUnitCost = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}

		/// <summary>
		/// Handler for a unit cost change. It passes PricingCalculationComponents.None with true to
		/// UpdateAllPricingDetails.
		/// </summary>
		private void DetailPricingUnitCostChanged()
		{
			UpdateAllPricingDetails(PricingCalculationComponents.None, true);
		}
		
		public bool IsDetailPricingUnitCostEnabled
		{
			get { return _isdetailPricingUnitCostEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingUnitCostEnabled == value) return;
				_isdetailPricingUnitCostEnabled = value;
				RaiseIsDetailPricingUnitCostEnabled();
			}
		}
		
		private void RaiseIsDetailPricingUnitCostEnabled()
		{
			RaisePropertyChanged("IsDetailPricingUnitCostEnabled");
		}

		/// <summary>
		/// A changed value is stored and its name recorded first, so the handler works from the new
		/// field value.
		/// </summary>
		public decimal DetailPricingUnitCost {
			get { return _detailPricingUnitCost; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingUnitCost) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingUnitCost");
					_detailPricingUnitCost = value;
					// The handler runs only when all three changing flags are false. During bulk
					// assignment of the prescription, the detail or the pricing block, the cost is
					// stored without recalculation. It runs inside the using block, so names it
					// records join this context.
					if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailPricingChanging)
					{
						DetailPricingUnitCostChanged();
					}
				}
			}
		}

		/// <summary>
		/// Never calls DetailPricingUnitCostChanged, whatever the changing flags hold. Code can use
		/// it to store a unit cost without starting recalculation.
		/// </summary>
		protected decimal IpDetailPricingUnitCost
		{
			set
			{
				if (value == _detailPricingUnitCost) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingUnitCost");
				_detailPricingUnitCost = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// A changed Rx cost only refreshes the current price code. It uses the result of
		/// GetCustomizedPriceCodeSearchResultDataContract and passes true.
		/// </summary>
		private void DetailPricingRxCostChanged()
		{
			DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
		}
		
		public bool IsDetailPricingRxCostEnabled
		{
			get { return _isdetailPricingRxCostEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingRxCostEnabled == value) return;
				_isdetailPricingRxCostEnabled = value;
				RaiseIsDetailPricingRxCostEnabled();
			}
		}
		
		private void RaiseIsDetailPricingRxCostEnabled()
		{
			RaisePropertyChanged("IsDetailPricingRxCostEnabled");
		}

		public decimal DetailPricingRxCost {
			get { return _detailPricingRxCost; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingRxCost) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingRxCost");
					_detailPricingRxCost = value;
					// Same three-flag guard as the unit cost setter. Bulk loads store the Rx cost
					// without refreshing the price code.
					if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailPricingChanging)
					{
						DetailPricingRxCostChanged();
					}
				}
			}
		}

		protected decimal IpDetailPricingRxCost
		{
			set
			{
				// Bypasses DetailPricingRxCostChanged entirely, so the price code is not
				// refreshed.
				if (value == _detailPricingRxCost) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingRxCost");
				_detailPricingRxCost = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		public bool IsDetailPricingTotalCostEnabled
		{
			get { return _isdetailPricingTotalCostEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingTotalCostEnabled == value) return;
				_isdetailPricingTotalCostEnabled = value;
				RaiseIsDetailPricingTotalCostEnabled();
			}
		}
		
		private void RaiseIsDetailPricingTotalCostEnabled()
		{
			RaisePropertyChanged("IsDetailPricingTotalCostEnabled");
		}

		/// <summary>
		/// The total cost setter only records and stores the value and calls no handler.
		/// </summary>
		public decimal DetailPricingTotalCost {
			get { return _detailPricingTotalCost; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingTotalCost) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingTotalCost");
					_detailPricingTotalCost = value;
				}
			}
		}

		protected decimal IpDetailPricingTotalCost
		{
			set
			{
				if (value == _detailPricingTotalCost) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingTotalCost");
				_detailPricingTotalCost = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// A markup change fans out in this order: the unit cost is recomputed first, then the
		/// markup description is updated, the price code is refreshed, and finally
		/// UpdateAllPricingDetails runs with PricingCalculationComponents.TotalCost.
		/// </summary>
		private void DetailPricingFeeMarkupChanged()
		{
			InternalUpdateDetailPricingUnitCost();
			UpdateDetailPricingMarkupDescription();
			DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
			UpdateAllPricingDetails(PricingCalculationComponents.TotalCost, true);
		}
		
		public bool IsDetailPricingFeeMarkupEnabled
		{
			get { return _isdetailPricingFeeMarkupEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingFeeMarkupEnabled == value) return;
				_isdetailPricingFeeMarkupEnabled = value;
				RaiseIsDetailPricingFeeMarkupEnabled();
			}
		}
		
		private void RaiseIsDetailPricingFeeMarkupEnabled()
		{
			RaisePropertyChanged("IsDetailPricingFeeMarkupEnabled");
		}

		public decimal DetailPricingFeeMarkup {
			get { return _detailPricingFeeMarkup; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingFeeMarkup) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingFeeMarkup");
					_detailPricingFeeMarkup = value;
					// The guard matches the other cost setters. A markup assigned during a
					// prescription, detail or pricing load skips the whole four-step fan-out
					// above.
					if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailPricingChanging)
					{
						DetailPricingFeeMarkupChanged();
					}
				}
			}
		}

		protected decimal IpDetailPricingFeeMarkup
		{
			set
			{
				// Stores the markup without running DetailPricingFeeMarkupChanged, so none of the
				// four dependent updates happen.
				if (value == _detailPricingFeeMarkup) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingFeeMarkup");
				_detailPricingFeeMarkup = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		public bool IsDetailPricingFeeCodeEnabled
		{
			get { return _isdetailPricingFeeCodeEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingFeeCodeEnabled == value) return;
				_isdetailPricingFeeCodeEnabled = value;
				RaiseIsDetailPricingFeeCodeEnabled();
			}
		}
		
		private void RaiseIsDetailPricingFeeCodeEnabled()
		{
			RaisePropertyChanged("IsDetailPricingFeeCodeEnabled");
		}

		public string DetailPricingFeeCode {
			get { return _detailPricingFeeCode; }
			[NotifyWhenDirty]
			set
			{
				// String == compares contents, so an equal code returns early. null and an empty
				// string count as different values.
				if (value == _detailPricingFeeCode) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingFeeCode");
					_detailPricingFeeCode = value;
				}
			}
		}

		protected string IpDetailPricingFeeCode
		{
			set
			{
				// Protected fee code write through the shared-context pattern.
				if (value == _detailPricingFeeCode) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingFeeCode");
				_detailPricingFeeCode = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		public bool IsDetailPricingFeeUpChargeEnabled
		{
			get { return _isdetailPricingFeeUpChargeEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingFeeUpChargeEnabled == value) return;
				_isdetailPricingFeeUpChargeEnabled = value;
				RaiseIsDetailPricingFeeUpChargeEnabled();
			}
		}
		
		private void RaiseIsDetailPricingFeeUpChargeEnabled()
		{
			RaisePropertyChanged("IsDetailPricingFeeUpChargeEnabled");
		}

		public decimal DetailPricingFeeUpCharge {
			get { return _detailPricingFeeUpCharge; }
			[NotifyWhenDirty]
			set
			{
				// The upcharge setter only records and stores the value. Unlike fee markup or
				// pharmacist fee, it starts no recalculation.
				if (value == _detailPricingFeeUpCharge) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingFeeUpCharge");
					_detailPricingFeeUpCharge = value;
				}
			}
		}

		protected decimal IpDetailPricingFeeUpCharge
		{
			set
			{
				if (value == _detailPricingFeeUpCharge) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingFeeUpCharge");
				_detailPricingFeeUpCharge = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// A pharmacist fee change runs three steps in order: refresh the price code, then run
		/// UpdateAllPricingDetails with PricingCalculationComponents.PharmacistFee, then update the
		/// total fee.
		/// </summary>
		private void DetailPricingPharmacistFeeChanged()
		{
			DetailPricingRefreshCurrentPriceCode(GetCustomizedPriceCodeSearchResultDataContract(), true);
			UpdateAllPricingDetails(PricingCalculationComponents.PharmacistFee, true);
			UpdateDetailPricingTotalFee();
		}
		
		public bool IsDetailPricingPharmacistFeeEnabled
		{
			get { return _isdetailPricingPharmacistFeeEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingPharmacistFeeEnabled == value) return;
				_isdetailPricingPharmacistFeeEnabled = value;
				RaiseIsDetailPricingPharmacistFeeEnabled();
			}
		}
		
		private void RaiseIsDetailPricingPharmacistFeeEnabled()
		{
			RaisePropertyChanged("IsDetailPricingPharmacistFeeEnabled");
		}

		public decimal DetailPricingPharmacistFee {
			get { return _detailPricingPharmacistFee; }
			[NotifyWhenDirty]
			set
			{
				if (value == _detailPricingPharmacistFee) return;
				using (var propertyContext = new PropertyContext(this, ContextViewModelEvent.AnyFromEvent))
				{
					PropertyContext.Current.Add("DetailPricingPharmacistFee");
					_detailPricingPharmacistFee = value;
					// The same three flags suppress the pharmacist fee handler during bulk
					// assignment, so loaded fees are stored as given.
					if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailPricingChanging)
					{
						DetailPricingPharmacistFeeChanged();
					}
				}
			}
		}

		protected decimal IpDetailPricingPharmacistFee
		{
			set
			{
				// Stores the fee without calling DetailPricingPharmacistFeeChanged, so neither the
				// price code nor the totals are updated.
				if (value == _detailPricingPharmacistFee) return;
				var ownsContext = PropertyContext.GetSafeContext(this, out var propertyContext, ContextViewModelEvent.AnyFromEvent);
				propertyContext.Add("DetailPricingPharmacistFee");
				_detailPricingPharmacistFee = value;
				if (ownsContext) propertyContext.Dispose();
			}
		}
		
		/// <summary>
		/// As with the other pricing flags, the effective value requires both this field and
		/// IsDetailPricingEnabled.
		/// </summary>
		public bool IsDetailPricingProfitEnabled
		{
			get { return _isdetailPricingProfitEnabled && IsDetailPricingEnabled; }
			set
			{
				if (_isdetailPricingProfitEnabled == value) return;
				_isdetailPricingProfitEnabled = value;
				RaiseIsDetailPricingProfitEnabled();
			}
		}
		
		private void RaiseIsDetailPricingProfitEnabled()
		{
			RaisePropertyChanged("IsDetailPricingProfitEnabled");
		}
	}
}
