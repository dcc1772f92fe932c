/*
 * Holds the product part of the prescription detail as bindable view-model state: one backing
 * field per product attribute, each with an effective enabled flag, a public setter and a
 * protected Ip setter. Public setters add the changed property name to a PropertyContext instead
 * of calling RaisePropertyChanged directly. The Ip setters register the name through
 * GetSafeContext instead. Enabled flags chain downward: an attribute is enabled only while
 * IsDetailProductEnabled is true, which in turn needs IsDetailEnabled, so
 * RaiseIsDetailProductEnabled re-raises every attribute flag. DetailProduct packs all attributes
 * into an RxProduct and unpacks one back into them, converting the expiration date between UTC and
 * local time.
 */
using System;
using System.ComponentModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels {
	public partial class PrescriptionViewModel : CompositeViewModel {
				/// <summary>
				/// The effective enabled state is the stored flag ANDed with
				/// IsDetailProductEnabled, so a stored true still reads false while the product
				/// section is disabled (true &amp;&amp; false gives false). The setter compares and
				/// stores only the local flag.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductProductCategoriesEnabled {
					get { return _isdetailProductProductCategoriesEnabled && IsDetailProductEnabled; }
					set {
						// When the stored value is unchanged the setter returns without raising,
						// so rebinding the same flag produces no notification.
						if (_isdetailProductProductCategoriesEnabled == value) {
							return;
						}
			
						_isdetailProductProductCategoriesEnabled = value;
			
						RaiseIsDetailProductProductCategoriesEnabled();
					}
				}
			
				/// <summary>
				/// Also called from RaiseIsDetailProductEnabled, because this getter's result
				/// changes whenever the parent flag does, even when the stored flag stays the same.
				/// </summary>
				private void RaiseIsDetailProductProductCategoriesEnabled() {
					RaisePropertyChanged("IsDetailProductProductCategoriesEnabled");
				}

				[Browsable(false)]
				public ProductCategoryDataContract[] DetailProductProductCategories {
					get { return _detailProductProductCategories; }
					[NotifyWhenDirty]
					set {
						// Arrays compare by reference here. Assigning a new array with the same
						// items still counts as a change, while editing the current array in place
						// goes unnoticed by this setter.
						if (value == _detailProductProductCategories) {
							return;
						}
			
						// The property name is added to the context that stays open for this
						// block; nothing calls RaisePropertyChanged directly here.
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductProductCategories");
			
							_detailProductProductCategories = value;
			
							// DetailProductProductCategoriesChanged runs only when none of the
							// three changing flags is set; for example, _isDetailProductChanging
							// suppresses it while the DetailProduct setter loads a whole product.
							// Among the setters in this section, only this one has such a
							// follow-up hook.
							if (!_isPrescriptionDataContextChanging && !_isDetailChanging && !_isDetailProductChanging) {
								DetailProductProductCategoriesChanged();
							}
						}
					}
				}
			
				/// <summary>
				/// Write-only counterpart for this class and derived classes. It uses the same
				/// reference check and name registration, but it never calls
				/// DetailProductProductCategoriesChanged, whatever the changing flags hold.
				/// </summary>
				[Browsable(false)]
				protected ProductCategoryDataContract[] IpDetailProductProductCategories {
					set {
						if (value == _detailProductProductCategories) {
							return;
						}
			
						PropertyContext propertyContext;
						// GetSafeContext returns the context through the out parameter, together
						// with a flag that decides below whether this setter disposes it.
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductProductCategories");
			
						_detailProductProductCategories = value;
			
						// The context is disposed only when GetSafeContext returned true; when it
						// returned false, this setter leaves the context undisposed.
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Gated like the other attribute flags: the stored flag AND
				/// IsDetailProductEnabled.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductAdministrativeServiceTypeEnabled {
					get { return _isdetailProductAdministrativeServiceTypeEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductAdministrativeServiceTypeEnabled == value) {
							return;
						}
			
						_isdetailProductAdministrativeServiceTypeEnabled = value;
			
						RaiseIsDetailProductAdministrativeServiceTypeEnabled();
					}
				}
			
				private void RaiseIsDetailProductAdministrativeServiceTypeEnabled() {
					RaisePropertyChanged("IsDetailProductAdministrativeServiceTypeEnabled");
				}

				[Browsable(false)]
				public AdministrativeServiceType DetailProductAdministrativeServiceType {
					get { return _detailProductAdministrativeServiceType; }
					[NotifyWhenDirty]
					set {
						// Enum values compare by value; an equal value skips the context entirely,
						// so no name is registered.
						if (value == _detailProductAdministrativeServiceType) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductAdministrativeServiceType");
			
							_detailProductAdministrativeServiceType = value;
						}
					}
				}
			
				/// <summary>
				/// Unlike the public setter, this one has no NotifyWhenDirty attribute and gets its
				/// context from GetSafeContext rather than constructing one with new.
				/// </summary>
				[Browsable(false)]
				protected AdministrativeServiceType IpDetailProductAdministrativeServiceType {
					set {
						if (value == _detailProductAdministrativeServiceType) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductAdministrativeServiceType");
			
						_detailProductAdministrativeServiceType = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Same gating pattern: the stored flag AND the parent product flag.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductIsProductActiveEnabled {
					get { return _isdetailProductIsProductActiveEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductIsProductActiveEnabled == value) {
							return;
						}
			
						_isdetailProductIsProductActiveEnabled = value;
			
						RaiseIsDetailProductIsProductActiveEnabled();
					}
				}
			
				private void RaiseIsDetailProductIsProductActiveEnabled() {
					RaisePropertyChanged("IsDetailProductIsProductActiveEnabled");
				}

				/// <summary>
				/// For this plain bool attribute, repeating the current true or false returns
				/// early; otherwise the name is registered and the field is updated.
				/// </summary>
				[Browsable(false)]
				public bool DetailProductIsProductActive {
					get { return _detailProductIsProductActive; }
					[NotifyWhenDirty]
					set {
						if (value == _detailProductIsProductActive) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductIsProductActive");
			
							_detailProductIsProductActive = value;
						}
					}
				}
			
				/// <summary>
				/// Writes the same field as DetailProductIsProductActive, so both setters see each
				/// other's value in their equality check.
				/// </summary>
				[Browsable(false)]
				protected bool IpDetailProductIsProductActive {
					set {
						if (value == _detailProductIsProductActive) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductIsProductActive");
			
						_detailProductIsProductActive = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Gated by IsDetailProductEnabled; the stored flag alone does not enable the
				/// field.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductIsPackActiveEnabled {
					get { return _isdetailProductIsPackActiveEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductIsPackActiveEnabled == value) {
							return;
						}
			
						_isdetailProductIsPackActiveEnabled = value;
			
						RaiseIsDetailProductIsPackActiveEnabled();
					}
				}
			
				private void RaiseIsDetailProductIsPackActiveEnabled() {
					RaisePropertyChanged("IsDetailProductIsPackActiveEnabled");
				}

				/// <summary>
				/// Same bool pattern as DetailProductIsProductActive, with no follow-up hook after
				/// the write.
				/// </summary>
				[Browsable(false)]
				public bool DetailProductIsPackActive {
					get { return _detailProductIsPackActive; }
					[NotifyWhenDirty]
					set {
						if (value == _detailProductIsPackActive) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductIsPackActive");
			
							_detailProductIsPackActive = value;
						}
					}
				}
			
				[Browsable(false)]
				protected bool IpDetailProductIsPackActive {
					set {
						if (value == _detailProductIsPackActive) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductIsPackActive");
			
						_detailProductIsPackActive = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Enabled state for the redirect-pack toggle, gated by the parent product flag.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductIsRedirectPackEnabled {
					get { return _isdetailProductIsRedirectPackEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductIsRedirectPackEnabled == value) {
							return;
						}
			
						_isdetailProductIsRedirectPackEnabled = value;
			
						RaiseIsDetailProductIsRedirectPackEnabled();
					}
				}
			
				private void RaiseIsDetailProductIsRedirectPackEnabled() {
					RaisePropertyChanged("IsDetailProductIsRedirectPackEnabled");
				}

				/// <summary>
				/// This setter does not touch DetailProductRedirectionPackUniqueId; in this code
				/// the two values are set independently.
				/// </summary>
				[Browsable(false)]
				public bool DetailProductIsRedirectPack {
					get { return _detailProductIsRedirectPack; }
					[NotifyWhenDirty]
					set {
						if (value == _detailProductIsRedirectPack) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductIsRedirectPack");
			
							_detailProductIsRedirectPack = value;
						}
					}
				}
			
				[Browsable(false)]
				protected bool IpDetailProductIsRedirectPack {
					set {
						if (value == _detailProductIsRedirectPack) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductIsRedirectPack");
			
						_detailProductIsRedirectPack = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// This flag is independent of DetailProductIsRedirectPack in this code; only the
				/// parent product flag gates it.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductRedirectionPackUniqueIdEnabled {
					get { return _isdetailProductRedirectionPackUniqueIdEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductRedirectionPackUniqueIdEnabled == value) {
							return;
						}
			
						_isdetailProductRedirectionPackUniqueIdEnabled = value;
			
						RaiseIsDetailProductRedirectionPackUniqueIdEnabled();
					}
				}
			
				private void RaiseIsDetailProductRedirectionPackUniqueIdEnabled() {
					RaisePropertyChanged("IsDetailProductRedirectionPackUniqueIdEnabled");
				}

				[Browsable(false)]
				public Guid? DetailProductRedirectionPackUniqueId {
					get { return _detailProductRedirectionPackUniqueId; }
					[NotifyWhenDirty]
					set {
						// Guid? uses lifted equality. Null to null and the same Guid both return
						// early; null against a Guid, or two different Guids, counts as a change.
						if (value == _detailProductRedirectionPackUniqueId) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductRedirectionPackUniqueId");
			
							_detailProductRedirectionPackUniqueId = value;
						}
					}
				}
			
				[Browsable(false)]
				protected Guid? IpDetailProductRedirectionPackUniqueId {
					set {
						// Same nullable comparison as the public setter, so assigning null over
						// null registers nothing.
						if (value == _detailProductRedirectionPackUniqueId) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductRedirectionPackUniqueId");
			
						_detailProductRedirectionPackUniqueId = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Gated like the other attribute flags by IsDetailProductEnabled.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductPackDeactivationReasonEnabled {
					get { return _isdetailProductPackDeactivationReasonEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductPackDeactivationReasonEnabled == value) {
							return;
						}
			
						_isdetailProductPackDeactivationReasonEnabled = value;
			
						RaiseIsDetailProductPackDeactivationReasonEnabled();
					}
				}
			
				private void RaiseIsDetailProductPackDeactivationReasonEnabled() {
					RaisePropertyChanged("IsDetailProductPackDeactivationReasonEnabled");
				}

				[Browsable(false)]
				public PackDeactivationReason? DetailProductPackDeactivationReason {
					get { return _detailProductPackDeactivationReason; }
					[NotifyWhenDirty]
					set {
						// For this nullable enum, clearing a set reason to null counts as a
						// change, while null to null does not.
						if (value == _detailProductPackDeactivationReason) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductPackDeactivationReason");
			
							_detailProductPackDeactivationReason = value;
						}
					}
				}
			
				[Browsable(false)]
				protected PackDeactivationReason? IpDetailProductPackDeactivationReason {
					set {
						if (value == _detailProductPackDeactivationReason) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductPackDeactivationReason");
			
						_detailProductPackDeactivationReason = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Same gating as the other product attribute flags.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductHasInventoryDeviceEnabled {
					get { return _isdetailProductHasInventoryDeviceEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductHasInventoryDeviceEnabled == value) {
							return;
						}
			
						_isdetailProductHasInventoryDeviceEnabled = value;
			
						RaiseIsDetailProductHasInventoryDeviceEnabled();
					}
				}
			
				private void RaiseIsDetailProductHasInventoryDeviceEnabled() {
					RaisePropertyChanged("IsDetailProductHasInventoryDeviceEnabled");
				}

				[Browsable(false)]
				public bool DetailProductHasInventoryDevice {
					get { return _detailProductHasInventoryDevice; }
					[NotifyWhenDirty]
					set {
						// Bool comparison: only an actual flip registers
						// DetailProductHasInventoryDevice in the context.
						if (value == _detailProductHasInventoryDevice) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductHasInventoryDevice");
			
							_detailProductHasInventoryDevice = value;
						}
					}
				}
			
				[Browsable(false)]
				protected bool IpDetailProductHasInventoryDevice {
					set {
						if (value == _detailProductHasInventoryDevice) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductHasInventoryDevice");
			
						_detailProductHasInventoryDevice = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Gated by IsDetailProductEnabled like the other attribute flags.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductProductWarningCodesEnabled {
					get { return _isdetailProductProductWarningCodesEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductProductWarningCodesEnabled == value) {
							return;
						}
			
						_isdetailProductProductWarningCodesEnabled = value;
			
						RaiseIsDetailProductProductWarningCodesEnabled();
					}
				}
			
				private void RaiseIsDetailProductProductWarningCodesEnabled() {
					RaisePropertyChanged("IsDetailProductProductWarningCodesEnabled");
				}

				[Browsable(false)]
				public ProductWarningCodeDataContract[] DetailProductProductWarningCodes {
					get { return _detailProductProductWarningCodes; }
					[NotifyWhenDirty]
					set {
						// Reference comparison as with the categories array, but no follow-up hook
						// runs after the write.
						if (value == _detailProductProductWarningCodes) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductProductWarningCodes");
			
							_detailProductProductWarningCodes = value;
						}
					}
				}
			
				[Browsable(false)]
				protected ProductWarningCodeDataContract[] IpDetailProductProductWarningCodes {
					set {
						if (value == _detailProductProductWarningCodes) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductProductWarningCodes");
			
						_detailProductProductWarningCodes = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Same gating: the stored flag AND IsDetailProductEnabled.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductInventoryManagedEnabled {
					get { return _isdetailProductInventoryManagedEnabled && IsDetailProductEnabled; }
					set {
						if (_isdetailProductInventoryManagedEnabled == value) {
							return;
						}
			
						_isdetailProductInventoryManagedEnabled = value;
			
						RaiseIsDetailProductInventoryManagedEnabled();
					}
				}
			
				private void RaiseIsDetailProductInventoryManagedEnabled() {
					RaisePropertyChanged("IsDetailProductInventoryManagedEnabled");
				}

				[Browsable(false)]
				public bool DetailProductInventoryManaged {
					get { return _detailProductInventoryManaged; }
					[NotifyWhenDirty]
					set {
						// Bool comparison: only a flip of the value registers
						// DetailProductInventoryManaged.
						if (value == _detailProductInventoryManaged) {
							return;
						}
			
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							PropertyContext.Current.Add("DetailProductInventoryManaged");
			
							_detailProductInventoryManaged = value;
						}
					}
				}
			
				[Browsable(false)]
				protected bool IpDetailProductInventoryManaged {
					set {
						if (value == _detailProductInventoryManaged) {
							return;
						}
			
						PropertyContext propertyContext;
						bool result = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.All);
			
						propertyContext.Add("DetailProductInventoryManaged");
			
						_detailProductInventoryManaged = value;
			
						if (result) {
							propertyContext.Dispose();
						}
					}
				}

				/// <summary>
				/// Parent of every DetailProduct attribute flag, itself gated by IsDetailEnabled. A
				/// stored true reads false while the detail section is disabled.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductEnabled {
					get { return _isdetailProductEnabled && IsDetailEnabled; }
					set {
						if (_isdetailProductEnabled == value) {
							return;
						}
			
						_isdetailProductEnabled = value;
			
						RaiseIsDetailProductEnabled();
					}
				}
			
				/// <summary>
				/// Raising only IsDetailProductEnabled would leave bindings to the attribute flags
				/// stale, because their getters AND in this value. So each attribute's Raise method
				/// is called as well, and any new attribute flag added to this section needs its
				/// Raise call added to this list.
				/// </summary>
				private void RaiseIsDetailProductEnabled() {
					RaisePropertyChanged("IsDetailProductEnabled");
					RaiseIsDetailProductIsPraModalVisibleEnabled();
					RaiseIsDetailProductRxLegalStatusTextEnabled();
					RaiseIsDetailProductCurrentProductImageEnabled();
					RaiseIsDetailProductCurrentProductThumbnailEnabled();
					RaiseIsDetailProductProductLegalStatusTextEnabled();
					RaiseIsDetailProductIsCompoundEnabled();
					RaiseIsDetailProductCompoundExpirationDateEnabled();
					RaiseIsDetailProductCompoundExpirationDurationEnabled();
					RaiseIsDetailProductProductIdentifierEnabled();
					RaiseIsDetailProductProductNameEnabled();
					RaiseIsDetailProductMedicationGenericNameEnabled();
					RaiseIsDetailProductProductPackUniqueIdEnabled();
					RaiseIsDetailProductProductPackUnitUniqueIdEnabled();
					RaiseIsDetailProductProductLegalStatusEnabled();
					RaiseIsDetailProductMedicationStrengthEnabled();
					RaiseIsDetailProductMedicationManufEnabled();
					RaiseIsDetailProductMedicationPackSizeEnabled();
					RaiseIsDetailProductMedicationFormUniqueIdEnabled();
					RaiseIsDetailProductMedicationFormEnabled();
					RaiseIsDetailProductMedicationFormDescriptionEnabled();
					RaiseIsDetailProductProductUniqueIdEnabled();
					RaiseIsDetailProductImageUniqueIdEnabled();
					RaiseIsDetailProductProductExpirationDateEnabled();
					RaiseIsDetailProductRxLegalStatusEnabled();
					RaiseIsDetailProductCompoundEnabled();
					RaiseIsDetailProductIsProductGenericImageVisibleEnabled();
					RaiseIsDetailProductGenericCodeEnabled();
					RaiseIsDetailProductOralSolidEnabled();
					RaiseIsDetailProductPackCoveragesEnabled();
					RaiseIsDetailProductMedicationLotEnabled();
					RaiseIsDetailProductProductCategoriesEnabled();
					RaiseIsDetailProductAdministrativeServiceTypeEnabled();
					RaiseIsDetailProductIsProductActiveEnabled();
					RaiseIsDetailProductIsPackActiveEnabled();
					RaiseIsDetailProductIsRedirectPackEnabled();
					RaiseIsDetailProductRedirectionPackUniqueIdEnabled();
					RaiseIsDetailProductPackDeactivationReasonEnabled();
					RaiseIsDetailProductHasInventoryDeviceEnabled();
					RaiseIsDetailProductProductWarningCodesEnabled();
					RaiseIsDetailProductInventoryManagedEnabled();
				}

				/// <summary>
				/// Visibility follows the same pattern as enabled: the stored flag AND
				/// IsDetailVisible. Its Raise method notifies only this property.
				/// </summary>
				[Browsable(false)]
				public bool IsDetailProductVisible {
					get { return _isdetailProductVisible && IsDetailVisible; }
					set {
						if (_isdetailProductVisible == value) {
							return;
						}
			
						_isdetailProductVisible = value;
			
						RaiseIsDetailProductVisible();
					}
				}
			
				/// <summary>
				/// Unlike RaiseIsDetailProductEnabled, this raises no child properties.
				/// </summary>
				private void RaiseIsDetailProductVisible() {
					RaisePropertyChanged("IsDetailProductVisible");
				}

				[Browsable(false)]
				public RxProduct DetailProduct {
					// Each get builds a fresh RxProduct from the current fields, so editing the
					// returned object changes nothing here; changes must be written back through
					// the setter.
					get {
						// The expiration date is converted to UTC on the way out, and null stays
						// null; the setter converts back with ToLocalTime.
						// DetailProductCompoundExpirationDate is not included, because the setter
						// derives it from the compound.
						return new RxProduct {
							ProductIdentifier = DetailProductProductIdentifier,
							ProductName = DetailProductProductName,
							MedicationGenericName = DetailProductMedicationGenericName,
							ProductPackUniqueId = DetailProductProductPackUniqueId,
							ProductPackUnitUniqueId = DetailProductProductPackUnitUniqueId,
							ProductLegalStatus = DetailProductProductLegalStatus,
							MedicationStrength = DetailProductMedicationStrength,
							MedicationManuf = DetailProductMedicationManuf,
							MedicationPackSize = DetailProductMedicationPackSize,
							MedicationFormUniqueId = DetailProductMedicationFormUniqueId,
							MedicationForm = DetailProductMedicationForm,
							MedicationFormDescription = DetailProductMedicationFormDescription,
							ProductUniqueId = DetailProductProductUniqueId,
							ImageUniqueId = DetailProductImageUniqueId,
							ProductExpirationDate = DetailProductProductExpirationDate == null
								? default(DateTime?)
								: DetailProductProductExpirationDate.Value.ToUniversalTime(),
							RxLegalStatus = DetailProductRxLegalStatus,
							Compound = DetailProductCompound,
							IsProductGenericImageVisible = DetailProductIsProductGenericImageVisible,
							GenericCode = DetailProductGenericCode,
							OralSolid = DetailProductOralSolid,
							PackCoverages = DetailProductPackCoverages,
							MedicationLot = DetailProductMedicationLot,
							ProductCategories = DetailProductProductCategories,
							AdministrativeServiceType = DetailProductAdministrativeServiceType,
							IsProductActive = DetailProductIsProductActive,
							IsPackActive = DetailProductIsPackActive,
							IsRedirectPack = DetailProductIsRedirectPack,
							RedirectionPackUniqueId = DetailProductRedirectionPackUniqueId,
							PackDeactivationReason = DetailProductPackDeactivationReason,
							HasInventoryDevice = DetailProductHasInventoryDevice,
							ProductWarningCodes = DetailProductProductWarningCodes,
							InventoryManaged = DetailProductInventoryManaged,
						};
					}
				   [NotifyWhenDirty]
					set {
						// A null product is replaced by a new RxProduct, so every attribute is
						// reset to that object's defaults instead of failing on the member reads
						// below.
						if (value == null) {
							value = new RxProduct();
						}
			
						// Set before any attribute is assigned, so the
						// DetailProductProductCategories setter skips its change hook while the
						// whole product loads.
						_isDetailProductChanging = true;
			
						// Outer context around all attribute writes; each attribute setter below
						// opens or obtains its own context inside this block.
						using (new PropertyContext(this, ContextViewModelEvent.All)) {
							// The assignments go through the public setters, so each one still
							// applies its equality check; attributes whose value is unchanged
							// register nothing.
							DetailProductProductIdentifier = value.ProductIdentifier;
							DetailProductProductName = value.ProductName;
							DetailProductMedicationGenericName = value.MedicationGenericName;
							DetailProductProductPackUniqueId = value.ProductPackUniqueId;
							DetailProductProductPackUnitUniqueId = value.ProductPackUnitUniqueId;
							DetailProductProductLegalStatus = value.ProductLegalStatus;
							DetailProductMedicationStrength = value.MedicationStrength;
							DetailProductMedicationManuf = value.MedicationManuf;
							DetailProductMedicationPackSize = value.MedicationPackSize;
							DetailProductMedicationFormUniqueId = value.MedicationFormUniqueId;
							DetailProductMedicationForm = value.MedicationForm;
							DetailProductMedicationFormDescription = value.MedicationFormDescription;
							DetailProductProductUniqueId = value.ProductUniqueId;
							DetailProductImageUniqueId = value.ImageUniqueId;
							// Converted with ToLocalTime, the inverse of the getter's
							// ToUniversalTime; a null date stays null.
							DetailProductProductExpirationDate = value.ProductExpirationDate == null
								? default(DateTime?)
								: value.ProductExpirationDate.Value.ToLocalTime();
							DetailProductRxLegalStatus = value.RxLegalStatus;
							DetailProductCompound = value.Compound;
							// Derived rather than copied. It is null when there is no compound or
							// no duration; otherwise it is DetailProductCompoundExpirationBaseDate
							// plus that many days, so a duration of 30 moves the base date forward
							// 30 days.
							DetailProductCompoundExpirationDate = value.Compound == null || value.Compound.ExpirationDuration == null
								? default(DateTime?)
								: DetailProductCompoundExpirationBaseDate.AddDays(value.Compound.ExpirationDuration.Value);
							DetailProductIsProductGenericImageVisible = value.IsProductGenericImageVisible;
							DetailProductGenericCode = value.GenericCode;
							DetailProductOralSolid = value.OralSolid;
							DetailProductPackCoverages = value.PackCoverages;
							DetailProductMedicationLot = value.MedicationLot;
							// Runs while _isDetailProductChanging is true, so
							// DetailProductProductCategoriesChanged is not called for this
							// assignment.
							DetailProductProductCategories = value.ProductCategories;
							DetailProductAdministrativeServiceType = value.AdministrativeServiceType;
							DetailProductIsProductActive = value.IsProductActive;
							DetailProductIsPackActive = value.IsPackActive;
							DetailProductIsRedirectPack = value.IsRedirectPack;
							DetailProductRedirectionPackUniqueId = value.RedirectionPackUniqueId;
							DetailProductPackDeactivationReason = value.PackDeactivationReason;
							DetailProductHasInventoryDevice = value.HasInventoryDevice;
							DetailProductProductWarningCodes = value.ProductWarningCodes;
							DetailProductInventoryManaged = value.InventoryManaged;
			
							// Cleared inside the using block, before the outer context is
							// disposed.
							_isDetailProductChanging = false;
						}
					}
				}
	}
}
