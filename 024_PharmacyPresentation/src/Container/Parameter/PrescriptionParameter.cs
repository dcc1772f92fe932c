using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Definition of Parameter Key for passing by <see cref="Microsoft.Practices.Prism.Events.Event"/>
    /// </summary>
    public static class PrescriptionParameter
    {
        /// <summary>
        /// Event to load a prescription
        /// </summary>
        public const string PrescriptionLoadingParameter = "PrescriptionLoadingParameter";

        /// <summary>
        /// Event to set filter for a prescription list
        /// </summary>
        public const string PrescriptionListFilterParameter = "PrescriptionListFilterParameter";

        /// <summary>
        /// When a new patient is selected in the <see cref="Common.ViewModel.Search.PatientSearchViewModel"/>
        /// </summary>
        public const string ParameterPatientSelectionChanged = "PatientSelectionChanged";

        /// <summary>
        /// The position of a prescription in a list.
        /// </summary>
        public const string ParameterPrescriptionIndex = "PrescriptionIndex";

        /// <summary>
        /// the selected prescriber changed in the common viewmodel
        /// </summary>
        public const string ParameterPrescriberUniqueId = "PrescriberUniqueId";
        /// <summary>
        /// the selected prescriber changed in the common viewmodel
        /// </summary>
        public const string ParameterPrescriberUniqueIdForceReload = "PrescriberUniqueIdForceReload";

        /// <summary>
        /// the selected establishment
        /// </summary>
        public const string ParameterEstablishmentUniqueId = "EstablishmentUniqueId";

        /// <summary>
        /// the selected compoundcode
        /// </summary>
        public const string ParameterIsCompound = "IsCompound";

        /// <summary>
        /// A new product was selected in product search
        /// </summary>
        public const string ParameterProductReloaded = "ProductReloaded";
        /// <summary>
        /// Update Special Consideration prescription workflow
        /// </summary>
        public const string ParameterUpdateSpecialConsideration = "UpdateSpecialConsideration";

        /// <summary>
        /// the entire prescription description must be bound by commnon viewModel
        /// </summary>
        public const string ParameterBinding = "Binding";

        /// <summary>
        /// Must prompt PrescriptionServiceSummary the prescription due date
        /// </summary>
        public const string ParameterServiceDate = "ServiceDate";

        /// <summary>
        /// Must prompt PrescriptionServiceSummary the Last Pickup Date
        /// </summary>
        public const string ParameterLastPickupDate = "PickupDate";

        /// <summary>
        /// Must prompt PrescriptionServiceSummary the Written prescription date
        /// </summary>
        public const string ParameterWrittenDate = "WrittenDate";

        /// <summary>
        /// Le prescriptionServiceSummary demande à calculer le cout d'un produit compose
        /// </summary>
        public const string ParameterCompoundPricing = "CompoundPricing";

        /// <summary>
        /// <see cref="PrescriptionServiceSummaryViewModel"/> needs to know if the rx will propagate the third parties composition when Assignbinding
        /// </summary>
        public const string ParameterAssignBinding = "AssignBinding";

        /// <summary>
        /// Raised when the prescription form wants to compute his cost the compound have to set true if there is need data
        /// </summary>
        public const string ParameterGetCompoundInformationsForPricing = "GetCompoundInformationsForPricing";

        /// <summary>
        /// ask the composition command to gather the form data to fulfil the pricing contract
        /// </summary>
        public const string ParameterGatherPrescriptionCompoundComposition = "GatherPrescriptionCompoundComposition";

        /// <summary>
        /// <see cref="Pharmacy.DataContract.ThirdPartyDataContract"/>  containing the third parties informations
        /// </summary>
        public const string ParameterThirdParties = "ThirdParties";

        /// <summary>
        /// List of <see cref="CompoundIngredientDataContract"/> containing compound composition informations
        /// </summary>
        public const string ParameterComposition = "Composition";

        /// <summary>
        /// List of Date
        /// </summary>
        public const string ParameterDate = "Date";

        /// <summary>
        /// The <see cref="PricingCalculationDisplayDataContract"/> response for the prices compound
        /// </summary>
        public const string ParameterPricingCalculation = "PricingCalculation";

        /// <summary>
        /// Inform that <see cref="PrescriptionIngredientDataContract"/> Collection has been modified
        /// </summary>
        public const string ParameterCompoundPricingLoaded = "CompoundPricingLoaded";

        /// <summary>
        /// A prescription detail changed
        /// </summary>
        public const string ParameterPrescriptionDetailChanged = "PrescriptionDetailChanged";

        /// <summary>
        /// The Deferred check was Changed
        /// </summary>
        public const string ParameterDeferredChanged = "DeferredChanged";

        /// <summary>
        /// Rx legal status changed
        /// </summary>
        public const string ParameterRxLegalStatusChanged = "RxLegalStatusChanged";

        /// <summary>
        /// The Attribute reference rx
        /// </summary>
        public const string ParameterAttributeReferenceRx = "AttributeReferenceRx";

        /// <summary>
        /// A Prescription attribute changed
        /// </summary>
        public const string ParameterAttributeChanged = "AttributeChanged";

        /// <summary>
        /// The Service Date changed
        /// </summary>
        public const string ParameterServiceDateChanged = "ServiceDateChanged";
        /// <summary>
        /// The prescription quantity changed
        /// </summary>
        public const string ParameterPrescriptionQuantityChanged = "PrescriptionQuantityChanged";
        /// <summary>
        /// The Service DaysSupplyChanged changed
        /// </summary>
        public const string ParameterPrescriptionDaysSupplyChanged = "PrescriptionDaysSupplyChanged";
        /// <summary>
        /// The CompoundRxCostChanged changed
        /// </summary>
        public const string ParameterCompoundRxCostChanged = "CompoundRxCostChanged";
        /// <summary>
        /// The CompoundAcquisitionCostChanged changed
        /// </summary>
        public const string ParameterCompoundAcquisitionCostChanged = "CompoundAcquisitionCostChanged";
        /// <summary>
        /// The PrescriptionCompoundQuantityIssued changed
        /// </summary>
        public const string ParameterCompoundQuantityIssuedChanged = "CompoundQuantityIssuedChanged";

        /// <summary>
        /// Key under which the customized pricing policy price code is passed between the
        /// prescription views. Publishers and subscribers must use this same string.
        /// </summary>
        public const string ParameterCustomizedPricingPolicyPriceCode = "CustomizedPricingPolicyPriceCode";

        /// <summary>
        /// The product compound flag changed
        /// </summary>
        public const string ParameterProductIsCompoundChanged = "ProductIsCompoundChanged";

        /// <summary>
        /// The suggested sigs changed in the prescription
        /// </summary>
        public const string ParameterSuggestedSigsChanged = "SuggestedSigsChanged";

        /// <summary>
        /// The prescribed quantity changed in the prescription
        /// </summary>
        public const string ParameterPrescriptionQuantityPrescribedChanged = "PrescriptionQuantityPrescribedChanged";
        /// <summary>
        /// The price code product changed
        /// </summary>
        public const string ParameterPriceCodeChanged = "PriceCodeChanged";
        /// <summary>
        /// The ParameterGetClaimStatus for bindingclaim
        /// </summary>
        public const string ParameterGetClaimStatus = "GetClaimStatus";
        /// <summary>
        /// The PrescriptionMedicationFormChanged
        /// </summary>
        public const string ParameterPrescriptionMedicationFormChanged = "PrescriptionMedicationFormChanged";
        /// <summary>
        /// The PackCoveragesChanged
        /// </summary>
        public const string ParameterPackCoveragesChanged = "PackCoveragesChanged";
        /// <summary>
        /// Indique si le substitué doit ouvrir ou fermer la session et le code de cotisation
        /// </summary>
        public const string ParameterProductFeeSessionAndCodeChanged = "ProductFeeSessionAndCodeChanged";

        /// <summary>
        /// The PatientThirdParties
        /// </summary>
        public const string ParameterPatientThirdParties = "PatientThirdParties";

        /// <summary>
        /// The GetPack from <see cref="Pharmacy.Presentation.ViewModels.PrescriptionForm.PrescriptionFormPackViewModel"/>
        /// Append when user is using Keypad
        /// </summary>
        public const string ParameterGetPack = "GetPack";

        /// <summary>
        /// The DiscontinuationReason
        /// </summary>
        public const string ParameterDiscontinuationReason = "DiscontinuationReason";

        /// <summary>
        /// The Prescribed Discontinuation Prescriber
        /// </summary>
        public const string ParameterDiscontinuationPrescriber = "DiscontinuationPrescriber";

        /// <summary>
        /// The Prescribed Discontinuation DateTime
        /// </summary>
        public const string ParameterDiscontinuationDateTime = "DiscontinuationDateTime";

        /// <summary>
        /// The Prescribed Discontinuation Release Date Time
        /// </summary>
        public const string ParameterDiscontinuationReleaseDateTime = "DiscontinuationReleaseDateTime";

        /// <summary>
        /// DiscontinuationIsEHROnly
        /// </summary>
        public const string ParameterDiscontinuationIsEHROnly = "DiscontinuationIsEHROnly";

        /// <summary>
        /// Show the discontinuation as readonly
        /// </summary>
        public const string ParameterShowReadOnlyDiscontinuation = "ShowReadOnlyDiscontinuation";

        /// <summary>
        /// The display mode
        /// </summary>
        public const string ParameterDisplayMode = "DisplayMode";

        /// <summary>
        /// The PrescriptionAttributeReferenceRx
        /// </summary>
        public const string ParameterPrescriptionAttributeReferenceRx = "PrescriptionAttributeReferenceRx";

        /// <summary>
        /// The PrescriptionServiceSummary prices
        /// </summary>
        public const string ParameterPrices = "Prices";

        /// <summary>
        /// The GetPricingProduct
        /// </summary>
        public const string ParameterGetPricingProduct = "GetPricingProduct";

        /// <summary>
        /// The ParameterGetIsEmpty
        /// </summary>
        public const string ParameterGetIsEmpty = "GetIsEmpty";

        /// <summary>
        /// The PrescriptionForm ParameterGetPackCoverages
        /// </summary>
        public const string ParameterGetPackCoverages = "GetPackCoverages";

        /// <summary>
        /// The PrescriptionForm sendParameterSetUnitCost
        /// </summary>
        public const string ParameterSetUnitCost = "SetUnitCost";

        /// <summary>
        /// The PrescriptionForm ParameterProductIsOralSolid
        /// </summary>
        public const string ParameterProductIsOralSolidChanged = "ProductIsOralSolidChanged";

        /// <summary>
        /// The RefreshRxProfileViewEvent
        /// </summary>
        public const string ParameterRefreshRxProfileViewEvent = "RefreshRxProfileViewEvent";

        /// <summary>
        /// The PatientSelectionPayload
        /// </summary>
        public const string ParameterPatientSelectionPayload = "PatientSelectionPayload";

        /// <summary>
        /// The PrescriptionForm ParameterGetProductIsOralSolid
        /// </summary>
        public const string ParameterGetProductIsOralSolid = "GetProductIsOralSolid";

        /// <summary>
        /// The SetDetailDispensingOptionEditionEnable
        /// </summary>
        public const string ParameterSetDetailDispensingOptionEditionEnable = "SetDetailDispensingOptionEditionEnable";

        /// <summary>
        /// The UpdateMedicationPrescriptionHistMessage
        /// </summary>
        public const string ParameterUpdateMedicationPrescriptionHistMessage = "UpdateMedicationPrescriptionHistMessage";

        /// <summary>
        /// The SecondaryPhnPrescriptionServiceSelection
        /// </summary>
        public const string ParameterSecondaryPhnPrescriptionServiceSelection = "SecondaryPhnPrescriptionServiceSelection";

        /// <summary>
        /// The ParameterPricingDetails
        /// </summary>
        public const string ParameterPricingDetails = "PricingDetails";

        /// <summary>
        /// The ClaimPrescriptionServiceSummary
        /// </summary>
        public const string ParameterPrescriptionServiceSummary = "PrescriptionServiceSummary";

        /// <summary>
        /// The when distributed locator results were obtained
        /// </summary>
        public const string ParameterSetResults = "SetResults";

        /// <summary>
        /// The generics associated with the medication
        /// </summary>
        public const string ParameterGenerics = "Generics";

        /// <summary>
        /// The ParameterDoSearchPrescriptionNumber
        /// </summary>
        public const string ParameterDoSearchPrescriptionNumber = "DoSearchPrescriptionNumber";

        /// <summary>
        /// Raised while the Rx profile is loading, so that listeners can react before the profile
        /// content is shown.
        /// </summary>
        public const string ParameterOnRxProfileLoadingEvent = "OnRxProfileLoadingEvent";

        /// <summary>
        /// The key value carries an "OnParameter" prefix that differs from the constant name, so
        /// match on the constant and never on a retyped string.
        /// </summary>
        public const string ParameterOnPrescriptionServiceClaimed = "OnParameterOnPrescriptionServiceClaimed";

        /// <summary>
        /// Raised after a prescription has been created.
        /// </summary>
        public const string ParameterOnPrescriptionCreated = "OnPrescriptionCreated";

        /// <summary>
        /// Raised after an existing prescription service has been modified.
        /// </summary>
        public const string ParameterOnPrescriptionServiceModified = "OnPrescriptionServiceModified";

        /// <summary>
        /// Raised after a prescription has been deleted.
        /// </summary>
        public const string ParameterOnPrescriptionDeleted = "OnPrescriptionDeleted";

        /// <summary>
        /// Asks the profile to refresh one prescription in place instead of reloading the whole
        /// list.
        /// </summary>
        public const string ParameterOnRefreshPrescriptionInProfile = "OnRefreshPrescriptionInProfile";

        /// <summary>
        /// The DIS counterpart of the in-profile prescription refresh.
        /// </summary>
        public const string ParameterOnRefreshDisPrescriptionInProfileEvent = "OnRefreshDisPrescriptionInProfileEvent";

        /// <summary>
        /// Raised when a prescription service is canceled.
        /// </summary>
        public const string ParameterPrescriptionServiceCanceled = "PrescriptionServiceCanceled";

        /// <summary>
        /// Raised when a prescription service is selected in a list.
        /// </summary>
        public const string ParameterOnPrescriptionServiceSelected = "OnPrescriptionServiceSelected";

        /// <summary>
        /// Raised when an update of a prescription service begins, before its changes are saved.
        /// </summary>
        public const string ParameterOnPrescriptionServiceUpdateStarted = "OnPrescriptionServiceUpdateStarted";

        /// <summary>
        /// Asks for the DIS profile to be displayed.
        /// </summary>
        public const string ParameterOnDisplayDisProfileEvent = "OnDisplayDisProfileEvent";

        /// <summary>
        /// Asks the search criteria panel to close.
        /// </summary>
        public const string ParameterCloseSearchCriteria = "CloseSearchCriteria";

        /// <summary>
        /// Selects a service by its Rx number or its Tx number; the payload says which one is used.
        /// </summary>
        public const string ParameterServiceSelectionWithRxNumberOrTxNumber = "ServiceSelectionWithRxNumberOrTxNumber";

        /// <summary>
        /// ParameterServiceUncheckedSelectionWithRxNumber
        /// </summary>
        public const string ParameterServiceUncheckedSelectionWithRxNumber = "ParameterServiceUncheckedSelectionWithRxNumber";

        /// <summary>
        /// RestorePrescriptionDirtyFlags
        /// </summary>
        public const string ParameterRestorePrescriptionDirtyFlags = "RestorePrescriptionDirtyFlags";

        /// <summary>
        /// SetDirtyFlag
        /// </summary>
        public const string ParameterSetDirtyFlag = "SetDirtyFlag";

        /// <summary>
        /// QtyIssued
        /// </summary>
        public const string ParameterQtyIssued = "QtyIssued";

        /// <summary>
        /// DaysSupply
        /// </summary>
        public const string ParameterDaysSupply = "DaysSupply";

        /// <summary>
        /// PrescriptionPrescribedRefillsChanged
        /// </summary>
        public const string ParameterPrescriptionPrescribedRefillsChanged = "PrescriptionPrescribedRefillsChanged";

        /// <summary>
        /// PrescriptionTransferredQtyChanged
        /// </summary>
        public const string ParameterPrescriptionTransferredQtyChanged = "PrescriptionTransferredQtyChanged";

        /// <summary>
        /// ParameterGetWrittenDate
        /// </summary>
        public const string ParameterGetWrittenDate = "GetWrittenDate";

        /// <summary>
        /// ParameterGetServiceDate
        /// </summary>
        public const string ParameterGetServiceDate = "GetServiceDate";

        /// <summary>
        /// ParameterStopDateChanged
        /// </summary>
        public const string ParameterPrescriptionStopDateChanged = "PrescriptionStopDateChanged";

        /// <summary>
        /// OnPrescriptionServiceDeletedTransfer
        /// </summary>
        public const string ParameterOnPrescriptionServiceDeletedTransfer = "OnPrescriptionServiceDeletedTransfer";

        /// <summary>
        /// The GetProductInfo
        /// </summary>
        public const string ParameterGetProductInfo = "GetProductInfo";

        /// <summary>
        /// The GetCompoundTypeDetail
        /// </summary>
        public const string ParameterGetCompoundTypeDetail = "GetCompoundTypeDetail";

        /// <summary>
        /// The FilterIngredients parameter
        /// </summary>
        public const string ParameterGetFilterIngredients = "ParameterGetFilterIngredients";

        /// <summary>
        /// The FilterIngredients parameter
        /// </summary>
        public const string ParameterSetFilterIngredients = "ParameterSetFilterIngredients";

        /// <summary>
        /// The ParameterAreAllValidIngredients to find out if we have only valid ingredients
        /// </summary>
        public const string ParameterAreAllValidIngredients = "ParameterAreAllValidIngredients";

        /// <summary>
        /// The CompoundPreparationTime changed
        /// </summary>
        public const string ParameterCompoundPreparationTimeChanged = "CompoundPreparationTimeChanged";

        /// <summary>
        /// The ParameterImportPrescription parameter
        /// </summary>
        public const string ParameterImportPrescription = "ParameterImportPrescription";

        /// <summary>
        /// Ask the use cases to grab the value of the search text box and forward it to the SC help button
        /// </summary>
        public const string ParameterSetSpecialConsiderationSearchString = "ParameterSetSpecialConsiderationSearchString";

        /// <summary>
        /// Let a clinical service ask the SC help button to display category search mode
        /// </summary>
        public const string ParameterDisplaySpecialConsiderationCategorySearch = "ParameterDisplaySpecialConsiderationCategorySearch";

        /// <summary>
        /// The LoadSection parameter
        /// </summary>
        public const string ParameterLoadSection = "LoadSection";

        /// <summary>
        /// The ExistingRequest parameter
        /// </summary>
        public const string ParameterExistingRequest = "ExistingRequest";

        /// <summary>
        /// The clinic selection has changed
        /// </summary>
        public const string ParameterClinicChanged = "ClinicChanged";

        /// <summary>
        /// Ask the PrescriptionExpander to bind the Prices and check if we have changed the third parties prices
        /// </summary>
        public const string ParameterUpdatePrices = "ParameterUpdatePrices";

        /// <summary>
        /// Give a collection of checked services
        /// </summary>
        public const string ParameterServiceCheckedSelections = "ParameterServiceCheckedSelections";

        /// <summary>
        /// Get a list of checked services
        /// </summary>
        public const string ParameterGetPrescriptionServices = "ParameterGetPrescriptionServices";

        /// <summary>
        /// A pharmacy can enter a Rx with a discontinued product, we must allow discontuation prescriber modification
        /// </summary>
        public const string ParameterDiscontinuationPrescriberEnable = "ParameterDiscontinuationPrescriberEnable";

        /// <summary>
        /// The created date of a prescription
        /// </summary>
        public const string ParameterPrescriptionCreatedDate = "PrescriptionCreatedDate";

        /// <summary>
        /// In order to show a doc in the display compliance zone
        /// </summary>
        public const string ParameterTorsaTroPatientRequests = "TorsaTroPatientRequests";

        /// <summary>
        /// The policy informations regarding the limits we can use for the overfilling data patient max permitted refills
        /// </summary>
        public const string ParameterPatientPreAuthorizedRefills = "PatientPreAuthorizedRefills";

        /// <summary>
        /// The Special Consideration BindingList
        /// </summary>
        public const string ParameterSpecialConsiderationBinding = "ParameterSpecialConsiderationBinding";

        /// <summary>
        /// The Special Consideration items group descriptions
        /// </summary>
        public const string ParameterSpecialConsiderationItemsGroupDescriptions = "ParameterSpecialConsiderationItemsGroupDescriptions";

        /// <summary>
        /// The SpecialConsiderationCurrentPrescription
        /// </summary>
        public const string ParameterSpecialConsiderationCurrentPrescription = "ParameterSpecialConsiderationCurrentPrescription";

        /// <summary>
        /// The SpecialConsiderationCurrentClinicalService
        /// </summary>
        public const string ParameterSpecialConsiderationCurrentClinicalService = "ParameterSpecialConsiderationCurrentClinicalService";

        /// <summary>
        /// Indicate when a special consideration item has been changed
        /// </summary>
        public const string ParameterSpecialConsiderationItemModified = "ParameterSpecialConsiderationItemModified";

        /// <summary>
        /// Inform the <see cref="SearchSpecialConsiderationItemViewModel"/> the uniqueId of the current
        /// prescription
        /// </summary>
        public const string ParameterSpecialConsiderationProductUniqueId = "ParameterSpecialConsiderationProductUniqueId";

        /// <summary>
        /// Inform the <see cref="SearchSpecialConsiderationItemViewModel"/> about a service Date date time
        /// </summary>
        public const string ParameterSpecialConsiderationServiceDate = "ParameterSpecialConsiderationServiceDate";

        /// <summary>
        /// Inform the <see cref="SearchSpecialConsiderationItemViewModel"/> about a written Date date time
        /// </summary>
        public const string ParameterSpecialConsiderationWrittenDate = "ParameterSpecialConsiderationWrittenDate";

        /// <summary>
        /// The StakeHolders BindingList
        /// </summary>
        public const string ParameterStakeHoldersBinding = "ParameterStakeHoldersBinding";

        /// <summary>
        /// Check if we must call<see cref="PrescriptionServicesSummaryViewModel"/> to inject  an initial prescription list
        /// since we loaded a prescription directly without going trought a list
        /// </summary>
        public const string ParameterPreloadPrescriptionSummary = "ParameterPreloadPrescriptionList";

        /// <summary>
        /// To add Customized Options to Parameter
        /// </summary>
        public const string ParameterAddCustomizedOptions = "AddCustomizedOptions";

        /// <summary>
        /// <see cref="BillingBalanceViewModel.ValidateModuleExpanders"/>
        /// </summary>
        public const string ParameterBalanceOwingValidateExpander = "ParameterBalanceOwingValidateExpander";

        /// <summary>
        /// <see cref="BillingBalanceViewModel.ValidateModuleExpanders"/> params <see cref="WeakActionParameter"/>
        /// </summary>
        public const string ParameterBalanceOwingSetFocus = "ParameterBalanceOwingSetFocus";

        /// <summary>
        /// <see cref="BillingBalanceViewModel.ValidateModuleExpanders"/> params <see cref="WeakActionParameter"/>
        /// </summary>
        public const string ParameterBalanceOwingReloadItemOnly = "ParameterBalanceOwingReloadItemOnly";

        /// <summary>
        /// <see cref="TorsaTroBarCodeViewModel.NotifyEvent"/>
        /// </summary>
        public const string ParameterClearPrescriptionContext = "ParameterClearPrescriptionContext";

        /// <summary>
        /// Display the <see cref="ListEligibilityPrescriptionViewModel"/>
        /// </summary>
        public const string ParameterShowCentralDataManager = "ParameterShowCentralDataManager";

        /// <summary>
        /// The UniqueId of the active prescription service
        /// </summary>
        public const string ParameterPrescriptionUniqueId = "PrescriptionUniqueId";

        /// <summary>
        /// The editable status of the Discontinuation fields
        /// </summary>
        public const string ParameterDiscontinuationEditMode = "ParameterDiscontinuationEditMode";

        /// <summary>
        /// Key for the DIS location matching exchange. Its value repeats the constant name, unlike
        /// most keys in this class.
        /// </summary>
        public const string ParameterDisSearchMatchLocationParameter = "ParameterDisSearchMatchLocationParameter";

        /// <summary>
        /// Show the DIS exception only based on drugCodeOrSinCode.Will be true only if the session was started in BCA mode
        /// </summary>
        public const string ParameterShowDisExceptionDrugCodeOnly = "ShowDisExceptionDrugCodeOnly";
    }
}
