/*
 * Holds the backing state of a WPF prescription view model, a partial class deriving from
 * CompositeViewModel that implements the context, navigation, prescription and dashboard-event
 * interfaces. Fields are grouped by screen area, from identification, product, quantities, dosage,
 * prescriber and pricing through original Rx, administrative services, transfers, DIS data and
 * external modules. Many value fields sit beside enabled, mandatory or visible flags, and each
 * area also carries changing, enabled and visible flags of its own. Many collaborators are Lazy<T>
 * fields built on the first read of Value, and the public search properties hand them to the
 * views. Commands and workflow proxies are readonly, and two static fields are shared by every
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xaml;
using System.Xml.Serialization;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.DataContract.Pricing.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Proxy;
using Infrastructure.WPF.Command;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Message.Patient;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Command;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionStatusChangeViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Xceed.Wpf.Toolkit;
using Binding = System.Windows.Data.Binding;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel,
        IContextViewModel,
        IViewModelNavigationService,
        INavigationService,
        IPrescriptionViewModel,
        IDashboardEventProvider
    {
        /// <summary>
        /// A public const, so its text is copied at compile time into every assembly that reads it;
        /// changing the value means rebuilding those callers as well. It is a string, so any match
        /// against it is a text comparison, and a numeric refill count has to be turned into text
        /// before it can equal this constant.
        /// </summary>
        public const string NumberOfRefillsNotIndicated = "99";
        /// <summary>
        /// A compile-time constant, so every reader gets the same three characters whatever UI
        /// language is active. Being private in a partial class, it is visible to members in every
        /// file of PrescriptionViewModel, but to no other class.
        /// </summary>
        private const string NotAvailableText = "N/A";
        /// <summary>
        /// The two exception codes are kept as strings, so matching is exact text comparison: a
        /// value arriving as "040" or with a trailing space would not equal either constant, and no
        /// numeric conversion happens here.
        /// </summary>
        private const string PatientExceptionCode = "40";
        private const string DrugExceptionCodeQC = "41";

        #region Private Fields

        /// <summary>
        /// Both clinical-service-claim-only flags start false. They are plain fields, so a view
        /// bound to this screen sees a change to them only through a property that raises change
        /// notification, never from an assignment to the field alone.
        /// </summary>
        private bool _detailAdminServClinicalServiceClaimOnlyProductRequired = false;
        private bool _detailAdminServClinicalServiceClaimOnlyQtyOver30Required = false;

        #region Declare Containt Screen
        /// <summary>
        /// Unlike the readonly Lazy dependencies declared further down, this Lazy is not readonly,
        /// so code in the class can assign a new Lazy, and with it a new editor instance, after
        /// construction. _batchSpecialConsiderationEditorLazy, near the end of the class, is
        /// declared the same way. Until assigned it is null, so reading .Value first would throw a
        /// NullReferenceException.
        /// </summary>
        private Lazy<ISpecialConsiderationsEditorViewModel> _specialConsiderationsEditorViewModel;
        #endregion

        #region Visualization Permission

        /// <summary>
        /// The nine flags in this block all start false. The DIS, transfer-in and transfer-out
        /// values each have one companion whose name doubles the is prefix and ends in Visible.
        /// </summary>
        private bool _isDisIncluded = false;
        private bool _isisDisIncludedVisible = false;

        private bool _isTransferIn = false;
        private bool _isisTransferInVisible = false;

        private bool _isTransferOut = false;
        private bool _isisTransferOutVisible = false;

        /// <summary>
        /// _isEventsHistoryVisible is itself the value here, and its two companions append Enabled
        /// and Visible to that whole name, which is why Visible appears twice in the last one; the
        /// other three values in this block have only a visibility companion.
        /// </summary>
        private bool _isEventsHistoryVisible = false;
        private bool _isisEventsHistoryVisibleEnabled = false;
        private bool _isisEventsHistoryVisibleVisible = false;

        #endregion

        #region Prescription Identification Fields

        #region DetailIdentification fields

        /// <summary>
        /// Every identification display field in this block except the treatment-type list is
        /// explicitly set to false or null, the same values C# gives a field with no initializer.
        /// Those initializers therefore change nothing at run time, and
        /// _detailIdentificationTreatmentTypeList, which has none, also starts null.
        /// </summary>
        private bool _detailIdentificationIsDeferred = false;
        /// <summary>
        /// _isdetailIdentificationIsDeferredEnabled and _detailIdentificationDeferredEnabled are
        /// separate fields whose names differ only in prefix and in the Is before Deferred. Setting
        /// one leaves the other untouched, so code and bindings must name the intended one exactly.
        /// </summary>
        private bool _isdetailIdentificationIsDeferredEnabled = false;
        private bool _detailIdentificationDeferredEnabled = false;
        /// <summary>
        /// The status note is split into three strings: abbreviation, subject and text. The
        /// abbreviation and subject each have an enabled flag, but the text does not. String and
        /// string name the same type, so the mixed spellings in this block have no effect.
        /// </summary>
        private string _detailIdentificationRxStatusNoteAbrv = null;
        private bool _isdetailIdentificationRxStatusNoteAbrvEnabled = false;
        private String _detailIdentificationRxStatusNoteSubject = null;
        private bool _isdetailIdentificationRxStatusNoteSubjectEnabled = false;
        private String _detailIdentificationRxStatusNoteText = null;
        /// <summary>
        /// The discontinuation-reason flag and its enabled flag are independent booleans; nothing
        /// in these declarations sets one from the other.
        /// </summary>
        private bool _detailIdentificationShowDiscontinuationReason = false;
        private bool _isdetailIdentificationShowDiscontinuationReasonEnabled = false;
        /// <summary>
        /// A string form of the original Rx number, kept apart from
        /// _detailIdentificationOriginalRxNumber, which holds an RxNumber object in the
        /// identification data block. Neither field is derived from the other by these
        /// declarations, so both have to be kept in step by the code that assigns them.
        /// </summary>
        private string _detailIdentificationOriginalRxNumberFormatted = null;
        /// <summary>
        /// The transferred-to establishment is shown through four strings (address, city with
        /// province and postal code, phone, fax), each paired with an enabled flag. The
        /// establishment's own identifier lives separately as the Nullable&lt;Guid&gt;
        /// _detailIdentificationTransferredToEstablishmentUniqueId in the identification data
        /// block.
        /// </summary>
        private string _detailIdentificationTransferredToEstablishmentAddress = null;
        private bool _isdetailIdentificationTransferredToEstablishmentAddressEnabled = false;
        private string _detailIdentificationTransferredToEstablishmentCityProvincePostalCode = null;
        private bool _isdetailIdentificationTransferredToEstablishmentCityProvincePostalCodeEnabled = false;
        private string _detailIdentificationTransferredToEstablishmentPhoneNumber = null;
        private bool _isdetailIdentificationTransferredToEstablishmentPhoneNumberEnabled = false;
        private string _detailIdentificationTransferredToEstablishmentFaxNumber = null;
        private bool _isdetailIdentificationTransferredToEstablishmentFaxNumberEnabled = false;
        /// <summary>
        /// An array, so its length is fixed once created; changing the list of treatment types
        /// means assigning a new array. There is no initializer, so readers must allow for null
        /// until one is assigned.
        /// </summary>
        private ListItemDataContract[] _detailIdentificationTreatmentTypeList;
        private bool _isdetailIdentificationTreatmentTypeListEnabled = false;
        /// <summary>
        /// The original Rx legal status is shown as text here, while the product and Rx legal
        /// statuses elsewhere in the class are enum values; this string is not tied to either of
        /// them by the declaration.
        /// </summary>
        private String _detailIdentificationOriginalRxProductLegalStatus = null;
        private bool _isdetailIdentificationOriginalRxProductLegalStatusEnabled = false;
        #endregion

        #region DetailProduct Fields

        /// <summary>
        /// Both flags start false; the modal's view model itself is supplied by
        /// _detailProductPrescriptionPraModalViewModelLazy further down.
        /// </summary>
        private bool _detailProductIsPraModalVisible = false;
        private bool _isdetailProductIsPraModalVisibleEnabled = false;

        /// <summary>
        /// Maps a Guid key to a list of pack coverages, separate from the
        /// _detailProductPackCoverages array in the product data block. There is no initializer, so
        /// it is null until assigned, and a Dictionary indexer throws KeyNotFoundException for a
        /// missing key, so TryGetValue is the way to probe it.
        /// </summary>
        private Dictionary<Guid, List<PackCoverageDataContract>> _detailProductPackCoveragesDictionary;
        private string _detailProductRxLegalStatusText = null;
        private bool _isdetailProductRxLegalStatusTextEnabled = false;
        /// <summary>
        /// No initializer, so pack information starts not editable, the bool default of false.
        /// </summary>
        private bool _detailProductCanEditPackInfo;
        /// <summary>
        /// The current product image and its thumbnail are BitmapImage objects, which as WPF
        /// DispatcherObjects belong to the thread that created them unless frozen. Both have no
        /// initializer and so start null.
        /// </summary>
        private BitmapImage _detailProductCurrentProductImage;
        private bool _isdetailProductCurrentProductImageEnabled = false;
        private BitmapImage _detailProductCurrentProductThumbnail;
        private bool _isdetailProductCurrentProductThumbnailEnabled = false;
        /// <summary>
        /// The product legal status text and the expiration-date visibility flag are set
        /// independently; the nullable expiration date itself is in the product data block.
        /// </summary>
        private string _detailProductProductLegalStatusText = null;
        private bool _isdetailProductProductLegalStatusTextEnabled = false;
        private bool _detailProductIsProductExpirationDateVisible = false;
        private string _detailProductProductPackDescriptionText = null;
        /// <summary>
        /// Counselling-sheet and monograph availability have no initializers, so both start false.
        /// The command-related can-execute flags near the end of the class are separate fields.
        /// </summary>
        private bool _detailProductCounsellingSheetAvailable;
        private bool _detailProductMonographAvailable;
        /// <summary>
        /// Four compound flags follow. _isdetailProductIsCompoundEnabled and
        /// _detailProductIsCompoundEnabled differ only in the _is prefix and the Is inside the
        /// name, yet they are separate fields, so setting one leaves the other as it was.
        /// </summary>
        private bool _detailProductIsCompound = false;
        private bool _isdetailProductIsCompoundEnabled = false;
        private bool _detailProductIsCompoundVisible = false;
        private bool _detailProductIsCompoundEnabled = false;
        /// <summary>
        /// Compound totals and costs use decimal, which stores base-ten values exactly: 0.10M +
        /// 0.20M gives exactly 0.30M, where double would leave a rounding error. All four start at
        /// zero.
        /// </summary>
        private decimal _detailProductCompoundTotalBilled = 0M;
        private decimal _detailProductCompoundTotalPrepared = 0M;
        private decimal _detailProductCompoundRxCost = 0M;
        private decimal _detailProductCompoundAcquisitionCost = 0M;
        /// <summary>
        /// Null here means no compound expiration date; its enabled flag is separate from the
        /// compound expiration duration's flag below.
        /// </summary>
        private DateTime? _detailProductCompoundExpirationDate = null;
        private bool _isdetailProductCompoundExpirationDateEnabled = false;
        private bool _detailProductIsCompoundRecipeInactiveVisible = false;
        /// <summary>
        /// Maps each StandardThirdParty value to one Guid. Dictionary.Add throws on a key already
        /// present while the indexer overwrites it, so a second entry for the same third party only
        /// replaces the first when written through the indexer.
        /// </summary>
        private Dictionary<StandardThirdParty, Guid> _detailProductCompoundThirdParties = null;
        /// <summary>
        /// The compound composition contract is held apart from the compound data contract
        /// _detailProductCompound in the product data block.
        /// </summary>
        private PrescriptionCompoundCompositionsDataContract _detailProductCompoundComposition = null;
        /// <summary>
        /// A nullable short: null means no duration is set, and a set value must lie between -32768
        /// and 32767. There is no initializer, which gives null as well.
        /// </summary>
        private short? _detailProductCompoundExpirationDuration;
        private bool _isdetailProductCompoundExpirationDurationEnabled = false;
        /// <summary>
        /// Starts as an empty string rather than null, so string members such as Length can be
        /// called on it before any assignment without a NullReferenceException.
        /// </summary>
        private string _detailPricingApplicableTaxesAbbreviation = string.Empty;
        /// <summary>
        /// No initializer, so the fee-session flag starts false.
        /// </summary>
        private bool _detailPricingIsFeeSessionProduct;
        /// <summary>
        /// A single cash claim transaction, while _detailPricingClaimTransactions in the pricing
        /// data block holds an array of the same base type.
        /// </summary>
        private BaseClaimTransactionDataContract _detailPricingCashTransaction = null;
        /// <summary>
        /// Coverage paid, not covered and patient pays are nullable decimals, so null means no
        /// amount has been set, which is different from an amount of 0.
        /// </summary>
        private decimal? _detailPricingCoveragePaidAmount = null;
        private decimal? _detailPricingNotCoveredAmount = null;
        private bool _detailPricingIsNotCoveredAmountRxDisplayVisible = false;
        private decimal? _detailPricingPatientPaysAmount = null;
        /// <summary>
        /// Markup is a plain decimal, so it can never be null; a missing markup shows as 0.
        /// </summary>
        private decimal _detailPricingProductMarkup = 0M;
        /// <summary>
        /// An array of quantity-based prices; like the other arrays here, its size is fixed once
        /// created.
        /// </summary>
        private PriceByQuantityDataContract[] _detailPricingPricesByQuantity = null;
        /// <summary>
        /// Price-code selected and can-calculate flags are independent; the price code value and
        /// its lock flag are in the pricing data block.
        /// </summary>
        private bool _detailPricingIsPriceCodeSelected = false;
        private bool _detailPricingCanCalculatePriceCode = false;
        /// <summary>
        /// Pricing starts with the fee-code fee type until a price code selects another.
        /// </summary>
        private PricingFeeType _detailPricingPriceCodeFeeType = PricingFeeType.FeeCode; //Initial FeeType
        /// <summary>
        /// A nullable companion to the non-nullable _detailPricingTotalCost in the pricing data
        /// block. The two are separate fields, so this one can be null while the other still holds
        /// a number.
        /// </summary>
        private decimal? _detailPricingTotalCostNullable = null;
        private bool _isdetailPricingTotalCostNullableEnabled = false;
        /// <summary>
        /// Base cost and its tax amount are plain decimals starting at 0, each with an enabled
        /// flag; the tax amount is stored, not computed from the base cost by this declaration.
        /// </summary>
        private decimal _detailPricingBaseCost = 0M;
        private bool _isdetailPricingBaseCostEnabled = false;
        /// <summary>
        /// Both descriptions start as String.Empty, so they are non-null from construction, unlike
        /// most strings in this class.
        /// </summary>
        private string _detailPricingBaseCostDescription = String.Empty;
        private string _detailPricingMarkupDescription = String.Empty;
        /// <summary>
        /// The total fee is a plain decimal starting at 0 with its own enabled flag.
        /// </summary>
        private decimal _detailPricingTotalFee = 0M;
        private bool _isdetailPricingTotalFeeEnabled = false;
        /// <summary>
        /// No initializer, so the pricing editor starts disabled, the bool default of false.
        /// </summary>
        private bool _detailPricingIsEditorEnabled;
        /// <summary>
        /// Starts false, so no claim is considered refused until code sets the flag.
        /// </summary>
        private bool _detailPricingIsAllClaimRefused = false;
        private decimal _detailPricingBaseCostTaxAmount = 0M;
        private bool _isdetailPricingBaseCostTaxAmountEnabled = false;
        /// <summary>
        /// The 22 pricing-detail values from quantity to special-service fee are strings, not
        /// decimals, so any arithmetic on them must happen before they are stored.
        /// </summary>
        private string _detailPricingDetailsQuantity = null;
        private string _detailPricingDetailsDuration = null;
        private string _detailPricingDetailsPriceCode = null;
        private string _detailPricingDetailsCostBase = null;
        private string _detailPricingDetailsUnitCost = null;
        private string _detailPricingDetailsPra = null;
        private string _detailPricingDetailsMarkup = null;
        private String _detailPricingDetailsMarkupType = null;
        private String _detailPricingDetailsUpCharge = null;
        private String _detailPricingDetailsUpChargeType = null;
        private string _detailPricingDetailsPharmacistFee = null;
        private string _detailPricingDetailsPharmacistFeeCode = null;
        private string _detailPricingDetailsBasePrice = null;
        private string _detailPricingDetailsBasePriceAndMarkup = null;
        private string _detailPricingDetailsBasePriceAndMarkupAndUpCharge = null;
        private string _detailPricingDetailsSellingCostAndAdditionalFee = null;
        private string _detailPricingDetailsSellingCostAndPharmacistFee = null;
        private string _detailPricingDetailsProfit = null;
        private string _detailPricingDetailsSellingCostPharmacistFeeAndCompliancePackFee = null;
        private string _detailPricingDetailsCompoundingFee = null;
        private string _detailPricingDetailsSellingCostPharmacistFeeAndCompoundingFee = null;
        private String _detailPricingDetailsSpecialServiceFee = null;
        /// <summary>
        /// Refills remaining is text, while the quantity fields below whose names end in Formatted
        /// (issued quantity, remaining days) are a nullable decimal and a nullable int, so they
        /// carry numbers, not formatted text.
        /// </summary>
        private string _detailQuantitiesRefillsRemaining = null;
        private bool _isdetailQuantitiesRefillsRemainingEnabled = false;
        /// <summary>
        /// The total issued quantity appears here as a nullable decimal and in the quantities data
        /// block as a plain decimal; they are two separate fields.
        /// </summary>
        private decimal? _detailQuantitiesQtyTotalIssuedNullable = null;
        private bool _isdetailQuantitiesQtyTotalIssuedNullableEnabled = false;
        private decimal? _detailQuantitiesQtyIssuedFormatted = null;
        private bool _isdetailQuantitiesQtyIssuedFormattedEnabled = false;
        private decimal? _detailQuantitiesQtyPrescribedNullable = null;
        private bool _isdetailQuantitiesQtyPrescribedNullableEnabled = false;
        /// <summary>
        /// The refill count as a string, separate from the Nullable&lt;int&gt;
        /// _detailQuantitiesNumberOfRefills in the quantities data block; a string can hold text
        /// that an int cannot, such as the NumberOfRefillsNotIndicated constant.
        /// </summary>
        private string _detailQuantitiesNumberOfRefillsString = null;
        private bool _isdetailQuantitiesNumberOfRefillsStringEnabled = false;
        /// <summary>
        /// Remaining days and remaining quantity are nullable, so null means no value rather than
        /// zero.
        /// </summary>
        private int? _detailQuantitiesRemainingDaysFormatted = null;
        private bool _isdetailQuantitiesRemainingDaysFormattedEnabled = false;
        private decimal? _detailQuantitiesRemainingQty = null;
        private bool _isdetailQuantitiesRemainingQtyEnabled = false;
        /// <summary>
        /// The expiring-soon warning has a visibility flag and a text, but no enabled flag for
        /// either.
        /// </summary>
        private bool _detailQuantitiesIsRefillsExpiringSoonWarningVisible = false;
        private String _detailQuantitiesRefillsExpiringSoonWarningText = null;

        #endregion Product

        #region DetailOriginalRx fields

        /// <summary>
        /// Each of the six original-Rx prescriber strings (name, license, address, phone, fax,
        /// type) is paired with an enabled flag starting false.
        /// </summary>
        private string _detailOriginalRxPrescriberName = null;
        private bool _isdetailOriginalRxPrescriberNameEnabled = false;
        private string _detailOriginalRxPrescriberLicense = null;
        private bool _isdetailOriginalRxPrescriberLicenseEnabled = false;
        private string _detailOriginalRxPrescriberAddress = null;
        private bool _isdetailOriginalRxPrescriberAddressEnabled = false;
        private string _detailOriginalRxPrescriberPhone = null;
        private bool _isdetailOriginalRxPrescriberPhoneEnabled = false;
        private string _detailOriginalRxPrescriberFax = null;
        private bool _isdetailOriginalRxPrescriberFaxEnabled = false;
        private string _detailOriginalRxPrescriberType = null;
        private bool _isdetailOriginalRxPrescriberTypeEnabled = false;
        /// <summary>
        /// The edition-mode flag has its own enabled flag; both start false, so the original Rx
        /// begins outside edition mode.
        /// </summary>
        private bool _detailOriginalRxEditionMode = false;
        private bool _isdetailOriginalRxEditionModeEnabled = false;
        /// <summary>
        /// Unlike the null-initialized strings around it, the brand name starts as an empty string
        /// and so is non-null from construction.
        /// </summary>
        private string _detailOriginalRxMedicationBrandName = "";
        private bool _isdetailOriginalRxMedicationBrandNameEnabled = false;
        /// <summary>
        /// The original-Rx patient fields (name, date of birth, phone, address) have no enabled
        /// flags, unlike the prescriber fields above.
        /// </summary>
        private string _detailOriginalRxPatientName = null;
        private DateTime? _detailOriginalRxPatientDateOfBirth = null;
        private string _detailOriginalRxPatientPhone = null;
        private string _detailOriginalRxPatientAddress = null;
        /// <summary>
        /// Remote-prescription editing, product search and legal-status visibility are separate
        /// booleans, all starting false.
        /// </summary>
        private bool _detailOriginalRxIsEditingRemotelyPrescribedRx = false;
        private bool _detailOriginalRxIsProductSearchEnabled = false;
        private bool _detailOriginalRxRxLegalStatusIsVisible = false;
        private string _detailOriginalRxRxLegalStatusText = null;
        /// <summary>
        /// An enum field set to 0, which is the default value of any enum type whether or not
        /// PrescriptionAttribute names a member with that value.
        /// </summary>
        private PrescriptionAttribute _detailOriginalRxPrescriptionAttribute = 0;
        private bool _isdetailOriginalRxPrescriptionAttributeEnabled = false;
        /// <summary>
        /// The custom sig and the decoded application sig are separate strings, each with an
        /// enabled flag.
        /// </summary>
        private string _detailOriginalRxCustomSig = null;
        private bool _isdetailOriginalRxCustomSigEnabled = false;
        private string _detailOriginalRxSigDecodedApplication = null;
        /// <summary>
        /// This enabled flag has no initializer, but a bool field defaults to false, the same value
        /// its neighbours set explicitly.
        /// </summary>
        private bool _isdetailOriginalRxSigDecodedApplicationEnabled;
        /// <summary>
        /// More-detail, save and print button visibility flags have no initializers, so all three
        /// start false.
        /// </summary>
        private bool _detailOriginalRxIsMoreDetailButtonVisible;
        private bool _detailOriginalRxIsSaveButtonVisible;
        private bool _detailOriginalRxIsPrintButtonVisible;
        /// <summary>
        /// Quantity prescribed here is a nullable decimal, unlike the plain decimal
        /// _detailOriginalRxQtyPrescribed in the original Rx data block.
        /// </summary>
        private decimal? _detailOriginalRxQtyTotalPrescribed = null;
        private bool _isdetailOriginalRxQtyTotalPrescribedEnabled = false;
        /// <summary>
        /// Total days supply is an int? here, while days supply per service elsewhere is a
        /// Nullable&lt;short&gt;; a short fits in an int, so values move from the smaller type to
        /// the larger without loss.
        /// </summary>
        private int? _detailOriginalRxTotalDaysSupply = null;
        private bool _detailOriginalRxTotalDaysSupplyIsVisible = false;
        /// <summary>
        /// Indication type, code and description are three independent strings, so nothing here
        /// keeps them consistent with one another.
        /// </summary>
        private string _detailOriginalRxOriginalRxIndicationType = null;
        private string _detailOriginalRxOriginalRxIndicationCode = null;
        private string _detailOriginalRxOriginalRxIndicationDescription = null;
        /// <summary>
        /// Product-selection text and its visibility flag are separate; the visibility flag has no
        /// initializer and starts false, as does the extra-info flag.
        /// </summary>
        private string _detailOriginalRxProductSelectionText = null;
        private bool _detailOriginalRxIsProductSelectionVisible;
        private bool _detailOriginalRxIsExtraInfoVisible;
        /// <summary>
        /// The administration route name is a string here; the route identifiers elsewhere are
        /// Guids.
        /// </summary>
        private string _detailOriginalRxAdministrationRouteName = null;
        /// <summary>
        /// A nullable short, the same type as _detailQuantitiesMinimumRefillInterval and
        /// _detailOriginalRxOriginalMinimumRefillInterval in the data blocks, so values can be
        /// copied between them without conversion.
        /// </summary>
        private short? _detailOriginalRxMinimumRefillInterval = null;
        #endregion DetailOriginalRx 

        #region Dis Information Screen

        /// <summary>
        /// The DIS detail button and state flags in this group have no initializers and start
        /// false; the import-options view model reference starts null.
        /// </summary>
        private bool _disDetailInformationIsStopButtonVisible;
        private bool _disDetailInformationIsChangeRxStatusButtonVisible;
        private bool _disDetailInformationIsImportButtonVisible;
        private bool _disDetailInformationIsViewPrescriptionHistoryButtonVisible;
        private bool _disDetailInformationIsConsultationPrescriptionCompleted;
        private bool _disDetailInformationIsMoreDetailButtonVisible;
        private bool _disDetailInformationIsIssueButtonEnabled;
        private bool _disDetailInformationIsShowImportOption;
        private IPrescriptionDisImportOptionsViewModel _disDetailInformationPrescriptionDisImportOption;

        /// <summary>
        /// The DIS values shown here are held as strings, including dates such as the written date
        /// and the allowed-period bounds, so no date arithmetic can be done on these fields
        /// directly.
        /// </summary>
        private string _disDetailInformationPinRxNumber;
        private string _disDetailInformationStatusCode;
        private string _disDetailInformationWrittenDate;
        private string _disDetailInformationAttribute;
        private bool _disDetailInformationIsEligibleForTrialVisible;
        private bool _disDetailInformationIsDispensingAllowedPeriodVisible;
        private string _disDetailInformationInferredIndicator;
        private string _disDetailInformationDisAuthority;
        private string _disDetailInformationDispensingAllowedPeriodFrom;
        /// <summary>
        /// A separate flag beside the allowed-period end, so the end can be marked as reaching the
        /// present independently of the To string.
        /// </summary>
        private bool _disDetailInformationIsAllowedPeriodToPresent;
        private string _disDetailInformationDispensingAllowedPeriodTo;
        private string _disDetailInformationIssueIndicator;
        private string _disDetailInformationNoteIndicator;
        /// <summary>
        /// The EHR ineligible reason text and its visibility flag are independent fields.
        /// </summary>
        private string _disDetailInformationEhrIneligibleReason;
        private bool _disDetailInformationIsEhrIneligibleReasonVisible;
        /// <summary>
        /// These three collections are created at construction, so they are never null at first
        /// read, unlike the refusal, prescription-history and dispense collections further down,
        /// which have no initializer and stay null until assigned.
        /// </summary>
        private ObservableConcurrentCollection<IDisPrescriptionIndicationViewModel> _disDetailInformationDisIndications = new ObservableConcurrentCollection<IDisPrescriptionIndicationViewModel>();
        private ObservableConcurrentCollection<IDisPrescriptionDetectedIssueViewModel> _disDetailInformationDisDetectedIssues = new ObservableConcurrentCollection<IDisPrescriptionDetectedIssueViewModel>();
        private ObservableConcurrentCollection<IDisAuthorizationReasonViewModel> _disDetailInformationDisAuthorizationReasons = new ObservableConcurrentCollection<IDisAuthorizationReasonViewModel>();
        /// <summary>
        /// Detected-issue visibility is a separate flag from the detected-issue collection above;
        /// the collection's count does not set it.
        /// </summary>
        private bool _disDetailInformationIsDetectedIssueVisible;
        private string _disDetailInformationTreatmentType;
        private string _disDetailInformationEligibleForTrial;
        private string _disDetailInformationDispensableIndicator;
        private string _disDetailInformationAllowedSubstitution;
        private string _disDetailInformationDrugDescription;
        private bool _disDetailInformationIsObservationVisible;
        private bool _disDetailInformationIsSigDetailVisible;
        private bool _disDetailInformationIsDispenseInstructionVisible;
        /// <summary>
        /// The total quantity prescribed is text, with its own visibility flag.
        /// </summary>
        private string _disDetailInformationTotalQuantityPrescribed;
        private bool _disDetailInformationIsTotalQuantityPrescribedVisible;
        private string _disDetailInformationFirstFillQuantity;
        private string _disDetailInformationFirstFillPickupDate;
        /// <summary>
        /// Refill counts, quantities and dates from the DIS are strings here, so formatting happens
        /// before they are stored.
        /// </summary>
        private String _disDetailInformationRemainingRefills;
        private String _disDetailInformationRemainingRefillsQuantity;
        private String _disDetailInformationRecentFillQuantity;
        private String _disDetailInformationRecentFillPickupDate;
        private String _disDetailInformationTotalRefillsGiven;
        private string _disDetailInformationQtyTotalIssued;
        private String _disDetailInformationOwningPharmacyLocationAllowSubstitution;
        private String _disDetailInformationDrugForm;

        /// <summary>
        /// Prescribed-by details are six separate strings: the prescriber, name, type, license,
        /// supervisor and data enterer.
        /// </summary>
        private String _disDetailInformationPrescribedBy;
        private String _disDetailInformationPrescribedByName;
        private String _disDetailInformationPrescribedByType;
        private String _disDetailInformationPrescribedByLicense;
        private String _disDetailInformationSupervisorName;
        private String _disDetailInformationDataEntererName;

        /// <summary>
        /// The dispense location is split across several strings; IsDispense is the only boolean in
        /// this group.
        /// </summary>
        private bool _disDetailInformationIsDispense;
        private String _disDetailInformationDispenseFacilityIdAndLocationName;
        private String _disDetailInformationDispenseLocationAddress;
        private String _disDetailInformationDispenseLocationCity;
        private String _disDetailInformationDispenseLocationProvinceAndCountry;
        private String _disDetailInformationDispenseLocationPostalCode;
        private String _disDetailInformationDispenseLocationTelephone;
        private String _disDetailInformationDispenseSupervisorName;
        private String _disDetailInformationDispenseDataEntererName;

        /// <summary>
        /// Whether the medication history command can run is stored as a plain flag here.
        /// </summary>
        private bool _disDetailInformationMedicationPrescriptionHistoryCommandIsEnabled;
        private bool _disDetailInformationIsAuthorizationCodeVisible;

        /// <summary>
        /// Two flags record whether prescriber-location and owning-pharmacy-location details can be
        /// fetched; both start false.
        /// </summary>
        private bool _disDetailInformationCanFetchPrescriberLocationDetails;
        private bool _disDetailInformationCanFetchOwningPharmacyLocationDetails;


        #region Dis Product
        /// <summary>
        /// DIS product identifier, name, form, container type, container quantity and description
        /// are all strings, the container quantity included, so a numeric value must be converted
        /// before it is stored here.
        /// </summary>
        private String _disDetailInformationDisProductIdentifier;
        private String _disDetailInformationDisDrugName;
        private String _disDetailInformationDisDrugForm;
        private String _disDetailInformationDisDrugContainerType;
        private String _disDetailInformationDisDrugContainerQuantity;
        private String _disDetailInformationDisDrugDescription;
        /// <summary>
        /// Composition visibility and the compound flag are separate, both starting false.
        /// </summary>
        private bool _disDetailInformationIsDisProductCompositionVisible;
        private bool _disDetailInformationIsDisProductCompound;
        #endregion

        #region Dis Refusal

        /// <summary>
        /// No initializer, so the refusal collection is null until assigned. The count beside it is
        /// a separate string, so updating the collection does not change it; both have to be set.
        /// </summary>
        private ObservableConcurrentCollection<IDisRefusalItemViewModel> _disDetailInformationRefusals;
        private string _disDetailInformationRefusalsCount;
        /// <summary>
        /// Tab visibility is another independent flag, not derived from the refusal count.
        /// </summary>
        private bool _disDetailInformationIsRefusalsTabVisible;

        #endregion

        #region Dis Prescription and dispenses History
        /// <summary>
        /// Prescription-history visibility, collection and count are three fields; the collection
        /// has no initializer and starts null.
        /// </summary>
        private bool _disDetailInformationIsDisPrescriptionHistoryVisible;
        private ObservableConcurrentCollection<IDisPrescriptionHistoryItemViewModel> _disDetailInformationPrescriptionHistory;
        private string _disDetailInformationPrescriptionHistoryCount;

        #endregion

        #region Dis Dispense
        /// <summary>
        /// The dispense collection has no initializer and starts null; its count is a separate
        /// string.
        /// </summary>
        private bool _disDetailInformationIsDisDispensesVisible;
        private ObservableConcurrentCollection<IDisDispenseItemViewModel> _disDetailInformationDisDispenses;
        private string _disDetailInformationDisDispensesCount;

        /// <summary>
        /// The DIS dispense currently selected; no initializer, so it starts null.
        /// </summary>
        private IDisDispenseItemViewModel _disDetailInformationCurrentDisDispense;

        /// <summary>
        /// Pagination visibility and the loaded-quantity text are kept apart from
        /// _disQueryContinuation and _loadMore, which are declared further down.
        /// </summary>
        private bool _disDetailInformationIsDisServicePaginationVisible;
        private string _disDetailInformationDisServicePaginationLoadedQuantity;
        /// <summary>
        /// DIS-only, domain and summary-warning flags all start false; the warning text is a
        /// separate string.
        /// </summary>
        private bool _disDetailInformationIsRxDisOnly;
        private bool _disDetailInformationIsDomainOe;
        private bool _disDetailInformationIsDisSummaryWarningVisible;
        private string _disDetailInformationDisSummaryWarningText;
        /// <summary>
        /// _disDetailInformationIsNotOtcPrescription and _disDetailInformationIsOtcPrescription are
        /// two independent booleans, both starting false; nothing in the declarations keeps them
        /// opposite.
        /// </summary>
        private bool _disDetailInformationIsNotOtcPrescription;
        private bool _disDetailInformationIsOtcPrescription;
        private bool _disDetailInformationIsDispenseEditorVisible;
        /// <summary>
        /// The previous Rx DIS number is text, separate from the previous-number fields in the DIS
        /// summary data block.
        /// </summary>
        private string _disDetailInformationPreviousRxDisNumber;
        private bool _disDetailInformationIsDisDispenseSelected;
        private bool _disDetailInformationShowChangeDisRxStatusParameters;
        /// <summary>
        /// Active-period bounds are strings, and a separate IsActivePeriodToPresent flag sits
        /// beside the To value, as it does for the dispensing allowed period.
        /// </summary>
        private bool _disDetailInformationIsActivePeriodVisible;
        private string _disDetailInformationActivePeriodFrom;
        private string _disDetailInformationActivePeriodTo;
        private bool _disDetailInformationIsActivePeriodToPresent;
        private bool _disDetailInformationIsOtcActiveEndDate;
        private bool _disDetailInformationIsRxDurationTimeToVisible;
        /// <summary>
        /// The duration is text with its own visibility flag.
        /// </summary>
        private string _disDetailInformationRxDurationTime;
        private string _disDetailInformationTransmissionMethod;
        /// <summary>
        /// The first indication is split into diagnosis, symptom and other-indication parts, each
        /// kept as a code string and a text string.
        /// </summary>
        private string _disDetailInformationFirstIndicationDiagnoseCode;
        private string _disDetailInformationFirstIndicationDiagnoseText;
        private string _disDetailInformationFirstIndicationSymptomCode;
        private string _disDetailInformationFirstIndicationSymptomText;
        private string _disDetailInformationFirstIndicationOtherIndicationCode;
        private string _disDetailInformationFirstIndicationOtherIndicationText;
        #endregion

        /// <summary>
        /// Ten DIS quantity, duration and date values are held as strings, so a quantity or date
        /// from the DIS has to be formatted before it is stored here.
        /// </summary>
        private String _disDetailInformationDisQtyIssued;
        private String _disDetailInformationDisFillDuration;
        private String _disDetailInformationDisDispenseInterval;
        private String _disDetailInformationDisNumberOfRefills;
        private String _disDetailInformationDisFirstFillDuration;
        private String _disDetailInformationDisFirstFillExpiryDate;
        private String _disDetailInformationDisDaysSupply;
        private String _disDetailInformationDisQtyPrescribed;
        private String _disDetailInformationDisFirstDispenseQty;
        private String _disDetailInformationDisFirstDispensePickupDate;

        /// <summary>
        /// DIS Rx status choices as an array of list items, null until assigned.
        /// </summary>
        private ListItemDataContract[] _disDetailInformationRxStatusList;

        /// <summary>
        /// Administration-instruction values are strings; only the period end has a visibility
        /// flag.
        /// </summary>
        private String _disDetailInformationDisAdministrationInstructionMaximumDoses;
        private String _disDetailInformationDisAdministrationInstructionSig;
        private String _disDetailInformationDisAdministrationInstructionRouteCode;
        private String _disDetailInformationDisAdministrationInstructionPeriodFrom;
        private bool _disDetailInformationDisAdministrationInstructionPeriodToVisible;
        private String _disDetailInformationDisAdministrationInstructionPeriodTo;
        private String _disDetailInformationDisAdministrationInstructionDosageInstructions;
        private String _disDetailInformationDisAdministrationInstructionAdditionalSig;

        #endregion


        #region Prescription Dosage Fields

        #region DetailDosage fields

        /// <summary>Prescription's Dosage visibility</summary>
        private bool _detailDosageIsVisible = false;

        /// <summary>true if prescription dosage note have been populated by other services</summary>
        private bool _detailDosageIsNoteVisible = false;

        /// <summary>true if prescription dosage monthly start day warning is visible</summary>
        private bool _detailDosageIsMonthlyStartDayWarningVisible = false;
        /// <summary>
        /// The monthly start-day warning has an enabled flag of its own.
        /// </summary>
        private bool _isdetailDosageIsMonthlyStartDayWarningVisibleEnabled = false;
        /// <summary>
        /// The three dosage display strings start empty rather than null, and each has an enabled
        /// flag; the sig display also has a mandatory flag.
        /// </summary>
        private String _detailDosageSigAndIndicationDecodedDisplay = "";
        private bool _isdetailDosageSigAndIndicationDecodedDisplayEnabled = false;
        private String _detailDosageSigDisplay = "";
        private bool _isdetailDosageSigDisplayEnabled = false;
        private bool _isdetailDosageSigDisplayMandatory = false;
        private String _detailDosageIndicationDisplay = "";
        private bool _isdetailDosageIndicationDisplayEnabled = false;
        
        /// <summary>
        /// _otherDetailIsReleaseStatusEnabled is a value with its own enabled flag. It is a
        /// different field from _isotherDetailReleaseStatusEnabled in the other-detail data block,
        /// which is the enabled flag of the release status itself.
        /// </summary>
        private bool _otherDetailIsReleaseStatusEnabled = false;
        private bool _isotherDetailIsReleaseStatusEnabledEnabled = false;

        /// <summary>
        /// The release-status tooltip text and its enabled flag.
        /// </summary>
        private String _otherDetailReleaseStatusTooltip = null;
        private bool _isotherDetailReleaseStatusTooltipEnabled = false;
        /// <summary>
        /// Index 0 selects the first dosage entry by default; the HOA calendar type starts as
        /// Daily.
        /// </summary>
        private int _detailDosageSelectedIndex = 0;
        /// <summary>
        /// The dosage selected-index enabled flag starts false.
        /// </summary>
        private bool _isdetailDosageSelectedIndexEnabled = false;
        private HoaCalendarType _detailDosageHoaSelectedCalendarType = HoaCalendarType.Daily;
        private bool _isdetailDosageHoaSelectedCalendarTypeEnabled = false;
        /// <summary>
        /// The calendar type text is kept beside the enum value, so the two can differ if only one
        /// is set.
        /// </summary>
        private String _detailDosageHoaSelectedCalendarTypeText = null;
        private bool _isdetailDosageHoaSelectedCalendarTypeTextEnabled = false;
        /// <summary>
        /// HOA start and end dates are nullable, so null means no date is set.
        /// </summary>
        private DateTime? _detailDosageHoaStartDate = null;
        private bool _isdetailDosageHoaStartDateEnabled = false;
        private DateTime? _detailDosageHoaEndDate = null;
        private bool _isdetailDosageHoaEndDateEnabled = false;

        /// <summary>
        /// Advanced, cyclic and even/odd are three separate flags rather than one value; nothing in
        /// the declarations stops more than one from being true, while the selected calendar type
        /// itself is the HoaCalendarType field above.
        /// </summary>
        private bool _detailDosageHoaIsAdvancedCalendarType = false;
        private bool _isdetailDosageHoaIsAdvancedCalendarTypeEnabled = false;
        private bool _detailDosageHoaIsCyclicCalendarType = false;
        private bool _isdetailDosageHoaIsCyclicCalendarTypeEnabled = false;
        /// <summary>
        /// A uint, so a cycle length cannot be negative; it starts at 0.
        /// </summary>
        private uint _detailDosageHoaCycleLength = 0;
        private bool _isdetailDosageHoaCycleLengthEnabled = false;
        private bool _detailDosageHoaIsEvenOddDayCalendarType = false;
        private bool _isdetailDosageHoaIsEvenOddDayCalendarTypeEnabled = false;
        /// <summary>
        /// Nullable: null means neither an even nor an odd day has been selected.
        /// </summary>
        private HoaCalendarEvenOddDay? _detailDosageHoaSelectedEvenOddDay = null;
        private bool _isdetailDosageHoaSelectedEvenOddDayEnabled = false;
        /// <summary>
        /// Compliance pack instructions text with its enabled flag.
        /// </summary>
        private String _detailDosageHoaCompliancePackInstructions = null;
        private bool _isdetailDosageHoaCompliancePackInstructionsEnabled = false;
        #endregion

        #region DispensingOptions Fields
        /// <summary>
        /// Source visibility and product-selected have no initializers and start false.
        /// </summary>
        private bool _otherDispensingOptionsIsSourceVisible;
        private bool _otherDispensingOptionsIsProductSelected;
        #endregion DispensingOptions


        #region Detail Prescriber Fields

        /// <summary>
        /// Prescriber restriction, name-required and search flags all start false.
        /// </summary>
        private bool _detailPrescriberIsPrescriberContainsRestrictions = false;
        private bool _detailPrescriberIsPrescriberNameRequired = false;
        /// <summary>
        /// The mandatory flag belongs to the name-required value itself, not to a name field.
        /// </summary>
        private bool _isdetailPrescriberIsPrescriberNameRequiredMandatory = false;
        private bool _detailPrescriberIsPrescriberSearch = false;
        private bool _isdetailPrescriberIsPrescriberSearchEnabled = false;
        /// <summary>
        /// License, type, phone and fax of the prescriber are strings with no enabled flags.
        /// </summary>
        private string _detailPrescriberPrescriberLicence = null;
        private String _detailPrescriberPrescriberType = null;
        private String _detailPrescriberPrescriberPhone = null;
        private String _detailPrescriberPrescriberFax = null;
        /// <summary>
        /// No initializer, so establishment search is hidden at first.
        /// </summary>
        private bool _detailPrescriberShowPrescriberSearchEstablishment;
        /// <summary>
        /// Named with its full namespace because Infrastructure.DataContract.Prescription has no
        /// using directive in this file.
        /// </summary>
        private ObservableConcurrentCollection<Infrastructure.DataContract.Prescription.PrescriberEstablishmentListInfo> _detailPrescriberEstablishmentListInfoItems = null;
        private bool _isdetailPrescriberEstablishmentListInfoItemsEnabled = false;
        /// <summary>
        /// The selected establishment is a nullable Guid, so null means none is chosen.
        /// </summary>
        private Nullable<Guid> _detailPrescriberEstablishmentSelectedValue = null;
        private bool _isdetailPrescriberEstablishmentSelectedValueEnabled = false;
        /// <summary>
        /// Additional prescriber information text.
        /// </summary>
        private string _detailPrescriberPrescriberAdditionalInfo = null;

        #endregion DetailPrescriber


        #region Prescription Other ExcludedAccounts, Specials,etc
        //Accounts
        private ObservableConcurrentCollection<AccountViewModel> _otherDetailAccounts = null;
        /// <summary>
        /// The accounts collection above starts null, so readers must allow for that until it is
        /// assigned.
        /// </summary>
        private bool _isotherDetailAccountsEnabled = false;

        //Stakeholders
        private ObservableConcurrentCollection<PrescriptionStakeholderGridViewItemModel> _otherStakeholdersOtherStakeholdersGridViewItems;
        /// <summary>
        /// The stakeholders grid collection above has no initializer and starts null.
        /// </summary>
        private bool _isotherStakeholdersOtherStakeholdersGridViewItemsEnabled = false;

        //Specials
        private SpecialConsiderationHandler _otherSpecialConsiderationsHandler;
        /// <summary>
        /// The special-considerations handler above has no initializer and starts null.
        /// </summary>
        private bool _isotherSpecialConsiderationsHandlerEnabled = false;
        /// <summary>
        /// Keyed by PatientCardDataContract objects: lookups use that type's Equals and
        /// GetHashCode, which compare references unless the type overrides them, so a card must be
        /// the same instance, or equal by an override, to be found.
        /// </summary>
        private Dictionary<PatientCardDataContract, ThirdPartyDataContract> _otherSpecialConsiderationsPatientThirdParties = null;
        private bool _isotherSpecialConsiderationsPatientThirdPartiesEnabled = false;
        /// <summary>
        /// Insurance groups as an array of view models, null until assigned.
        /// </summary>
        private IThirdPartyGroupViewModel[] _otherSpecialConsiderationsInsuranceGroups;
        private bool _isotherSpecialConsiderationsInsuranceGroupsEnabled = false;

        #endregion Prescription

        #region ExternalCommunication Module

        /// <summary>
        /// The external-communication tab header text and its visibility flag.
        /// </summary>
        private string _externalCommunicationModuleExtCommTabHeader;
        private bool _isexternalCommunicationModuleExtCommTabHeaderVisible;
        /// <summary>
        /// Created at construction, so the ERar prescription list is empty rather than null at
        /// first read.
        /// </summary>
        private ObservableConcurrentCollection<ITorsaTroErarPrescriptionViewModel> _externalCommunicationModuleERarErarPrescriptions = new ObservableConcurrentCollection<ITorsaTroErarPrescriptionViewModel>();
        /// <summary>
        /// No initializer, so the ERar detail starts closed.
        /// </summary>
        private bool _isERarDetailOpen;

        #endregion

        #region ExternalModule

        /// <summary>
        /// DIS status code text and excludable flag; the excluded-visible flag below starts false
        /// explicitly.
        /// </summary>
        private String _disDetailDisSummaryDisStatusCode;
        private bool _disDetailDisSummaryIsDisExcludable;
        private bool _disDetailDisSummaryIsDisExcludedVisible = false;
        private bool _disDetailDisSummaryIsPreviousRxDisNumberVisible;
        private bool _disDetailDisSummaryIsIndicationVisible;
        private bool _disDetailDisSummaryIsSingleIndicationVisible;
        /// <summary>
        /// The single-indication enabled flag starts explicitly false, its visible counterpart
        /// above by default; the result is the same.
        /// </summary>
        private bool _disDetailDisSummaryIsSingleIndicationEnabled = false;
        /// <summary>
        /// Null here means no indication code is selected.
        /// </summary>
        private Nullable<Guid> _disDetailDisSummaryIndicationCodeUniqueId = null;
        private bool _isdisDetailDisSummaryIndicationCodeUniqueIdEnabled = false;
        /// <summary>
        /// Paper authoritative source has an enabled flag; the electronic-source flag below does
        /// not.
        /// </summary>
        private bool _disDetailDisSummaryIsPaperAuthoritativeSource;
        private bool _isdisDetailDisSummaryIsPaperAuthoritativeSourceEnabled = false;
        private bool _disDetailDisSummaryIsAuthoritativeSourceEnabled;
        private bool _disDetailDisSummaryIsAuthoritativeSourceVisible;
        private bool _disDetailDisSummaryIsElectronicSource;
        private bool _disDetailDisSummaryIsPrescriptionTransferVisible;
        /// <summary>
        /// Transferred starts explicitly false with its own enabled flag.
        /// </summary>
        private bool _disDetailDisSummaryIsPrescriptionTransferred = false;
        private bool _isdisDetailDisSummaryIsPrescriptionTransferredEnabled = false;
        /// <summary>
        /// The dispense-allowed-ended date is nullable, so null means no end date.
        /// </summary>
        private bool _disDetailDisSummaryIsDispenseAllowedEndedVisible;
        private DateTime? _disDetailDisSummaryDisDispenseAllowedEndedDate = null;
        private bool _isdisDetailDisSummaryDisDispenseAllowedEndedDateEnabled = false;
        /// <summary>
        /// Starts at 0, the default of the IndicationType enum.
        /// </summary>
        private IndicationType _disDetailDisSummaryIndicationType = 0;
        private bool _isdisDetailDisSummaryIndicationTypeEnabled = false;
        /// <summary>
        /// The indication description text and its enabled flag.
        /// </summary>
        private string _disDetailDisSummaryIndicationDescription = null;
        private bool _isdisDetailDisSummaryIndicationDescriptionEnabled = false;

        #region External Module

        #region External Module Request Transmission To Location Visibility

        /// <summary>
        /// NMS tab visibility and its visible flag both start false.
        /// </summary>
        private bool _externalModuleIsNmsTabVisible = false;
        private bool _isexternalModuleIsNmsTabVisibleVisible = false;

        #endregion

        #endregion

        #endregion


        #region Administrative Service Fields

        #region Administrative Service Vaccine

        //Administrative Service - Vaccine Administrated
        private ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> _detailAdminServVaccineAdministeredVaccineList = new ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract>();
        /// <summary>
        /// Each of the four administrative-service lists above and below (vaccine, training,
        /// deprescribing, patient support program) is created at construction, has an enabled flag
        /// and comes with a nullable Guid for the chosen item.
        /// </summary>
        private bool _isdetailAdminServVaccineAdministeredVaccineListEnabled = false;
        private Nullable<Guid> _detailAdminServVaccineAdministeredVaccine = null;
        private bool _isdetailAdminServVaccineAdministeredVaccineEnabled = false;
        /// <summary>
        /// The vaccine block, unlike the other three, also keeps the chosen product object as well
        /// as its Guid; no initializer, so it starts null.
        /// </summary>
        private ReadAllByProductCategoriesResultDataContract _detailAdminServVaccineAdministeredVaccineProduct;

        #endregion

        #region Administrative Service Training

        //Administrative Service - Training service
        private ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> _detailAdminServTrainingAdminTrainingServiceList = new ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract>();
        private bool _isdetailAdminServTrainingAdminTrainingServiceListEnabled = false;
        private Nullable<Guid> _detailAdminServTrainingAdminTrainingService = null;
        private bool _isdetailAdminServTrainingAdminTrainingServiceEnabled = false;

        #endregion

        #region Administrative Service Deprescribing

        //Administrative Service - Deprescribing service
        private ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> _detailAdminServDeprescribingAdminDeprescribingServiceList = new ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract>();
        private bool _isdetailAdminServDeprescribingAdminDeprescribingServiceListEnabled = false;
        private Nullable<Guid> _detailAdminServDeprescribingAdminDeprescribingService = null;
        private bool _isdetailAdminServDeprescribingAdminDeprescribingServiceEnabled = false;

        #endregion

        #region Administrative Service Patient Support Program

        //AdministrativeService - Patient Support Program Administrative Service
        private ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> _detailAdminServPatientSupportProgramSupportProgramList = new ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract>();
        private bool _isdetailAdminServPatientSupportProgramSupportProgramListEnabled = false;
        private Nullable<Guid> _detailAdminServPatientSupportProgramSupportProgram = null;
        private bool _isdetailAdminServPatientSupportProgramSupportProgramEnabled = false;

        #endregion
        #endregion // Administrative Service View


        #region Transfer Out and Transfer In

        #region Transfer Out

        //Transfer Pharmacy Info - Transfer New Pharmacy Establishment
        private String _transferTransferOutTransferredRefills = null;
        /// <summary>
        /// The transferred refills text above is a string; the transferred quantity below is a
        /// nullable decimal.
        /// </summary>
        private bool _istransferTransferOutTransferredRefillsEnabled = false;
        private String _transferTransferOutEstablishmentCityProvincePostalCode = null;
        private String _transferTransferOutEstablishmentPhoneNumberFormatted = null;
        private String _transferTransferOutTransferringPharmacist = null;
        /// <summary>
        /// Nullable&lt;decimal&gt; and decimal? are the same type; null means no transferred
        /// quantity.
        /// </summary>
        private Nullable<decimal> _transferTransferOutTransferredQtyNullable = null;
        private bool _istransferTransferOutTransferredQtyNullableEnabled = false;
        /// <summary>
        /// No initializer, so this flag starts false; its enabled flag starts false too.
        /// </summary>
        private bool _transferTransferOutCompleteTransferOutWithNumberOfRefillsNotIndicated;
        private bool _istransferTransferOutCompleteTransferOutWithNumberOfRefillsNotIndicatedEnabled = false;
        #endregion

        #region Transfer In

        //Transfer Pharmacy Information - Transfer Previus Pharmacy Establishment
        private String _transferTransferInTransferInTransferredRefills = null;
        /// <summary>
        /// These transfer-in display fields repeat TransferIn in their names and are distinct from
        /// the _transferTransferIn data fields further down.
        /// </summary>
        private bool _istransferTransferInTransferInTransferredRefillsEnabled = false;
        private String _transferTransferInTransferInEstablishmentCityProvincePostalCode = null;
        private String _transferTransferInTransferInEstablishmentPhoneNumberFormatted = null;
        private String _transferTransferInTransferInTransferringPharmacist = null;
        /// <summary>
        /// The transferred quantity is a nullable decimal with its own enabled flag.
        /// </summary>
        private Nullable<decimal> _transferTransferInTransferInTransferredQtyNullable = null;
        private bool _istransferTransferInTransferInTransferredQtyNullableEnabled = false;

        #endregion

        #region OriginalRxInformations

        //Original Rx Information
        private decimal? _transferOriginalRxInformationQtyPrescribed = null;
        /// <summary>
        /// Prescribed quantity is a nullable decimal here, while prescribed refills below is a
        /// string and the stop date a nullable DateTime.
        /// </summary>
        private bool _istransferOriginalRxInformationQtyPrescribedEnabled = false;
        private string _transferOriginalRxInformationPrescribedRefills = null;
        private bool _istransferOriginalRxInformationPrescribedRefillsEnabled = false;
        private DateTime? _transferOriginalRxInformationStopDate = null;
        private bool _istransferOriginalRxInformationStopDateEnabled = false;

        #endregion
        #endregion // Transfer

        #region Data Associated to the Current Prescription

        #region Detail Identification Fields

        /// <summary>
        /// A non-nullable Guid, so unlike the Nullable&lt;Guid&gt; fields below it cannot express
        /// that no patient is set; its enabled flag has no initializer.
        /// </summary>
        private Guid _detailIdentificationPatientUniqueId;
        private bool _isdetailIdentificationPatientUniqueIdEnabled;
        /// <summary>
        /// RxNumber and TxNumber are reference types here, so null means no number; the current Rx
        /// number, current Tx number and original Rx number are three separate objects.
        /// </summary>
        private RxNumber _detailIdentificationRxNumber = null;
        private bool _isdetailIdentificationRxNumberEnabled = false;
        private TxNumber _detailIdentificationTxNumber = null;
        private bool _isdetailIdentificationTxNumberEnabled = false;
        private RxNumber _detailIdentificationOriginalRxNumber = null;
        private bool _isdetailIdentificationOriginalRxNumberEnabled = false;
        /// <summary>
        /// Written and service dates are nullable, and each has both an enabled and a mandatory
        /// flag.
        /// </summary>
        private DateTime? _detailIdentificationWrittenDate = null;
        private bool _isdetailIdentificationWrittenDateEnabled = false;
        private bool _isdetailIdentificationWrittenDateMandatory = false;
        private DateTime? _detailIdentificationServiceDate = null;
        private bool _isdetailIdentificationServiceDateEnabled = false;
        private bool _isdetailIdentificationServiceDateMandatory = false;
        /// <summary>
        /// The Rx expiry date is nullable, so null means no expiry.
        /// </summary>
        private DateTime? _detailIdentificationRxExpiryDate = null;
        private bool _isdetailIdentificationRxExpiryDateEnabled = false;
        /// <summary>
        /// No initializer, so the attribute starts at the enum default value; it has an enabled and
        /// a mandatory flag.
        /// </summary>
        private PrescriptionAttribute _detailIdentificationAttribute;
        private bool _isdetailIdentificationAttributeEnabled = false;
        private bool _isdetailIdentificationAttributeMandatory = false;
        /// <summary>
        /// DUR options, product selection and substitution reason are plain enums with no
        /// initializer, so each starts at its default value.
        /// </summary>
        private DUROptions _detailIdentificationDUROptions;
        private bool _isdetailIdentificationDUROptionsEnabled = false;
        private ProductSelection _detailIdentificationProductSelection;
        private bool _isdetailIdentificationProductSelectionEnabled = false;
        private ProductSubstitutionReason _detailIdentificationProductSubstitutionReason;
        private bool _isdetailIdentificationProductSubstitutionReasonEnabled = false;
        /// <summary>
        /// Nullable, so null means no substitution value, while the substitution reason above is a
        /// plain enum that always holds some value.
        /// </summary>
        private ProductSubstitution? _detailIdentificationProductSubstitution = null;
        private bool _isdetailIdentificationProductSubstitutionEnabled = false;
        /// <summary>
        /// A new service starts with no status (None), as the original Rx status further down does.
        /// </summary>
        private RxStatus _detailIdentificationRxStatus = RxStatus.None;
        private bool _isdetailIdentificationRxStatusEnabled = false;
        /// <summary>
        /// The status detail is a nullable Guid and the status date a nullable DateTime, so both
        /// can record that nothing is set.
        /// </summary>
        private Nullable<Guid> _detailIdentificationRxStatusDetail = null;
        private bool _isdetailIdentificationRxStatusDetailEnabled = false;
        private Nullable<DateTime> _detailIdentificationRxStatusDateTime = null;
        private bool _isdetailIdentificationRxStatusDateTimeEnabled = false;
        /// <summary>
        /// The status prescriber and the status note are data contracts with no initializer, so
        /// both start null.
        /// </summary>
        private HealthProfessionalDataContract _detailIdentificationRxStatusPrescriber;
        private bool _isdetailIdentificationRxStatusPrescriberEnabled = false;
        private NoteDataContract _detailIdentificationRxStatusNote;
        private bool _isdetailIdentificationRxStatusNoteEnabled = false;
        /// <summary>
        /// Whether the service is included in DUR analysis starts false.
        /// </summary>
        private bool _detailIdentificationIsIncludedInDurAnalysis = false;
        private bool _isdetailIdentificationIsIncludedInDurAnalysisEnabled = false;
        /// <summary>
        /// The transferred-to establishment id; the matching display strings are in the
        /// identification display block.
        /// </summary>
        private Nullable<Guid> _detailIdentificationTransferredToEstablishmentUniqueId = null;
        private bool _isdetailIdentificationTransferredToEstablishmentUniqueIdEnabled = false;
        /// <summary>
        /// An int service index with no initializer, so it starts at 0.
        /// </summary>
        private int _detailIdentificationServiceIndex;
        private bool _isdetailIdentificationServiceIndexEnabled = false;
        /// <summary>
        /// A plain DateTime, so before assignment it holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _detailIdentificationCreationDate;
        private bool _isdetailIdentificationCreationDateEnabled = false;
        /// <summary>
        /// The creation user and prescription identifier are non-nullable Guids.
        /// </summary>
        private Guid _detailIdentificationCreationUserUniqueId;
        private bool _isdetailIdentificationCreationUserUniqueIdEnabled = false;
        private Guid _detailIdentificationPrescriptionIdentifier;
        private bool _isdetailIdentificationPrescriptionIdentifierEnabled = false;
        /// <summary>
        /// Delete permissions for the service and for the original are separate flags;
        /// _otherDetailCanDeleteService in the other-detail block is yet another field.
        /// </summary>
        private bool _detailIdentificationCanDeleteService;
        private bool _isdetailIdentificationCanDeleteServiceEnabled = false;
        private bool _detailIdentificationCanDeleteOriginal;
        private bool _isdetailIdentificationCanDeleteOriginalEnabled = false;
        /// <summary>
        /// Images attached to the prescription and images attached to the service are two separate
        /// arrays, both null at first.
        /// </summary>
        private AttachedImageDataContract[] _detailIdentificationAttachedImages = null;
        private bool _isdetailIdentificationAttachedImagesEnabled = false;
        /// <summary>
        /// Treatment type has enabled and mandatory flags.
        /// </summary>
        private Nullable<Guid> _detailIdentificationTreatmentTypeUniqueId = null;
        private bool _isdetailIdentificationTreatmentTypeUniqueIdEnabled = false;
        private bool _isdetailIdentificationTreatmentTypeUniqueIdMandatory = false;
        /// <summary>
        /// A nullable long, so a transmission number can go beyond the int range; null means there
        /// is none.
        /// </summary>
        private Nullable<long> _detailIdentificationDispenserTransmissionNumber = null;
        private bool _isdetailIdentificationDispenserTransmissionNumberEnabled = false;
        private AttachedImageDataContract[] _detailIdentificationServiceAttachedImages = null;
        private bool _isdetailIdentificationServiceAttachedImagesEnabled = false;
        /// <summary>
        /// The record status starts explicitly as Active.
        /// </summary>
        private RecordStatus _detailIdentificationStatus = RecordStatus.Active;
        private bool _isdetailIdentificationStatusEnabled = false;
        /// <summary>
        /// Status date, user id and reason are nullable; the status user name is a string with its
        /// own enabled flag.
        /// </summary>
        private Nullable<DateTime> _detailIdentificationStatusDateTime = null;
        private bool _isdetailIdentificationStatusDateTimeEnabled = false;
        private Nullable<Guid> _detailIdentificationStatusUserUniqueId = null;
        private bool _isdetailIdentificationStatusUserUniqueIdEnabled = false;
        private Nullable<Guid> _detailIdentificationStatusReason = null;
        private bool _isdetailIdentificationStatusReasonEnabled = false;
        private String _detailIdentificationStatusUserName = null;
        private bool _isdetailIdentificationStatusUserNameEnabled = false;
        /// <summary>
        /// The release date of the Rx status is a nullable DateTime.
        /// </summary>
        private Nullable<DateTime> _detailIdentificationRxStatusReleaseDateTime = null;
        private bool _isdetailIdentificationRxStatusReleaseDateTimeEnabled = false;
        /// <summary>
        /// Five linked-data contracts (professional services, source Rx, care-plan notes, task
        /// follow-ups, work orders) follow, each a single object with its own enabled flag.
        /// </summary>
        private PrescriptionLinkedProfessionalServicesDataContract _detailIdentificationPrescriptionLinkedProfessionalServices = null;
        private bool _isdetailIdentificationPrescriptionLinkedProfessionalServicesEnabled = false;
        private PrescriptionLinkedRxDataContract _detailIdentificationPrescriptionLinkedSourceRx = null;
        private bool _isdetailIdentificationPrescriptionLinkedSourceRxEnabled = false;
        private PrescriptionLinkedCarePlanNotesDataContract _detailIdentificationPrescriptionLinkedCarePlanNotes = null;
        private bool _isdetailIdentificationPrescriptionLinkedCarePlanNotesEnabled = false;
        private PrescriptionLinkedTaskItemFollowUpsDataContract _detailIdentificationPrescriptionLinkedTaskItemFollowUps = null;
        private bool _isdetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled = false;
        private PrescriptionLinkedWorkOrdersDataContract _detailIdentificationPrescriptionLinkedWorkOrders = null;
        private bool _isdetailIdentificationPrescriptionLinkedWorkOrdersEnabled = false;
        /// <summary>
        /// The service id is a plain long while the last prescription service id is nullable, so
        /// only the latter can record that none exists.
        /// </summary>
        private long _detailIdentificationServiceId;
        private bool _isdetailIdentificationServiceIdEnabled = false;
        private Nullable<long> _detailIdentificationLastPrescriptionServiceId;
        private bool _isdetailIdentificationLastPrescriptionServiceIdEnabled = false;
        /// <summary>
        /// The original Tx number has no initializer and starts null.
        /// </summary>
        private TxNumber _detailIdentificationOriginalTxNumber;
        private bool _isdetailIdentificationOriginalTxNumberEnabled = false;
        /// <summary>
        /// Linked vaccination id and emergency drug administration contract both start null.
        /// </summary>
        private Nullable<Guid> _detailIdentificationLinkedVaccinationUniqueId = null;
        private bool _isdetailIdentificationLinkedVaccinationUniqueIdEnabled = false;
        private PrescriptionLinkedEmergencyDrugAdministrationDataContract _detailIdentificationLinkedEmergencyDrugAdministration = null;
        private bool _isdetailIdentificationLinkedEmergencyDrugAdministrationEnabled = false;

        /// <summary>
        /// The identification area's changing, enabled and visible flags have no initializers and
        /// start false; the same trio recurs for most areas below.
        /// </summary>
        private bool _isDetailIdentificationChanging;
        private bool _isdetailIdentificationEnabled;
        private bool _isdetailIdentificationVisible;
        #endregion Identification

        #region Detail Product Fields

        /// <summary>
        /// The product identifier starts explicitly null; the product name has no initializer,
        /// which gives the same null, and carries a mandatory flag as well.
        /// </summary>
        private String _detailProductProductIdentifier = null;
        private bool _isdetailProductProductIdentifierEnabled = false;
        private String _detailProductProductName;
        private bool _isdetailProductProductNameEnabled = false;
        private bool _isdetailProductProductNameMandatory = false;
        /// <summary>
        /// Generic name, strength, manufacturer and pack size are strings with enabled flags.
        /// </summary>
        private string _detailProductMedicationGenericName = null;
        private bool _isdetailProductMedicationGenericNameEnabled = false;
        /// <summary>
        /// Pack and pack-unit identifiers are plain Guids and cannot be null, unlike the nullable
        /// product, form and image identifiers below.
        /// </summary>
        private Guid _detailProductProductPackUniqueId;
        private bool _isdetailProductProductPackUniqueIdEnabled = false;
        private Guid _detailProductProductPackUnitUniqueId;
        private bool _isdetailProductProductPackUnitUniqueIdEnabled = false;
        /// <summary>
        /// The product legal status is a nullable enum, so null means no status.
        /// </summary>
        private StandardLegalStatus? _detailProductProductLegalStatus = null;
        private bool _isdetailProductProductLegalStatusEnabled = false;
        private string _detailProductMedicationStrength = null;
        private bool _isdetailProductMedicationStrengthEnabled = false;
        private string _detailProductMedicationManuf = null;
        private bool _isdetailProductMedicationManufEnabled = false;
        private string _detailProductMedicationPackSize = null;
        private bool _isdetailProductMedicationPackSizeEnabled = false;
        /// <summary>
        /// The medication form appears three ways: a nullable Guid, a string and a
        /// StringDataContract description, each with its own enabled flag.
        /// </summary>
        private Nullable<Guid> _detailProductMedicationFormUniqueId = null;
        private bool _isdetailProductMedicationFormUniqueIdEnabled = false;
        private String _detailProductMedicationForm = null;
        private bool _isdetailProductMedicationFormEnabled = false;
        private StringDataContract _detailProductMedicationFormDescription = null;
        private bool _isdetailProductMedicationFormDescriptionEnabled = false;
        private Nullable<Guid> _detailProductProductUniqueId = null;
        private bool _isdetailProductProductUniqueIdEnabled = false;
        private Nullable<Guid> _detailProductImageUniqueId = null;
        private bool _isdetailProductImageUniqueIdEnabled = false;
        /// <summary>
        /// The product expiration date is nullable.
        /// </summary>
        private Nullable<DateTime> _detailProductProductExpirationDate = null;
        private bool _isdetailProductProductExpirationDateEnabled = false;
        /// <summary>
        /// The Rx legal status is a plain enum, starting at its default value.
        /// </summary>
        private RxLegalStatus _detailProductRxLegalStatus;
        private bool _isdetailProductRxLegalStatusEnabled = false;
        /// <summary>
        /// The compound data contract is separate from the compound display values (totals, costs,
        /// composition) in the product display block.
        /// </summary>
        private PrescriptionCompoundDataContract _detailProductCompound = null;
        private bool _isdetailProductCompoundEnabled = false;
        /// <summary>
        /// Generic image visibility, generic code and oral-solid flag each have an enabled flag.
        /// </summary>
        private bool _detailProductIsProductGenericImageVisible;
        private bool _isdetailProductIsProductGenericImageVisibleEnabled = false;
        private string _detailProductGenericCode;
        private bool _isdetailProductGenericCodeEnabled = false;
        private bool _detailProductOralSolid;
        private bool _isdetailProductOralSolidEnabled = false;
        /// <summary>
        /// Pack coverages as an array; the Guid-keyed dictionary of coverage lists in the product
        /// display block is a separate field.
        /// </summary>
        private PackCoverageDataContract[] _detailProductPackCoverages;
        private bool _isdetailProductPackCoveragesEnabled = false;
        /// <summary>
        /// Lot text and product categories array.
        /// </summary>
        private string _detailProductMedicationLot = null;
        private bool _isdetailProductMedicationLotEnabled = false;
        private ProductCategoryDataContract[] _detailProductProductCategories = null;
        private bool _isdetailProductProductCategoriesEnabled = false;
        /// <summary>
        /// Administrative service type is a plain enum with no initializer.
        /// </summary>
        private AdministrativeServiceType _detailProductAdministrativeServiceType;
        private bool _isdetailProductAdministrativeServiceTypeEnabled = false;
        /// <summary>
        /// Product active, pack active and redirect-pack flags have no initializers and start
        /// false.
        /// </summary>
        private bool _detailProductIsProductActive;
        private bool _isdetailProductIsProductActiveEnabled = false;
        private bool _detailProductIsPackActive;
        private bool _isdetailProductIsPackActiveEnabled = false;
        private bool _detailProductIsRedirectPack;
        private bool _isdetailProductIsRedirectPackEnabled = false;
        /// <summary>
        /// The redirection pack id and the deactivation reason are nullable.
        /// </summary>
        private Nullable<Guid> _detailProductRedirectionPackUniqueId;
        private bool _isdetailProductRedirectionPackUniqueIdEnabled = false;
        private Nullable<PackDeactivationReason> _detailProductPackDeactivationReason;
        private bool _isdetailProductPackDeactivationReasonEnabled = false;
        /// <summary>
        /// Inventory device, warning codes and inventory-managed values each have an enabled flag.
        /// </summary>
        private bool _detailProductHasInventoryDevice;
        private bool _isdetailProductHasInventoryDeviceEnabled = false;
        private ProductWarningCodeDataContract[] _detailProductProductWarningCodes = null;
        private bool _isdetailProductProductWarningCodesEnabled = false;
        private bool _detailProductInventoryManaged;
        private bool _isdetailProductInventoryManagedEnabled = false;

        /// <summary>
        /// The product area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailProductChanging;
        private bool _isdetailProductEnabled;
        private bool _isdetailProductVisible;
        #endregion Product Fields

        #region Detail Quantity Fields

        /// <summary>
        /// The prescribed quantity is a non-nullable decimal starting at 0 with enabled and
        /// mandatory flags; the nullable prescribed quantity in the display block is a separate
        /// field.
        /// </summary>
        private decimal _detailQuantitiesQtyPrescribed;
        private bool _isdetailQuantitiesQtyPrescribedEnabled = false;
        private bool _isdetailQuantitiesQtyPrescribedMandatory = false;
        /// <summary>
        /// Number of refills is a nullable int, separate from the string form in the display block.
        /// </summary>
        private Nullable<int> _detailQuantitiesNumberOfRefills = null;
        private bool _isdetailQuantitiesNumberOfRefillsEnabled = false;
        /// <summary>
        /// The stop date is nullable.
        /// </summary>
        private Nullable<DateTime> _detailQuantitiesStopDate = null;
        private bool _isdetailQuantitiesStopDateEnabled = false;
        /// <summary>
        /// Issued quantity is nullable and has a mandatory flag.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesQtyIssued = null;
        private bool _isdetailQuantitiesQtyIssuedEnabled = false;
        private bool _isdetailQuantitiesQtyIssuedMandatory = false;
        /// <summary>
        /// Pack size quantity, level, unit and inventory source are each nullable or null at first.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesPackSizeQuantity = null;
        private bool _isdetailQuantitiesPackSizeQuantityEnabled = false;
        private Nullable<PackSizeLevel> _detailQuantitiesPackSizeLevel = null;
        private bool _isdetailQuantitiesPackSizeLevelEnabled = false;
        private String _detailQuantitiesPackUnit = null;
        private bool _isdetailQuantitiesPackUnitEnabled = false;
        private Nullable<InventorySource> _detailQuantitiesInventorySource = null;
        private bool _isdetailQuantitiesInventorySourceEnabled = false;
        /// <summary>
        /// Days supply is a Nullable&lt;short&gt;, so a set value cannot exceed 32767; total days
        /// supply is a Nullable&lt;int&gt;.
        /// </summary>
        private Nullable<short> _detailQuantitiesDaysSupply = null;
        private bool _isdetailQuantitiesDaysSupplyEnabled = false;
        private bool _isdetailQuantitiesDaysSupplyMandatory = false;
        private Nullable<int> _detailQuantitiesTotalDaysSupply = null;
        private bool _isdetailQuantitiesTotalDaysSupplyEnabled = false;
        /// <summary>
        /// Total quantity prescribed is nullable; total issued below is a plain decimal.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesTotalQtyPrescribed = null;
        private bool _isdetailQuantitiesTotalQtyPrescribedEnabled = false;
        private decimal _detailQuantitiesQtyTotalIssued;
        private bool _isdetailQuantitiesQtyTotalIssuedEnabled = false;
        /// <summary>
        /// Two remaining-days values are kept: a plain one and one based on the next refill date.
        /// </summary>
        private Nullable<int> _detailQuantitiesRemainingDays = null;
        private bool _isdetailQuantitiesRemainingDaysEnabled = false;
        private Nullable<int> _detailQuantitiesRemainingDaysBasedOnNextRefillDate = null;
        private bool _isdetailQuantitiesRemainingDaysBasedOnNextRefillDateEnabled = false;
        /// <summary>
        /// Maximum issued per service is nullable.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesQtyMaxIssuedByService = null;
        private bool _isdetailQuantitiesQtyMaxIssuedByServiceEnabled = false;
        /// <summary>
        /// Next issued quantity and next days supply are nullable, so null means no value.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesNextQtyIssued = null;
        private bool _isdetailQuantitiesNextQtyIssuedEnabled = false;
        private Nullable<short> _detailQuantitiesNextDaysSupply = null;
        private bool _isdetailQuantitiesNextDaysSupplyEnabled = false;
        /// <summary>
        /// The minimum refill interval is a nullable short.
        /// </summary>
        private Nullable<short> _detailQuantitiesMinimumRefillInterval = null;
        private bool _isdetailQuantitiesMinimumRefillIntervalEnabled = false;
        /// <summary>
        /// Transferred-in quantity is nullable.
        /// </summary>
        private Nullable<decimal> _detailQuantitiesTransferredInQty = null;
        private bool _isdetailQuantitiesTransferredInQtyEnabled = false;
        /// <summary>
        /// Special flag and conversion source are plain enums with no initializer.
        /// </summary>
        private SpecialFlag _detailQuantitiesSpecialFlag;
        private bool _isdetailQuantitiesSpecialFlagEnabled = false;
        /// <summary>
        /// The complete transfer-out date is nullable.
        /// </summary>
        private Nullable<DateTime> _detailQuantitiesCompleteTransferOutDate = null;
        private bool _isdetailQuantitiesCompleteTransferOutDateEnabled = false;
        private ConversionSources _detailQuantitiesConversionSource;
        private bool _isdetailQuantitiesConversionSourceEnabled = false;
        /// <summary>
        /// Balance owing is kept as a status enum, a total issued decimal and a data contract, each
        /// with its own enabled flag.
        /// </summary>
        private BalanceOwingStatus _detailQuantitiesBalanceOwingStatus;
        private bool _isdetailQuantitiesBalanceOwingStatusEnabled = false;
        private decimal _detailQuantitiesBalanceOwingTotalQtyIssued;
        private bool _isdetailQuantitiesBalanceOwingTotalQtyIssuedEnabled = false;
        private PrescriptionServiceBalanceOwingDataContract _detailQuantitiesBalanceOwing = null;
        private bool _isdetailQuantitiesBalanceOwingEnabled = false;

        /// <summary>
        /// The quantities area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailQuantitiesChanging;
        private bool _isdetailQuantitiesEnabled;
        private bool _isdetailQuantitiesVisible;
        #endregion Quantity Fields

        #region Detail Dosage Fields

        /// <summary>
        /// The sig, its decoded text and a non-Latin decoded form are three separate strings, as
        /// are the indication and its decoded form.
        /// </summary>
        private string _detailDosageSig = null;
        private bool _isdetailDosageSigEnabled = false;
        private string _detailDosageSigDecoded = null;
        private bool _isdetailDosageSigDecodedEnabled = false;
        private string _detailDosageSigDecodedNonLatin = null;
        private bool _isdetailDosageSigDecodedNonLatinEnabled = false;
        private string _detailDosageIndication = null;
        private bool _isdetailDosageIndicationEnabled = false;
        private string _detailDosageIndicationDecoded = null;
        private bool _isdetailDosageIndicationDecodedEnabled = false;
        /// <summary>
        /// The PRN flag starts false explicitly.
        /// </summary>
        private bool _detailDosageIsPrn = false;
        private bool _isdetailDosageIsPrnEnabled = false;
        /// <summary>
        /// The HOA calendar data contract with its enabled flag.
        /// </summary>
        private HoaCalendarDataContract _detailDosageHoaCalendar = null;
        private bool _isdetailDosageHoaCalendarEnabled = false;
        /// <summary>
        /// The administration route id is a non-nullable Guid, while the route name has both
        /// enabled and mandatory flags.
        /// </summary>
        private Guid _detailDosageAdministrationRouteUniqueId;
        private bool _isdetailDosageAdministrationRouteUniqueIdEnabled = false;
        private string _detailDosageAdministrationRouteName;
        private bool _isdetailDosageAdministrationRouteNameEnabled = false;
        private bool _isdetailDosageAdministrationRouteNameMandatory = false;
        /// <summary>
        /// Product sigs and service ingestions are arrays with enabled flags.
        /// </summary>
        private ProductSigDataContract[] _detailDosageProductSigs = null;
        private bool _isdetailDosageProductSigsEnabled = false;
        private PrescriptionServiceIngestionDataContract[] _detailDosagePrescriptionServiceIngestions = null;
        private bool _isdetailDosagePrescriptionServiceIngestionsEnabled = false;

        /// <summary>
        /// The dosage area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailDosageChanging;
        private bool _isdetailDosageEnabled;
        private bool _isdetailDosageVisible;
        #endregion Dosage Fields

        #region Detail Prescriber Fields

        /// <summary>
        /// The prescriber id is a non-nullable Guid, while the status prescriber and establishment
        /// ids below are nullable.
        /// </summary>
        private Guid _detailPrescriberPrescriberUniqueId;
        private bool _isdetailPrescriberPrescriberUniqueIdEnabled = false;
        /// <summary>
        /// The prescriber type starts explicitly as Doctor.
        /// </summary>
        private RxPrescriberType _detailPrescriberRxPrescriberType = RxPrescriberType.Doctor;
        private bool _isdetailPrescriberRxPrescriberTypeEnabled = false;
        private Nullable<Guid> _detailPrescriberRxStatusPrescriber = null;
        private bool _isdetailPrescriberRxStatusPrescriberEnabled = false;
        /// <summary>
        /// The professional type has no initializer and starts null.
        /// </summary>
        private ProfessionalTypeDataContract _detailPrescriberPrescriberProfessionalType;
        private bool _isdetailPrescriberPrescriberProfessionalTypeEnabled = false;
        private Nullable<Guid> _detailPrescriberPrescriberEstablishmentUniqueId = null;
        private bool _isdetailPrescriberPrescriberEstablishmentUniqueIdEnabled = false;
        /// <summary>
        /// DIS license existence at import starts false.
        /// </summary>
        private bool _detailPrescriberHealthProfessionalDisLicenseExistsAtImport = false;
        private bool _isdetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled = false;
        /// <summary>
        /// Health professional, restrictions and establishments start null.
        /// </summary>
        private HealthProfessionalDataContract _detailPrescriberHealthProfessional = null;
        private bool _isdetailPrescriberHealthProfessionalEnabled = false;
        private HealthProfessionalRestrictionDataContract[] _detailPrescriberHealthProfessionalRestrictions = null;
        private bool _isdetailPrescriberHealthProfessionalRestrictionsEnabled = false;
        private HealthProfessionalEstablishmentDataContract[] _detailPrescriberHealthProfessionalEstablishments = null;
        private bool _isdetailPrescriberHealthProfessionalEstablishmentsEnabled = false;

        /// <summary>
        /// The prescriber area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailPrescriberChanging;
        private bool _isdetailPrescriberEnabled;
        private bool _isdetailPrescriberVisible;
        #endregion Detail Prescriber Fields

        #region Detail Pricing Fields

        /// <summary>
        /// Initial unit cost and unit cost are two decimals kept side by side, so a changed unit
        /// cost does not overwrite the first value; both start at 0.
        /// </summary>
        private decimal _detailPricingInitialUnitCost;
        private bool _isdetailPricingInitialUnitCostEnabled = false;
        private decimal _detailPricingUnitCost;
        private bool _isdetailPricingUnitCostEnabled = false;
        /// <summary>
        /// Rx cost and total cost are plain decimals; the nullable total cost in the display block
        /// is separate.
        /// </summary>
        private decimal _detailPricingRxCost;
        private bool _isdetailPricingRxCostEnabled = false;
        private decimal _detailPricingTotalCost;
        private bool _isdetailPricingTotalCostEnabled = false;
        /// <summary>
        /// Markup, fee code and up-charge each have an enabled flag.
        /// </summary>
        private decimal _detailPricingFeeMarkup;
        private bool _isdetailPricingFeeMarkupEnabled = false;
        private String _detailPricingFeeCode = null;
        private bool _isdetailPricingFeeCodeEnabled = false;
        private decimal _detailPricingFeeUpCharge;
        private bool _isdetailPricingFeeUpChargeEnabled = false;
        /// <summary>
        /// Pharmacist fee and profit are plain decimals.
        /// </summary>
        private decimal _detailPricingPharmacistFee;
        private bool _isdetailPricingPharmacistFeeEnabled = false;
        private decimal _detailPricingProfit;
        private bool _isdetailPricingProfitEnabled = false;
        /// <summary>
        /// Discount is one of four nullable decimals in this block, along with compliance pack fee,
        /// RGAM price and total drug cost; null there means no value, not zero.
        /// </summary>
        private Nullable<decimal> _detailPricingDiscount = null;
        private bool _isdetailPricingDiscountEnabled = false;
        /// <summary>
        /// Price code, its lock flag and description; the price code is a string.
        /// </summary>
        private String _detailPricingPriceCode = null;
        private bool _isdetailPricingPriceCodeEnabled = false;
        private bool _detailPricingIsPriceCodeLocked = false;
        private bool _isdetailPricingIsPriceCodeLockedEnabled = false;
        private String _detailPricingPriceCodeDescription = null;
        private bool _isdetailPricingPriceCodeDescriptionEnabled = false;
        /// <summary>
        /// Prices as an array of data contracts.
        /// </summary>
        private PriceDataContract[] _detailPricingPrices = null;
        private bool _isdetailPricingPricesEnabled = false;
        /// <summary>
        /// Product fee session and fee code are strings.
        /// </summary>
        private String _detailPricingProductFeeSession = null;
        private bool _isdetailPricingProductFeeSessionEnabled = false;
        private String _detailPricingProductFeeCode = null;
        private bool _isdetailPricingProductFeeCodeEnabled = false;
        /// <summary>
        /// Acquisition code is a string and acquisition cost a plain decimal.
        /// </summary>
        private String _detailPricingAcquisitionCode = null;
        private bool _isdetailPricingAcquisitionCodeEnabled = false;
        private decimal _detailPricingAcquisitionCost;
        private bool _isdetailPricingAcquisitionCostEnabled = false;
        /// <summary>
        /// The compounding charge is a plain decimal, while the compliance pack fee below is
        /// nullable.
        /// </summary>
        private decimal _detailPricingCompoundingCharge;
        private bool _isdetailPricingCompoundingChargeEnabled = false;
        private Nullable<decimal> _detailPricingCompliancePackFee = null;
        private bool _isdetailPricingCompliancePackFeeEnabled = false;
        /// <summary>
        /// Taxable attribute is a plain enum with no initializer.
        /// </summary>
        private EnumTaxable _detailPricingTaxableAttribute;
        private bool _isdetailPricingTaxableAttributeEnabled = false;
        /// <summary>
        /// Claim transactions as an array; the single cash transaction is in the display block.
        /// </summary>
        private BaseClaimTransactionDataContract[] _detailPricingClaimTransactions = null;
        private bool _isdetailPricingClaimTransactionsEnabled = false;
        /// <summary>
        /// Supplier id is nullable.
        /// </summary>
        private Nullable<Guid> _detailPricingSupplierUniqueId = null;
        private bool _isdetailPricingSupplierUniqueIdEnabled = false;
        /// <summary>
        /// Two supplier names are kept: the supplier name and the prescription supplier name,
        /// separate strings.
        /// </summary>
        private String _detailPricingSupplierName = null;
        private bool _isdetailPricingSupplierNameEnabled = false;
        private String _detailPricingPrescriptionSupplierName = null;
        private bool _isdetailPricingPrescriptionSupplierNameEnabled = false;
        /// <summary>
        /// Sync with insurer starts false explicitly.
        /// </summary>
        private bool _detailPricingIsSyncWithInsurer = false;
        private bool _isdetailPricingIsSyncWithInsurerEnabled = false;
        /// <summary>
        /// Additional fee and special service fee are plain decimals.
        /// </summary>
        private decimal _detailPricingAdditionalFee;
        private bool _isdetailPricingAdditionalFeeEnabled = false;
        private decimal _detailPricingSpecialServiceFee;
        private bool _isdetailPricingSpecialServiceFeeEnabled = false;
        private Nullable<decimal> _detailPricingRgamPrice = null;
        private bool _isdetailPricingRgamPriceEnabled = false;
        /// <summary>
        /// Wholesaler margin is a plain decimal.
        /// </summary>
        private decimal _detailPricingWholesalerMargin;
        private bool _isdetailPricingWholesalerMarginEnabled = false;
        private Nullable<decimal> _detailPricingTotalDrugCost = null;
        private bool _isdetailPricingTotalDrugCostEnabled = false;

        /// <summary>
        /// The pricing area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailPricingChanging;
        private bool _isdetailPricingEnabled;
        private bool _isdetailPricingVisible;
        #endregion Detail Pricing Fields

        #region Vaccine Administrative Service Fields
        /// <summary>
        /// The vaccine administrative service has only the changing, enabled and visible trio here;
        /// its list and selection are in the administrative service block above.
        /// </summary>
        private bool _isDetailAdminServVaccineChanging;
        private bool _isdetailAdminServVaccineEnabled;
        private bool _isdetailAdminServVaccineVisible;
        #endregion

        #region Detail Administrative Note Fields

        /// <summary>
        /// The administrative detail area has enabled and visible flags but no changing flag, and
        /// so does the pharmaco-profile area below.
        /// </summary>
        private bool _isdetailAdminServDetailEnabled;
        private bool _isdetailAdminServDetailVisible;
        #endregion Detail Administrative Service Fields

        #region PharmacoProfile Administrative Service Fields

        private bool _isdetailAdminServPharmacoProfileEnabled;
        private bool _isdetailAdminServPharmacoProfileVisible;
        #endregion

        #region Emergency Transport Fields
        /// <summary>
        /// The emergency transport service id is a nullable Guid.
        /// </summary>
        private Nullable<Guid> _detailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId = null;
        private bool _isdetailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The emergency transport area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServEmergencyTransportChanging;
        private bool _isdetailAdminServEmergencyTransportEnabled;
        private bool _isdetailAdminServEmergencyTransportVisible;
        #endregion

        #region Pharmaceutical Assessment OTC Fields
        /// <summary>
        /// A List&lt;Guid&gt; rather than a single nullable Guid like most administrative services,
        /// so several service ids can be held; with no initializer it starts null.
        /// </summary>
        private List<Guid> _detailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId;
        private bool _isdetailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The OTC assessment area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServPharmaceuticalAssessmentOTCChanging;
        private bool _isdetailAdminServPharmaceuticalAssessmentOTCEnabled;
        private bool _isdetailAdminServPharmaceuticalAssessmentOTCVisible;
        #endregion

        #region Packaging Fee Fields
        /// <summary>
        /// The packaging fee service id is a nullable Guid.
        /// </summary>
        private Nullable<Guid> _detailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId = null;
        private bool _isdetailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The packaging fee area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServPackagingFeeChanging;
        private bool _isdetailAdminServPackagingFeeEnabled;
        private bool _isdetailAdminServPackagingFeeVisible;
        #endregion

        #region Detail OriginalRx Fields

        /// <summary>
        /// Original-Rx ids: the unique id and prescription identifier are Guids, while the
        /// prescription id is a long.
        /// </summary>
        private Guid _detailOriginalRxUniqueId;
        private bool _isdetailOriginalRxUniqueIdEnabled = false;
        private long _detailOriginalRxPrescriptionId;
        private bool _isdetailOriginalRxPrescriptionIdEnabled = false;
        private Guid _detailOriginalRxPrescriptionIdentifier;
        private bool _isdetailOriginalRxPrescriptionIdentifierEnabled = false;
        /// <summary>
        /// The patient id is a non-nullable Guid.
        /// </summary>
        private Guid _detailOriginalRxPatientUniqueId;
        private bool _isdetailOriginalRxPatientUniqueIdEnabled = false;
        /// <summary>
        /// The original Rx number starts null.
        /// </summary>
        private RxNumber _detailOriginalRxRxNumber = null;
        private bool _isdetailOriginalRxRxNumberEnabled = false;
        /// <summary>
        /// The original written date is a plain DateTime while the identification written date is
        /// nullable, so moving a value from that one into this one needs a null check first.
        /// </summary>
        private DateTime _detailOriginalRxWrittenDate;
        private bool _isdetailOriginalRxWrittenDateEnabled = false;
        /// <summary>
        /// Quantity prescribed is a plain decimal; total quantity and refills below are nullable.
        /// </summary>
        private decimal _detailOriginalRxQtyPrescribed;
        private bool _isdetailOriginalRxQtyPrescribedEnabled = false;
        private Nullable<decimal> _detailOriginalRxTotalQtyPrescribed = null;
        private bool _isdetailOriginalRxTotalQtyPrescribedEnabled = false;
        private Nullable<int> _detailOriginalRxNumberOfRefills = null;
        private bool _isdetailOriginalRxNumberOfRefillsEnabled = false;
        /// <summary>
        /// Max issued per service is nullable.
        /// </summary>
        private Nullable<decimal> _detailOriginalRxQtyMaxIssuedByService = null;
        private bool _isdetailOriginalRxQtyMaxIssuedByServiceEnabled = false;
        /// <summary>
        /// Stop and expiry dates are nullable.
        /// </summary>
        private Nullable<DateTime> _detailOriginalRxStopDate = null;
        private bool _isdetailOriginalRxStopDateEnabled = false;
        private Nullable<DateTime> _detailOriginalRxRxExpiryDate = null;
        private bool _isdetailOriginalRxRxExpiryDateEnabled = false;
        /// <summary>
        /// Attribute, prescriber type, authoritative source and legal status are plain enums with
        /// no initializer.
        /// </summary>
        private PrescriptionAttribute _detailOriginalRxAttribute;
        private bool _isdetailOriginalRxAttributeEnabled = false;
        private RxPrescriberType _detailOriginalRxRxPrescriberType;
        private bool _isdetailOriginalRxRxPrescriberTypeEnabled = false;
        private RxAuthoritativeSource _detailOriginalRxRxAuthoritativeSource;
        private bool _isdetailOriginalRxRxAuthoritativeSourceEnabled = false;
        private RxLegalStatus _detailOriginalRxRxLegalStatus;
        private bool _isdetailOriginalRxRxLegalStatusEnabled = false;
        /// <summary>
        /// Original Rx number of the original Rx.
        /// </summary>
        private RxNumber _detailOriginalRxOriginalRxNumber = null;
        private bool _isdetailOriginalRxOriginalRxNumberEnabled = false;
        /// <summary>
        /// Original Rx status starts with no status (None), the active state.
        /// </summary>
        private RxStatus _detailOriginalRxRxStatus = RxStatus.None;
        private bool _isdetailOriginalRxRxStatusEnabled = false;
        /// <summary>
        /// Status detail and status prescriber are nullable Guids.
        /// </summary>
        private Nullable<Guid> _detailOriginalRxRxStatusDetail = null;
        private bool _isdetailOriginalRxRxStatusDetailEnabled = false;
        private Nullable<Guid> _detailOriginalRxRxStatusPrescriber = null;
        private bool _isdetailOriginalRxRxStatusPrescriberEnabled = false;
        /// <summary>
        /// A plain Guid, so the release detail cannot be null here, unlike the status detail and
        /// status prescriber ids above.
        /// </summary>
        private Guid _detailOriginalRxRxReleaseDetail;
        private bool _isdetailOriginalRxRxReleaseDetailEnabled = false;
        /// <summary>
        /// Transferred-in quantity is nullable.
        /// </summary>
        private Nullable<decimal> _detailOriginalRxTransferredInQty = null;
        private bool _isdetailOriginalRxTransferredInQtyEnabled = false;
        /// <summary>
        /// The status note and HOA calendar start null.
        /// </summary>
        private NoteDataContract _detailOriginalRxRxStatusNote = null;
        private bool _isdetailOriginalRxRxStatusNoteEnabled = false;
        private HoaCalendarDataContract _detailOriginalRxHoaCalendar = null;
        private bool _isdetailOriginalRxHoaCalendarEnabled = false;
        /// <summary>
        /// Product selection and DUR options are plain enums.
        /// </summary>
        private ProductSelection _detailOriginalRxProductSelection;
        private bool _isdetailOriginalRxProductSelectionEnabled = false;
        private DUROptions _detailOriginalRxDUROptions;
        private bool _isdetailOriginalRxDUROptionsEnabled = false;
        /// <summary>
        /// Treatment type id is nullable.
        /// </summary>
        private Nullable<Guid> _detailOriginalRxTreatmentTypeUniqueId = null;
        private bool _isdetailOriginalRxTreatmentTypeUniqueIdEnabled = false;
        /// <summary>
        /// The only original-Rx flag that starts true, and it has no enabled companion.
        /// </summary>
        private bool _detailOriginalRxIsActive = true;
        /// <summary>
        /// Indications data contract starts null.
        /// </summary>
        private PrescriptionIndicationsDataContract _detailOriginalRxIndications = null;
        private bool _isdetailOriginalRxIndicationsEnabled = false;
        /// <summary>
        /// Transfer and TransferIN are two separate TransferDataContract fields.
        /// </summary>
        private TransferDataContract _detailOriginalRxTransfer = null;
        private bool _isdetailOriginalRxTransferEnabled = false;
        private TransferDataContract _detailOriginalRxTransferIN = null;
        private bool _isdetailOriginalRxTransferINEnabled = false;
        /// <summary>
        /// The DIS Rx number is a string with no initializer.
        /// </summary>
        private string _detailOriginalRxRxDisNumber;
        private bool _isdetailOriginalRxRxDisNumberEnabled = false;
        /// <summary>
        /// The Original-prefixed quantity, refills, route and refill-interval fields keep values
        /// apart from the current ones declared above, such as QtyPrescribed and NumberOfRefills.
        /// </summary>
        private Nullable<decimal> _detailOriginalRxOriginalQtyPrescribed = null;
        private bool _isdetailOriginalRxOriginalQtyPrescribedEnabled = false;
        private Nullable<decimal> _detailOriginalRxOriginalTotalQtyPrescribed = null;
        private bool _isdetailOriginalRxOriginalTotalQtyPrescribedEnabled = false;
        private Nullable<int> _detailOriginalRxOriginalNumberOfRefills = null;
        private bool _isdetailOriginalRxOriginalNumberOfRefillsEnabled = false;
        private Nullable<Guid> _detailOriginalRxOriginalAdministrationRouteUniqueId = null;
        private bool _isdetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled = false;
        private String _detailOriginalRxOriginalAdministrationRouteName = null;
        private bool _isdetailOriginalRxOriginalAdministrationRouteNameEnabled = false;
        private Nullable<short> _detailOriginalRxOriginalMinimumRefillInterval = null;
        private bool _isdetailOriginalRxOriginalMinimumRefillIntervalEnabled = false;
        /// <summary>
        /// The DIS original Tx number is a string, not a TxNumber object.
        /// </summary>
        private string _detailOriginalRxDisOriginalTxNumber;
        private bool _isdetailOriginalRxDisOriginalTxNumberEnabled = false;
        /// <summary>
        /// The expected service date is nullable.
        /// </summary>
        private Nullable<DateTime> _detailOriginalRxExpectedServiceDate = null;
        private bool _isdetailOriginalRxExpectedServiceDateEnabled = false;
        /// <summary>
        /// Creation date is a plain DateTime and creation user a plain Guid.
        /// </summary>
        private DateTime _detailOriginalRxCreationDate;
        private bool _isdetailOriginalRxCreationDateEnabled = false;
        private Guid _detailOriginalRxCreationUserUniqueId;
        private bool _isdetailOriginalRxCreationUserUniqueIdEnabled = false;
        /// <summary>
        /// The prescriber id is a plain Guid.
        /// </summary>
        private Guid _detailOriginalRxPrescriberUniqueId;
        private bool _isdetailOriginalRxPrescriberUniqueIdEnabled = false;
        /// <summary>
        /// Professional type, establishment id, health professional and its lists start null or at
        /// default.
        /// </summary>
        private ProfessionalTypeDataContract _detailOriginalRxPrescriberProfessionalType;
        private bool _isdetailOriginalRxPrescriberProfessionalTypeEnabled = false;
        private Nullable<Guid> _detailOriginalRxPrescriberEstablishmentUniqueId = null;
        private bool _isdetailOriginalRxPrescriberEstablishmentUniqueIdEnabled = false;
        private HealthProfessionalDataContract _detailOriginalRxHealthProfessional = null;
        private bool _isdetailOriginalRxHealthProfessionalEnabled = false;
        private HealthProfessionalEstablishmentDataContract[] _detailOriginalRxHealthProfessionalEstablishments = null;
        private bool _isdetailOriginalRxHealthProfessionalEstablishmentsEnabled = false;
        private HealthProfessionalRestrictionDataContract[] _detailOriginalRxHealthProfessionalRestrictions = null;
        private bool _isdetailOriginalRxHealthProfessionalRestrictionsEnabled = false;
        /// <summary>
        /// The pack id is a plain Guid while product and image ids are nullable.
        /// </summary>
        private Guid _detailOriginalRxProductPackUniqueId;
        private bool _isdetailOriginalRxProductPackUniqueIdEnabled = false;
        private Nullable<Guid> _detailOriginalRxProductUniqueId = null;
        private bool _isdetailOriginalRxProductUniqueIdEnabled = false;
        private Nullable<Guid> _detailOriginalRxImageUniqueId = null;
        private bool _isdetailOriginalRxImageUniqueIdEnabled = false;
        /// <summary>
        /// Product identifier, generic name, product name and strength are strings.
        /// </summary>
        private String _detailOriginalRxProductIdentifier = null;
        private bool _isdetailOriginalRxProductIdentifierEnabled = false;
        private string _detailOriginalRxMedicationGenericName = null;
        private bool _isdetailOriginalRxMedicationGenericNameEnabled = false;
        private String _detailOriginalRxProductName = null;
        private bool _isdetailOriginalRxProductNameEnabled = false;
        private string _detailOriginalRxMedicationStrength = null;
        private bool _isdetailOriginalRxMedicationStrengthEnabled = false;
        /// <summary>
        /// Medication form has no initializer and starts null.
        /// </summary>
        private String _detailOriginalRxMedicationForm;
        private bool _isdetailOriginalRxMedicationFormEnabled = false;
        /// <summary>
        /// Product legal status is nullable.
        /// </summary>
        private StandardLegalStatus? _detailOriginalRxProductLegalStatus = null;
        private bool _isdetailOriginalRxProductLegalStatusEnabled = false;
        /// <summary>
        /// Form description and form id.
        /// </summary>
        private StringDataContract _detailOriginalRxMedicationFormDescription = null;
        private bool _isdetailOriginalRxMedicationFormDescriptionEnabled = false;
        private Nullable<Guid> _detailOriginalRxMedicationFormUniqueId = null;
        private bool _isdetailOriginalRxMedicationFormUniqueIdEnabled = false;
        /// <summary>
        /// Days supply is a nullable short.
        /// </summary>
        private Nullable<short> _detailOriginalRxDaysSupply = null;
        private bool _isdetailOriginalRxDaysSupplyEnabled = false;
        /// <summary>
        /// Sig, decoded sig, non-Latin decoded sig, indication and decoded indication are separate
        /// strings.
        /// </summary>
        private string _detailOriginalRxSig = null;
        private bool _isdetailOriginalRxSigEnabled = false;
        private string _detailOriginalRxSigDecoded = null;
        private bool _isdetailOriginalRxSigDecodedEnabled = false;
        private string _detailOriginalRxSigDecodedNonLatin = null;
        private bool _isdetailOriginalRxSigDecodedNonLatinEnabled = false;
        private string _detailOriginalRxIndication = null;
        private bool _isdetailOriginalRxIndicationEnabled = false;
        private string _detailOriginalRxIndicationDecoded = null;
        private bool _isdetailOriginalRxIndicationDecodedEnabled = false;
        /// <summary>
        /// The compound data contract starts null.
        /// </summary>
        private PrescriptionCompoundDataContract _detailOriginalRxCompound = null;
        private bool _isdetailOriginalRxCompoundEnabled = false;
        /// <summary>
        /// PRN and device flags have no initializers.
        /// </summary>
        private bool _detailOriginalRxIsPrn;
        private bool _isdetailOriginalRxIsPrnEnabled = false;
        private bool _detailOriginalRxIsDevice;
        private bool _isdetailOriginalRxIsDeviceEnabled = false;
        /// <summary>
        /// DIS license existence at import starts false.
        /// </summary>
        private bool _detailOriginalRxHealthProfessionalDisLicenseExistsAtImport = false;
        private bool _isdetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled = false;

        /// <summary>
        /// No enabled flag; _prescriberIsUnavailable near the end of the class is a separate field
        /// with a similar name.
        /// </summary>
        private bool _detailOriginalRxPrescriberIsUnavailable = false;

        /// <summary>
        /// The original-Rx area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailOriginalRxChanging;
        private bool _isdetailOriginalRxEnabled;
        private bool _isdetailOriginalRxVisible;
        #endregion Original Rx Fields

        #region Training Administrative Service Fields

        /// <summary>
        /// The training area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServTrainingChanging;
        private bool _isdetailAdminServTrainingEnabled;
        private bool _isdetailAdminServTrainingVisible;
        #endregion

        #region Drug Teaching Fields
        /// <summary>
        /// The drug teaching service id is a nullable Guid.
        /// </summary>
        private Nullable<Guid> _detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId = null;
        private bool _isdetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The drug teaching area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServDrugTeachingChanging;
        private bool _isdetailAdminServDrugTeachingEnabled;
        private bool _isdetailAdminServDrugTeachingVisible;
        #endregion

        #region Deprescribing Fields
        /// <summary>
        /// Deprescribing declares only a changing flag here; the
        /// client-support-after-hospitalization and emergency-drug-administration areas below do
        /// the same.
        /// </summary>
        private bool _isDetailAdminServDeprescribingChanging;
        #endregion

        #region Palliative Care Administrative Service Fields

        #endregion

        #region Client Support After an Hospitalisation

        private bool _isDetailAdminServClientSupportAfterHospitalizationChanging;
        #endregion

        #region Emergency Drug Administration Fields

        private bool _isDetailAdminServEmergencyDrugAdministrationChanging;
        #endregion

        #region OnCall Service Fields
        #endregion

        #region Clinical Service Claim Only Fields


        /// <summary>
        /// The claim-only area has changing and visible flags but no enabled flag.
        /// </summary>
        private bool _isDetailAdminServClinicalServiceClaimOnlyChanging;
        private bool _isdetailAdminServClinicalServiceClaimOnlyVisible;
        #endregion


        #region Waiver Fee for Late Registration Fields
        /// <summary>
        /// A List&lt;Guid&gt;, like the OTC assessment ids, with no initializer.
        /// </summary>
        private List<Guid> _detailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueId;
        private bool _isdetailAdminServWaiverFeeForLateRegistrationWaiverFeeForLateRegistrationPrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The waiver fee area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServWaiverFeeForLateRegistrationChanging;
        private bool _isdetailAdminServWaiverFeeForLateRegistrationEnabled;
        private bool _isdetailAdminServWaiverFeeForLateRegistrationVisible;
        #endregion

        #region Patient Support Program
        /// <summary>
        /// The patient support program service id is a nullable Guid.
        /// </summary>
        private Nullable<Guid> _detailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueId = null;
        private bool _isdetailAdminServPatientSupportProgramPatientSupportProgramPrescriptionServiceUniqueIdEnabled = false;

        /// <summary>
        /// The patient support program area's changing, enabled and visible trio.
        /// </summary>
        private bool _isDetailAdminServPatientSupportProgramChanging;
        private bool _isdetailAdminServPatientSupportProgramEnabled;
        private bool _isdetailAdminServPatientSupportProgramVisible;
        #endregion

        #endregion Administrative Service

        #region Detail Prescription

        /// <summary>
        /// The whole detail area has its own changing, enabled and visible trio on top of those of
        /// each detail section.
        /// </summary>
        private bool _isDetailChanging;
        private bool _isdetailEnabled;
        private bool _isdetailVisible;

        #endregion Detail Prescription

        #region Other Prescription Fields
        /// <summary>
        /// Guid.NewGuid runs in the field initializer, before the constructor body, so each
        /// instance gets its own random creation identifier.
        /// </summary>
        private Guid _otherDetailCreationIdentifier = Guid.NewGuid();
        private bool _isotherDetailCreationIdentifierEnabled = false;
        /// <summary>
        /// The pharmacist id is a plain Guid.
        /// </summary>
        private Guid _otherDetailPharmacistUniqueId;
        private bool _isotherDetailPharmacistUniqueIdEnabled = false;
        /// <summary>
        /// Adjudication date and professional service id are nullable.
        /// </summary>
        private DateTime? _otherDetailAdjudicationDate = null;
        private bool _isotherDetailAdjudicationDateEnabled = false;
        private Nullable<long> _otherDetailProfessionalServiceId = null;
        private bool _isotherDetailProfessionalServiceIdEnabled = false;
        /// <summary>
        /// A nullable release status; its enabled flag is different from
        /// _isotherDetailIsReleaseStatusEnabledEnabled in the dosage display block.
        /// </summary>
        private Nullable<ReleaseStatus> _otherDetailReleaseStatus = null;
        private bool _isotherDetailReleaseStatusEnabled = false;
        /// <summary>
        /// The account id is nullable.
        /// </summary>
        private Nullable<Guid> _otherDetailAccount = null;
        private bool _isotherDetailAccountEnabled = false;
        /// <summary>
        /// Dispensing options from prescription has no initializer and starts false.
        /// </summary>
        private bool _otherDetailIsDispensingOptionsFromPrescription;
        private bool _isotherDetailIsDispensingOptionsFromPrescriptionEnabled = false;

        /// <summary>
        /// Separate from the two delete flags in the identification data block.
        /// </summary>
        private bool _otherDetailCanDeleteService;
        private bool _isotherDetailCanDeleteServiceEnabled = false;
        /// <summary>
        /// The service type is a list item, null until assigned.
        /// </summary>
        private ListItemDataContract _otherDetailServiceType;
        private bool _isotherDetailServiceTypeEnabled = false;
        /// <summary>
        /// Batch management status is a plain enum.
        /// </summary>
        private BatchManagementStatus _otherDetailBatchManagementStatus;
        private bool _isotherDetailBatchManagementStatusEnabled = false;
        /// <summary>
        /// An int with no initializer, so the label count starts at 0; the declaration enforces no
        /// range.
        /// </summary>
        private int _otherDetailPrintOptionNbLabel;
        private bool _isotherDetailPrintOptionNbLabelEnabled = false;
        /// <summary>
        /// Included and excluded in compliance pack are two independent booleans, both false at
        /// first; nothing in these declarations prevents both from being true.
        /// </summary>
        private bool _otherDetailIsIncludedInCompliancePack;
        private bool _isotherDetailIsIncludedInCompliancePackEnabled = false;
        private bool _otherDetailIsExcludedInCompliancePack;
        private bool _isotherDetailIsExcludedInCompliancePackEnabled = false;
        /// <summary>
        /// Include-in-MAR has no initializer.
        /// </summary>
        private bool _otherDetailIncludeInMar;
        private bool _isotherDetailIncludeInMarEnabled = false;
        /// <summary>
        /// External providers as a Guid array.
        /// </summary>
        private Guid[] _otherDetailExternalProviders = null;
        private bool _isotherDetailExternalProvidersEnabled = false;
        /// <summary>
        /// Auto refill flag and its nullable id.
        /// </summary>
        private bool _otherDetailAutoRefill;
        private bool _isotherDetailAutoRefillEnabled = false;
        private Nullable<Guid> _otherDetailAutoRefillUniqueId = null;
        private bool _isotherDetailAutoRefillUniqueIdEnabled = false;

        /// <summary>
        /// The other-detail area's changing, enabled and visible trio.
        /// </summary>
        private bool _isOtherDetailChanging;
        private bool _isotherDetailEnabled;
        private bool _isotherDetailVisible;
        #endregion Other Prescription Fields

        #region Special Considerations Fields
        /// <summary>
        /// ThirdPartySpecialConsiderationDataContract resolves through the using alias at the top
        /// of the file to the Pharmacy.DataContract.Prescription type.
        /// </summary>
        private ThirdPartySpecialConsiderationDataContract[] _otherSpecialConsiderationsSpecialConsiderations;
        private bool _isotherSpecialConsiderationsSpecialConsiderationsEnabled = false;
        /// <summary>
        /// An IEnumerable may be a deferred query, and each enumeration can run it again, so
        /// reading it repeatedly may repeat the work.
        /// </summary>
        private IEnumerable<PatientCardDataContract> _otherSpecialConsiderationsApplicableCoverageCards;
        private bool _isotherSpecialConsiderationsApplicableCoverageCardsEnabled = false;

        /// <summary>
        /// The special considerations area's changing, enabled and visible trio.
        /// </summary>
        private bool _isOtherSpecialConsiderationsChanging;
        private bool _isotherSpecialConsiderationsEnabled;
        private bool _isotherSpecialConsiderationsVisible;
        #endregion

        #region  Prescription Service Claim Status
        /// <summary>
        /// Claim status as an array with its area trio below.
        /// </summary>
        private PrescriptionServiceClaimStatusDataContract[] _otherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus;
        private bool _isotherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatusEnabled = false;

        private bool _isOtherPrescriptionServiceClaimStatusChanging;
        private bool _isotherPrescriptionServiceClaimStatusEnabled;
        private bool _isotherPrescriptionServiceClaimStatusVisible;
        #endregion

        #region  Prescription Service Claim Result
        /// <summary>
        /// Claim result as an array with its area trio below.
        /// </summary>
        private PrescriptionServiceClaimResultDataContract[] _otherPrescriptionServiceClaimResultPrescriptionServiceClaimResult;
        private bool _isotherPrescriptionServiceClaimResultPrescriptionServiceClaimResultEnabled = false;

        private bool _isOtherPrescriptionServiceClaimResultChanging;
        private bool _isotherPrescriptionServiceClaimResultEnabled;
        private bool _isotherPrescriptionServiceClaimResultVisible;
        #endregion

        #region Dispensing Original Rx Fields

        /// <summary>
        /// Dispensing options as an array.
        /// </summary>
        private PharmacyDispensingOptionDataContract[] _otherDispensingOptionsPharmacyDispensingOptions = null;
        private bool _isotherDispensingOptionsPharmacyDispensingOptionsEnabled = false;


        private bool _isOtherDispensingOptionsChanging;
        private bool _isotherDispensingOptionsEnabled;
        private bool _isotherDispensingOptionsVisible;
        #endregion Dispensing Original Rx Fields

        #region Pharmacy CompliancePack Fields

        /// <summary>
        /// Compliance packs as an array.
        /// </summary>
        private PharmacyCompliancePackDataContract[] _otherPharmacyCompliancePacksPharmacyCompliancePacks = null;
        private bool _isotherPharmacyCompliancePacksPharmacyCompliancePacksEnabled = false;


        private bool _isOtherPharmacyCompliancePacksChanging;
        private bool _isotherPharmacyCompliancePacksEnabled;
        private bool _isotherPharmacyCompliancePacksVisible;
        #endregion Patient CompliancePack Fields

        #region Stakeholders Fields

        /// <summary>
        /// Stakeholder signatures as an array.
        /// </summary>
        private PrescriptionServiceSignatureDataContract[] _otherStakeholdersStakeholders = null;
        private bool _isotherStakeholdersStakeholdersEnabled = false;

        private bool _isOtherStakeholdersChanging;
        private bool _isotherStakeholdersEnabled;
        private bool _isotherStakeholdersVisible;
        #endregion Stakeholders Fields

        #region Scanned Images Fields

        /// <summary>
        /// Total scanned images is an int starting at 0.
        /// </summary>
        private int _otherScannedImagesTotalImages;
        private bool _isotherScannedImagesTotalImagesEnabled = false;
        /// <summary>
        /// The loading flag has no enabled companion.
        /// </summary>
        private bool _otherScannedImagesLoading = false;

        private bool _isOtherScannedImagesChanging;
        private bool _isotherScannedImagesEnabled;
        private bool _isotherScannedImagesVisible;

        #endregion Scanned Images Fields

        #region PrescriptionServiceDurResults
        /// <summary>
        /// DUR results as an array.
        /// </summary>
        private PrescriptionServiceDurResultDataContract[] _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults;
        private bool _isotherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled = false;

        private bool _isOtherPrescriptionServiceDurResultsChanging;
        private bool _isotherPrescriptionServiceDurResultsEnabled;
        private bool _isotherPrescriptionServiceDurResultsVisible;
        #endregion

        /// <summary>
        /// The other area's overall changing, enabled and visible trio.
        /// </summary>
        private bool _isOtherChanging;
        private bool _isotherEnabled;
        private bool _isotherVisible;
        #endregion

        #region Transfer Original Rx Information

        //Transfer - Original Rx Information
        private Nullable<bool> _transferOriginalRxInformationNeverFilled = null;
        /// <summary>
        /// Never-filled, declared above, is a Nullable&lt;bool&gt;, so it has three states: true,
        /// false, and null for not set.
        /// </summary>
        private bool _istransferOriginalRxInformationNeverFilledEnabled = false;
        /// <summary>
        /// The original written date is a plain DateTime with enabled and mandatory flags.
        /// </summary>
        private DateTime _transferOriginalRxInformationOriginalWrittenDate;
        private bool _istransferOriginalRxInformationOriginalWrittenDateEnabled = false;
        private bool _istransferOriginalRxInformationOriginalWrittenDateMandatory = false;
        /// <summary>
        /// First and last service dates are nullable.
        /// </summary>
        private DateTime? _transferOriginalRxInformationFirstServiceDate = null;
        private bool _istransferOriginalRxInformationFirstServiceDateEnabled = false;
        private DateTime? _transferOriginalRxInformationLastServiceDate = null;
        private bool _istransferOriginalRxInformationLastServiceDateEnabled = false;
        /// <summary>
        /// Original Rx number and remaining refills are strings.
        /// </summary>
        private String _transferOriginalRxInformationOriginalRxNumber = null;
        private bool _istransferOriginalRxInformationOriginalRxNumberEnabled = false;
        private String _transferOriginalRxInformationRemainingRefills = null;
        private bool _istransferOriginalRxInformationRemainingRefillsEnabled = false;
        /// <summary>
        /// Remaining quantity and total issued are nullable decimals.
        /// </summary>
        private decimal? _transferOriginalRxInformationRemainingQty = null;
        private bool _istransferOriginalRxInformationRemainingQtyEnabled = false;
        private Nullable<decimal> _transferOriginalRxInformationQtyTotalIssued = null;
        private bool _istransferOriginalRxInformationQtyTotalIssuedEnabled = false;
        /// <summary>
        /// The transfer type starts explicitly as None.
        /// </summary>
        private TransferType _transferOriginalRxInformationType = TransferType.None;
        private bool _istransferOriginalRxInformationTypeEnabled = false;

        /// <summary>
        /// Unlike most area trios, these three are explicitly set to false, which changes nothing
        /// since bool fields default to false.
        /// </summary>
        private bool _isTransferOriginalRxInformationChanging = false;
        private bool _istransferOriginalRxInformationEnabled = false;
        private bool _istransferOriginalRxInformationVisible = false;
        #endregion

        #region Transfer In

        //Transfer - Transfer In
        private DateTime _transferTransferInCreationDate;
        /// <summary>
        /// The creation date above is a plain DateTime.
        /// </summary>
        private bool _istransferTransferInCreationDateEnabled = false;
        private Guid _transferTransferInCreationUserUniqueId;
        private bool _istransferTransferInCreationUserUniqueIdEnabled = false;
        /// <summary>
        /// The transfer id is a plain Guid.
        /// </summary>
        private Guid _transferTransferInTransferUniqueId;
        private bool _istransferTransferInTransferUniqueIdEnabled = false;
        /// <summary>
        /// The transfer-in record starts with its type already set to In, and the
        /// transfer-out record below starts as Out.
        /// </summary>
        private TransferType _transferTransferInType = TransferType.In;
        /// <summary>
        /// The type's enabled flag.
        /// </summary>
        private bool _istransferTransferInTypeEnabled = false;
        /// <summary>
        /// Transfer date is a plain DateTime.
        /// </summary>
        private DateTime _transferTransferInTransferDate;
        private bool _istransferTransferInTransferDateEnabled = false;
        /// <summary>
        /// The transferred quantity is nullable with a mandatory flag.
        /// </summary>
        private decimal? _transferTransferInTransferredQty = null;
        private bool _istransferTransferInTransferredQtyEnabled = false;
        private bool _istransferTransferInTransferredQtyMandatory = false;
        /// <summary>
        /// The establishment id is nullable.
        /// </summary>
        private Nullable<Guid> _transferTransferInEstablishmentUniqueId = null;
        private bool _istransferTransferInEstablishmentUniqueIdEnabled = false;
        private String _transferTransferInEstablishmentName = null;
        private bool _istransferTransferInEstablishmentNameEnabled = false;
        private String _transferTransferInEstablishmentAddress = null;
        private bool _istransferTransferInEstablishmentAddressEnabled = false;
        private String _transferTransferInEstablishmentCity = null;
        private bool _istransferTransferInEstablishmentCityEnabled = false;
        /// <summary>
        /// No initializer, so the province starts at the EnumCanadaProvince default value.
        /// </summary>
        private EnumCanadaProvince _transferTransferInEstablishmentProvince;
        private bool _istransferTransferInEstablishmentProvinceEnabled = false;
        private String _transferTransferInEstablishmentPostalCode = null;
        private bool _istransferTransferInEstablishmentPostalCodeEnabled = false;
        private String _transferTransferInEstablishmentPhoneNumber = null;
        private bool _istransferTransferInEstablishmentPhoneNumberEnabled = false;
        /// <summary>
        /// Chain and type ids and the time stamp are nullable.
        /// </summary>
        private Nullable<Guid> _transferTransferInEstablishmentChainUniqueId = null;
        private bool _istransferTransferInEstablishmentChainUniqueIdEnabled = false;
        private Nullable<Guid> _transferTransferInEstablishmentTypeUniqueId = null;
        private bool _istransferTransferInEstablishmentTypeUniqueIdEnabled = false;
        private Nullable<DateTime> _transferTransferInEstablishmentTimeStamp = null;
        private bool _istransferTransferInEstablishmentTimeStampEnabled = false;
        private String _transferTransferInEstablishmentFaxNumber = null;
        private bool _istransferTransferInEstablishmentFaxNumberEnabled = false;
        /// <summary>
        /// DIS location id is a string.
        /// </summary>
        private String _transferTransferInEstablishmentDisLocationId = null;
        private bool _istransferTransferInEstablishmentDisLocationIdEnabled = false;
        /// <summary>
        /// The contacted pharmacist id is nullable and the user pharmacist id is not; each also has
        /// a HealthProfessionalDataContract counterpart.
        /// </summary>
        private Nullable<Guid> _transferTransferInContactedPharmacistUniqueId = null;
        private bool _istransferTransferInContactedPharmacistUniqueIdEnabled = false;
        private Guid _transferTransferInUserPharmacistUniqueId;
        private bool _istransferTransferInUserPharmacistUniqueIdEnabled = false;
        private HealthProfessionalDataContract _transferTransferInContactedPharmacist = null;
        private bool _istransferTransferInContactedPharmacistEnabled = false;
        private HealthProfessionalDataContract _transferTransferInUserPharmacist;
        private bool _istransferTransferInUserPharmacistEnabled = false;
        /// <summary>
        /// Manual fax number flag.
        /// </summary>
        private bool _transferTransferInIsManualFaxNumber;
        private bool _istransferTransferInIsManualFaxNumberEnabled = false;
        /// <summary>
        /// The entity link starts null.
        /// </summary>
        private EntityLinkDataContract _transferTransferInEntityLink = null;
        private bool _istransferTransferInEntityLinkEnabled = false;
        /// <summary>
        /// DIS accepted, complete and electronic flags have no initializers.
        /// </summary>
        private bool _transferTransferInDisAccepted;
        private bool _istransferTransferInDisAcceptedEnabled = false;
        private bool _transferTransferInComplete;
        private bool _istransferTransferInCompleteEnabled = false;
        private bool _transferTransferInIsElectronic;
        private bool _istransferTransferInIsElectronicEnabled = false;

        /// <summary>
        /// The transfer-in area trio, set explicitly to false.
        /// </summary>
        private bool _isTransferTransferInChanging = false;
        private bool _istransferTransferInEnabled = false;
        private bool _istransferTransferInVisible = false;

        #endregion

        #region Transfer Out

        //Transfer - Transfer Out
        private Nullable<decimal> _transferTransferOutQtyTotalIssued = null;
        /// <summary>
        /// The transfer-out data mirrors the transfer-in data field for field, adding the total
        /// issued quantity at the top.
        /// </summary>
        private bool _istransferTransferOutQtyTotalIssuedEnabled = false;
        private DateTime _transferTransferOutCreationDate;
        private bool _istransferTransferOutCreationDateEnabled = false;
        private Guid _transferTransferOutCreationUserUniqueId;
        private bool _istransferTransferOutCreationUserUniqueIdEnabled = false;
        private Guid _transferTransferOutTransferUniqueId;
        private bool _istransferTransferOutTransferUniqueIdEnabled = false;
        private TransferType _transferTransferOutType = TransferType.Out;
        private bool _istransferTransferOutTypeEnabled = false;
        private DateTime _transferTransferOutTransferDate;
        private bool _istransferTransferOutTransferDateEnabled = false;
        private decimal? _transferTransferOutTransferredQty = null;
        private bool _istransferTransferOutTransferredQtyEnabled = false;
        private bool _istransferTransferOutTransferredQtyMandatory = false;
        /// <summary>
        /// Establishment details repeat the transfer-in layout.
        /// </summary>
        private Nullable<Guid> _transferTransferOutEstablishmentUniqueId = null;
        private bool _istransferTransferOutEstablishmentUniqueIdEnabled = false;
        private String _transferTransferOutEstablishmentName = null;
        private bool _istransferTransferOutEstablishmentNameEnabled = false;
        private String _transferTransferOutEstablishmentAddress = null;
        private bool _istransferTransferOutEstablishmentAddressEnabled = false;
        private String _transferTransferOutEstablishmentCity = null;
        private bool _istransferTransferOutEstablishmentCityEnabled = false;
        /// <summary>
        /// No initializer, so the province starts at the enum default.
        /// </summary>
        private EnumCanadaProvince _transferTransferOutEstablishmentProvince;
        private bool _istransferTransferOutEstablishmentProvinceEnabled = false;
        private String _transferTransferOutEstablishmentPostalCode = null;
        private bool _istransferTransferOutEstablishmentPostalCodeEnabled = false;
        private String _transferTransferOutEstablishmentPhoneNumber = null;
        private bool _istransferTransferOutEstablishmentPhoneNumberEnabled = false;
        private Nullable<Guid> _transferTransferOutEstablishmentChainUniqueId = null;
        private bool _istransferTransferOutEstablishmentChainUniqueIdEnabled = false;
        private Nullable<Guid> _transferTransferOutEstablishmentTypeUniqueId = null;
        private bool _istransferTransferOutEstablishmentTypeUniqueIdEnabled = false;
        private Nullable<DateTime> _transferTransferOutEstablishmentTimeStamp = null;
        private bool _istransferTransferOutEstablishmentTimeStampEnabled = false;
        private String _transferTransferOutEstablishmentFaxNumber = null;
        private bool _istransferTransferOutEstablishmentFaxNumberEnabled = false;
        private String _transferTransferOutEstablishmentDisLocationId = null;
        private bool _istransferTransferOutEstablishmentDisLocationIdEnabled = false;
        private Nullable<Guid> _transferTransferOutContactedPharmacistUniqueId = null;
        private bool _istransferTransferOutContactedPharmacistUniqueIdEnabled = false;
        private Guid _transferTransferOutUserPharmacistUniqueId;
        private bool _istransferTransferOutUserPharmacistUniqueIdEnabled = false;
        /// <summary>
        /// Contacted and user pharmacist contracts.
        /// </summary>
        private HealthProfessionalDataContract _transferTransferOutContactedPharmacist = null;
        private bool _istransferTransferOutContactedPharmacistEnabled = false;
        private HealthProfessionalDataContract _transferTransferOutUserPharmacist;
        private bool _istransferTransferOutUserPharmacistEnabled = false;
        private bool _transferTransferOutIsManualFaxNumber;
        private bool _istransferTransferOutIsManualFaxNumberEnabled = false;
        private EntityLinkDataContract _transferTransferOutEntityLink = null;
        private bool _istransferTransferOutEntityLinkEnabled = false;
        /// <summary>
        /// DIS accepted, complete and electronic flags.
        /// </summary>
        private bool _transferTransferOutDisAccepted;
        private bool _istransferTransferOutDisAcceptedEnabled = false;
        private bool _transferTransferOutComplete;
        private bool _istransferTransferOutCompleteEnabled = false;
        private bool _transferTransferOutIsElectronic;
        private bool _istransferTransferOutIsElectronicEnabled = false;

        /// <summary>
        /// The transfer-out area trio.
        /// </summary>
        private bool _isTransferTransferOutChanging = false;
        private bool _istransferTransferOutEnabled = false;
        private bool _istransferTransferOutVisible = false;
        #endregion

        /// <summary>
        /// The transfer area's overall trio.
        /// </summary>
        private bool _isTransferChanging = false;
        private bool _istransferEnabled = false;
        private bool _istransferVisible = false;
        #endregion

        #region Data Associated to the Current Dis

        #region Dis Summary

        /// <summary>
        /// Tx and Rx DIS numbers are strings with no initializer.
        /// </summary>
        private String _disDetailDisSummaryTxDisNumber;
        private bool _isdisDetailDisSummaryTxDisNumberEnabled = false;
        private String _disDetailDisSummaryRxDisNumber;
        private bool _isdisDetailDisSummaryRxDisNumberEnabled = false;
        /// <summary>
        /// Treatment type text and indications data contract.
        /// </summary>
        private StringDataContract _disDetailDisSummaryTreatmentTypeText = null;
        private bool _isdisDetailDisSummaryTreatmentTypeTextEnabled = false;
        private PrescriptionIndicationsDataContract _disDetailDisSummaryPrescriptionIndications = null;
        private bool _isdisDetailDisSummaryPrescriptionIndicationsEnabled = false;
        /// <summary>
        /// Pickup date is nullable.
        /// </summary>
        private DateTime? _disDetailDisSummaryPickupDate = null;
        private bool _isdisDetailDisSummaryPickupDateEnabled = false;
        /// <summary>
        /// Authoritative source is a plain enum.
        /// </summary>
        private RxAuthoritativeSource _disDetailDisSummaryRxAuthoritativeSource;
        private bool _isdisDetailDisSummaryRxAuthoritativeSourceEnabled = false;
        /// <summary>
        /// Previous Rx DIS number starts null.
        /// </summary>
        private String _disDetailDisSummaryPreviousRxDisNumber = null;
        private bool _isdisDetailDisSummaryPreviousRxDisNumberEnabled = false;
        /// <summary>
        /// DIS excluded has no initializer.
        /// </summary>
        private bool _disDetailDisSummaryDisExcluded;
        private bool _isdisDetailDisSummaryDisExcludedEnabled = false;
        /// <summary>
        /// A plain Guid release detail.
        /// </summary>
        private Guid _disDetailDisSummaryRxReleaseDetail;
        private bool _isdisDetailDisSummaryRxReleaseDetailEnabled = false;
        /// <summary>
        /// Original import data as a string.
        /// </summary>
        private String _disDetailDisSummaryDisOriginalImportData = null;
        private bool _isdisDetailDisSummaryDisOriginalImportDataEnabled = false;
        /// <summary>
        /// IsDis and IsDevice flags.
        /// </summary>
        private bool _disDetailDisSummaryIsDis;
        private bool _isdisDetailDisSummaryIsDisEnabled = false;
        private bool _disDetailDisSummaryIsDevice;
        private bool _isdisDetailDisSummaryIsDeviceEnabled = false;
        /// <summary>
        /// DIS note starts null.
        /// </summary>
        private NoteDataContract _disDetailDisSummaryDisNote = null;
        private bool _isdisDetailDisSummaryDisNoteEnabled = false;
        /// <summary>
        /// Derived-from flag.
        /// </summary>
        private bool _disDetailDisSummaryDisDerivedFrom;
        private bool _isdisDetailDisSummaryDisDerivedFromEnabled = false;
        /// <summary>
        /// Registry source string.
        /// </summary>
        private String _disDetailDisSummaryDisRegistrySource = null;
        private bool _isdisDetailDisSummaryDisRegistrySourceEnabled = false;
        /// <summary>
        /// The prescriber location province has no enabled flag, unlike the country, postal code
        /// and phone number that follow.
        /// </summary>
        private String _disDetailDisSummaryDisPrescriberLocationProvince = null;
        private String _disDetailDisSummaryDisPrescriberLocationCountry = null;
        private bool _isdisDetailDisSummaryDisPrescriberLocationCountryEnabled = false;
        private String _disDetailDisSummaryDisPrescriberLocationPostalCode = null;
        private bool _isdisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled = false;
        private String _disDetailDisSummaryDisPrescriberLocationPhoneNumber = null;
        private bool _isdisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled = false;
        /// <summary>
        /// Exception drug code and its description.
        /// </summary>
        private String _disDetailDisSummaryDisExceptionDrugCode = null;
        private bool _isdisDetailDisSummaryDisExceptionDrugCodeEnabled = false;
        private StringDataContract _disDetailDisSummaryDisExceptionDrugCodeDescription = null;
        private bool _isdisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled = false;
        /// <summary>
        /// Container type id, description, quantity and unit.
        /// </summary>
        private Nullable<Guid> _disDetailDisSummaryDisContainerTypeUniqueId = null;
        private bool _isdisDetailDisSummaryDisContainerTypeUniqueIdEnabled = false;
        private StringDataContract _disDetailDisSummaryDisContainerTypeDescription = null;
        private bool _isdisDetailDisSummaryDisContainerTypeDescriptionEnabled = false;
        private Nullable<decimal> _disDetailDisSummaryDisContainerQty = null;
        private bool _isdisDetailDisSummaryDisContainerQtyEnabled = false;
        /// <summary>
        /// Container quantity unit is a plain enum.
        /// </summary>
        private ObservationUnit _disDetailDisSummaryDisContainerQtyUnit;
        private bool _isdisDetailDisSummaryDisContainerQtyUnitEnabled = false;
        /// <summary>
        /// Medication description string.
        /// </summary>
        private String _disDetailDisSummaryMedicationDescription = null;
        private bool _isdisDetailDisSummaryMedicationDescriptionEnabled = false;
        /// <summary>
        /// A List&lt;DosageInstruction&gt; can be added to in place, unlike the arrays used
        /// elsewhere in this class.
        /// </summary>
        private List<DosageInstruction> _disDetailDisSummaryDisDosageInstructions = null;
        private bool _isdisDetailDisSummaryDisDosageInstructionsEnabled = false;
        /// <summary>
        /// Designated establishment id and its contract.
        /// </summary>
        private Nullable<Guid> _disDetailDisSummaryDesignatedEstablishmentUniqueId = null;
        private bool _isdisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled = false;
        private DisServiceLocationDataContract _disDetailDisSummaryDisDesignatedEstablishment = null;
        private bool _isdisDetailDisSummaryDisDesignatedEstablishmentEnabled = false;
        /// <summary>
        /// A bool? with three states, so null means not set.
        /// </summary>
        private bool? _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable = null;
        private bool _isdisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled = false;
        /// <summary>
        /// First fill sequence is a nullable int.
        /// </summary>
        private Nullable<int> _disDetailDisSummaryDisFirstFillSequence = null;
        private bool _isdisDetailDisSummaryDisFirstFillSequenceEnabled = false;

        /// <summary>
        /// The DIS summary area trio.
        /// </summary>
        private bool _isDisDetailDisSummaryChanging;
        private bool _isdisDetailDisSummaryEnabled;
        private bool _isdisDetailDisSummaryVisible;
        #endregion

        #region Dis Information

        /// <summary>
        /// DIS prescription-specific contract starts null.
        /// </summary>
        private DisPrescriptionSpecificDataContract _disDetailDisInformationsDisPrescriptionSpecific = null;
        private bool _isdisDetailDisInformationsDisPrescriptionSpecificEnabled = false;

        /// <summary>
        /// The DIS information area trio.
        /// </summary>
        private bool _isDisDetailDisInformationsChanging;
        private bool _isdisDetailDisInformationsEnabled;
        private bool _isdisDetailDisInformationsVisible;
        #endregion Dis Observations

        #region Dis Observations

        /// <summary>
        /// Observations as an array.
        /// </summary>
        private DisObservationDataContract[] _disDetailObservationsObservations = null;
        private bool _isdisDetailObservationsObservationsEnabled = false;

        /// <summary>
        /// The DIS observations area trio.
        /// </summary>
        private bool _isDisDetailObservationsChanging;
        private bool _isdisDetailObservationsEnabled;
        private bool _isdisDetailObservationsVisible;
        #endregion Dis Observations

        /// <summary>
        /// The DIS detail area's overall trio.
        /// </summary>
        private bool _isDisDetailChanging;
        private bool _isdisDetailEnabled;
        private bool _isdisDetailVisible;
        #endregion

        #region Data Associated to the External Modules

        #region ExternalModule NmsContent

        /// <summary>
        /// NMS transmission request flag and its enabled flag.
        /// </summary>
        private bool _externalModuleExternalModuleNmsIsRequestNmsTransmission;
        private bool _isexternalModuleExternalModuleNmsIsRequestNmsTransmissionEnabled = false;
        /// <summary>
        /// The NMS area trio.
        /// </summary>
        private bool _isExternalModuleExternalModuleNmsChanging;
        private bool _isexternalModuleExternalModuleNmsEnabled;
        private bool _isexternalModuleExternalModuleNmsVisible;

        #endregion

        /// <summary>
        /// The external module area trio.
        /// </summary>
        private bool _isExternalModuleChanging;
        private bool _isexternalModuleEnabled;
        private bool _isexternalModuleVisible;
        #endregion

        #region Data Associated to the External Communication Module

        /// <summary>
        /// An int count of ERar prescriptions, separate from the collection
        /// _externalCommunicationModuleERarErarPrescriptions, so it does not follow that
        /// collection's size by itself.
        /// </summary>
        private int _externalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCount;
        private bool _isexternalCommunicationModuleExternalCommunicationErarTorsaTroERarPrescriptionCountEnabled = false;

        /// <summary>
        /// The ERar area trio.
        /// </summary>
        private bool _isExternalCommunicationModuleExternalCommunicationErarChanging;
        private bool _isexternalCommunicationModuleExternalCommunicationErarEnabled;
        private bool _isexternalCommunicationModuleExternalCommunicationErarVisible;

        /// <summary>
        /// The external communication module area trio.
        /// </summary>
        private bool _isExternalCommunicationModuleChanging;
        private bool _isexternalCommunicationModuleEnabled;
        private bool _isexternalCommunicationModuleVisible;
        #endregion

        #region Data Associated to the Refresh Options

        /// <summary>
        /// Refresh product and refresh sig are Nullable&lt;bool&gt;, so each is three-state and
        /// null until set.
        /// </summary>
        private Nullable<bool> _refreshOptionsRefreshOptionsRefreshProduct;
        private bool _isrefreshOptionsRefreshOptionsRefreshProductEnabled = false;
        private Nullable<bool> _refreshOptionsRefreshOptionsRefreshSig;
        private bool _isrefreshOptionsRefreshOptionsRefreshSigEnabled = false;

        /// <summary>
        /// The refresh options inner trio.
        /// </summary>
        private bool _isRefreshOptionsRefreshOptionsChanging;
        private bool _isrefreshOptionsRefreshOptionsEnabled;
        private bool _isrefreshOptionsRefreshOptionsVisible;

        /// <summary>
        /// The refresh options outer trio.
        /// </summary>
        private bool _isRefreshOptionsChanging;
        private bool _isrefreshOptionsEnabled;
        private bool _isrefreshOptionsVisible;
        #endregion

        #region Data Context Information

        /// <summary>
        /// The data-context unique id is a plain Guid with enabled and visible flags.
        /// </summary>
        private Guid _uniqueId;
        private bool _isuniqueIdEnabled = false;
        private bool _isuniqueIdVisible = false;

        /// <summary>
        /// The prescription data-context trio.
        /// </summary>
        private bool _isPrescriptionDataContextChanging;
        private bool _isprescriptionDataContextEnabled;
        private bool _isprescriptionDataContextVisible;

        #endregion

        #region Transmission vm

        /// <summary>
        /// Plain references distinct from _transferInEstablishmentSearchViewModelLazy and
        /// _transferInPharmacistSearchViewModelLazy; the public TransferIn search properties read
        /// the Lazy fields, not these.
        /// </summary>
        private IEstablishmentSearchViewModel _transferInEstablishmentSearchViewModel;
        private IPharmacistSearchViewModel _transferInPharmacistSearchViewModel;

        #endregion

        #region Transfer In Fields

        /// <summary>
        /// A nullable decimal, separate from _initialQuantityRemaining at the end of the class.
        /// </summary>
        private decimal? _tranferInInitialQuantityRemaining;

        #endregion

        private Guid _externalCommunicationTabLastPrescriptionIdentifierLoaded = Guid.Empty;

        #region prescription QC
        /// <summary>
        /// Product selection and substitution reason lists as arrays.
        /// </summary>
        private ListItemDataContract[] _disProductSelection;
        private ListItemDataContract[] _disProductSubtitutionReason;

        /// <summary>
        /// DISQuery pagination information
        /// </summary>
        private Infrastructure.DataContract.DIS.DisQueryPaginationInformation _disQueryContinuation;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _loadMore = false;

        /// <summary>
        /// RxDisDispense's instructions
        /// </summary>
        private readonly ObservableConcurrentCollection<DisDispenseInstructionItemViewModel> _dispenseInstructions = new ObservableConcurrentCollection<DisDispenseInstructionItemViewModel>();

        /// <summary>
        /// Not readonly and with no initializer, so these Lazy wrappers are null until assigned and
        /// can be replaced later; reading .Value before assignment throws a NullReferenceException.
        /// </summary>
        private Lazy<IDisDosageInstructionViewModel> _dosageInstructionViewModel;
        private Lazy<IDisDosageInstructionViewModel> _originalRxDosageInstructionViewModel;
        #endregion

        #region Private, Internal Fields

        #region Church


        #region Chrach Prescription List

        /// <summary>true if user wants to display prescription query results without prescription list</summary>
        protected DisplayModeList DisplayMode = DisplayModeList.List;

        /// <summary>Prescription list total count</summary>
        private long _prescriptionListCount = 0;
        #endregion Prescription List Fields

        #region Commands

        /// <summary>
        /// Command fields are readonly, so each must be assigned in a constructor; a field left
        /// unassigned stays null.
        /// </summary>
        private readonly DelegateCommand _sendMessageCommand;
        /// <summary>
        /// Prism's DelegateCommand&lt;T&gt; does not accept a non-nullable value type for T, so
        /// these commands take Nullable&lt;short&gt;, and a missing parameter arrives as null.
        /// </summary>
        private readonly DelegateCommand<Nullable<short>> _createPrescriptionCommand;
        private readonly DelegateCommand<Nullable<short>> _createOtcPrescriptionCommand;
        private readonly DelegateCommand<Nullable<short>> _createDeferredPrescriptionCommand;
        private readonly DelegateCommand _cancelSavePrescriptionCommand;
        private readonly DelegateCommand _savePrescriptionCommand;
        private readonly DelegateCommand _deletePrescriptionServiceCommand;
        private readonly DelegateCommand _deleteOriginalPrescriptionCommand;
        private readonly DelegateCommand _sendDispenseToAccountCommand;
        private readonly DelegateCommand _movePrescriptionCommand;
        /// <summary>
        /// NoReentrancyDelegateCommand and AsyncCommand are command types other than Prism's
        /// DelegateCommand.
        /// </summary>
        private readonly NoReentrancyDelegateCommand _refillPrescriptionCommand;
        private readonly DelegateCommand<Nullable<bool>> _duplicatePrescriptionCommand;
        private readonly DelegateCommand _importFromLinkedPharmaciesCommand;
        private readonly DelegateCommand _adaptRenewPrescriptionCommand;
        private readonly DelegateCommand _deleteTransferInCommand;
        private readonly DelegateCommand _deleteTransferOutCommand;
        private readonly AsyncCommand _updatePrescriptionCommand;
        /// <summary>
        /// Internal and PascalCase, unlike the private commands around it, so other classes in the
        /// same assembly can reach it; readonly still fixes the reference at construction.
        /// </summary>
        internal readonly DelegateCommand AttachScannedImagesPrescriptionCommand;
        private readonly DelegateCommand _attachNotesCommand;
        private readonly DelegateCommand _createAppointmentCommand;
        private readonly DelegateCommand _createVirtualVisitCommand;
        private readonly DelegateCommand _prescribePrescriptionCommand;
        private readonly DelegateCommand _batchImportPrescriptionCommand;
        private readonly DelegateCommand _transferOutCommand;
        private readonly DelegateCommand _transferInNewRxCommand;
        private readonly DelegateCommand _transferInAddToRxCommand;
        /// <summary>
        /// Print label and print receipt take a CommandSourceParameter, a reference type, so a null
        /// parameter arrives as null.
        /// </summary>
        private readonly DelegateCommand<CommandSourceParameter> _printLabelCommand;
        private readonly DelegateCommand _batchClaimCommand;
        private readonly DelegateCommand _claimWithOldRamqNumberCommand;
        private readonly DelegateCommand _claimNihbCommand;
        private readonly DelegateCommand<CommandSourceParameter> _printReceiptCommand;
        private readonly DelegateCommand _printRefillAuthorizationCommand;
        private readonly DelegateCommand _printAuthorizationCodeRequestCommand;
        private readonly DelegateCommand _printAuthorizationCodeRequestForSpecificProductCommand;
        private readonly DelegateCommand _printPrescriptionListCommand;
        private readonly DelegateCommand _printCompliancePackCommand;
        private readonly DelegateCommand _printCompliancePackPreparationCommand;
        /// <summary>Set when this screen's ribbon opened the compliance-pack (or preparation) popup, whose answer it alone prints.</summary>
        private bool _isCompliancePackAsked;
        /// <summary>
        /// The preparation flag is a separate field.
        /// </summary>
        private bool _isCompliancePackPreparationAsked;
        private readonly DelegateCommand _printMedicationCardCommand;
        private readonly DelegateCommand _printPatientLabelCommand;
        private readonly DelegateCommand _printFilingCardNarcoticCommand;
        private readonly DelegateCommand _printFilingCardTransferCommand;
        private readonly DelegateCommand<Nullable<short>> _printFilingCardCommand;
        private readonly DelegateCommand _printFilingCardPharmaceuticalAssessmentOTCCommand;
        private readonly DelegateCommand _printTransferOutCommand;
        private readonly DelegateCommand _printScheduleListCommand;
        private readonly DelegateCommand _printCompoundBreakdownCommand;
        private readonly DelegateCommand _printCompoundPreparationSheetCommand;
        /// <summary>
        /// Nullable&lt;bool&gt; parameter, so the command accepts true, false or null.
        /// </summary>
        private readonly DelegateCommand<Nullable<bool>> _therapeuticAdvisorPartialAnalysisCommand;
        private readonly DelegateCommand _showProductMonographCommand;
        private readonly DelegateCommand _showCounsellingSheetCommand;
        private readonly DelegateCommand _printCounsellingSheetCommand;
        private readonly DelegateCommand _modifyPrescriptionWithActiveWorkflowCommand;
        private readonly DelegateCommand _showProfileSimulatorCommand;
        private readonly DelegateCommand _refusalCommand;
        private readonly DelegateCommand _refillWithModificationCommand;
        private readonly DelegateCommand _submitDispensesToDisCommand;
        private readonly DelegateCommand _batchManagementStatusCommand;
        private readonly DelegateCommand _rxManageProviderCommand;
        private readonly DelegateCommand _unselectAllCommand;
        private readonly DelegateCommand _selectInBatchRxsCommand;
        private readonly DelegateCommand _sendRxToDispenserCommand;
        private readonly DelegateCommand _resendToPillCounterCommand;
        private readonly DelegateCommand _printMedicationAdministrationRecordCommand;
        private readonly DelegateCommand _printPillboxJustificationCommand;
        private readonly DelegateCommand _printChronicServiceJustificationCommand;
        private readonly DelegateCommand _pharmacologicalProfileTransmissionCommand;
        private readonly DelegateCommand _emergencyTransportCommand;
        private readonly DelegateCommand _pharmaceuticalAssessmentOTCCommand;
        private readonly DelegateCommand _packagingFeeCommand;
        private readonly DelegateCommand _vaccineAdministrationCommand;
        /// <summary>
        /// Patient portal refill request takes a Nullable&lt;short&gt;.
        /// </summary>
        private readonly DelegateCommand<Nullable<short>> _patientPortalRefillRequestCommand;
        private readonly DelegateCommand _rxPatientPortalPrintRefillAuthorizationCommand;
        private readonly DelegateCommand _patientPortalSendReadyToPickupCommand;
        private readonly DelegateCommand _applyAuthorizationCommand;
        private readonly DelegateCommand _reactivateStoppedRxCommand;
        private readonly DelegateCommand _stopRxCommand;
        /// <summary>
        /// Start-stop Rx takes a CloseDiscontinuationEvent parameter.
        /// </summary>
        private readonly DelegateCommand<CloseDiscontinuationEvent> _startStopRxCommand;
        private readonly DelegateCommand _rxSignedOffCommand;
        private readonly DelegateCommand _printDeliveryFormCommand;
        /// <summary>
        /// Print receipt advanced option takes a Nullable&lt;bool&gt;.
        /// </summary>
        private readonly DelegateCommand<Nullable<bool>> _printReceiptAdvancedOptionCommand;
        private readonly DelegateCommand _administrationTrainingCommand;
        private readonly DelegateCommand _administrationDrugTeachingCommand;
        private readonly DelegateCommand _deprescribingCommand;
        private readonly DelegateCommand _palliativeCareClientSupportCommand;
        private readonly DelegateCommand _clientSupportAfterHospitalizationCommand;
        private readonly DelegateCommand _emergencyDrugAdministrationCommand;
        private readonly DelegateCommand _onCallServiceCommand;
        private readonly DelegateCommand _printPatientAdvicesCommand;
        private readonly DelegateCommand _labTestRxCreateCommand;
        private readonly DelegateCommand _createTaskItemCommand;
        private readonly DelegateCommand _incidentCreateCommand;
        private readonly DelegateCommand _printVaccinationFormCommand;
        private readonly DelegateCommand _waiverFeeForLateRegistrationCommand;
        private readonly DelegateCommand _printProfessionalCommunicationCommand;
        private readonly DelegateCommand _patientSupportProgramCommand;
        private readonly DelegateCommand _workOrderCreateCommand;
        /// <summary>
        /// The last of the readonly command fields.
        /// </summary>
        private readonly DelegateCommand _printPatientFileNotesCommand;

        #endregion Commands

        #region Prescription Path Selection

        /// <summary>Provides services of PrescriptionSummaryTreeView control</summary>
        private readonly Lazy<IPrescriptionServiceTreeViewController> _prescriptionSummaryControllerFactory;

        /// <summary>Provides services of LastServiceTreeItem control</summary>
        private readonly Lazy<ILastServiceTreeItemController> _lastServiceTreeItemControllerFactory;

        /// <summary>
        /// Provides services for the prescription detail UserControl PrescriptionDetailCompositeViewModel
        /// </summary>
        private readonly Lazy<IPrescriptionDetailCompositeViewModelController> _prescriptionControllerFactory;

        /// <summary>
        /// Provides services of Administration prescription detail UserControls
        /// </summary>
        private readonly Lazy<IPrescriptionDetailController> _prescriptionDetailControllerLazy;

        /// <summary>
        /// Provides services of Quantities prescription detail UserControls
        /// </summary>
        private readonly Lazy<IPrescriptionQuantitiesController> _prescriptionQuantitiesControllerLazy;

        /// <summary>
        /// Provides services of Dosage prescription detail UserControls
        /// </summary>
        private readonly Lazy<IPrescriptionSigController> _prescriptionSigControllerLazy;

        /// <summary>
        /// Provides services of Compound prescription detail UserControls
        /// </summary>
        private readonly Lazy<IPrescriptionCompoundController> _prescriptionCompoundControllerLazy;

        /// <summary>Provides services of Dis Information prescription QC UserControls</summary>
        private readonly Lazy<IPrescriptionPharmaNetComplInfoController> _disInformationsControllerLazy;

        /// <summary>
        /// Provides services of Pricing prescription detail UserControls
        /// </summary>
        private readonly Lazy<IPrescriptionPricingController> _prescriptionPricingControllerLazy;

        /// <summary>Provides services of ThirdPartySettings prescription detail tab</summary>
        private readonly Lazy<IPrescriptionThirdPartySettingsController> _thirdPartySettingsControllerLazy;

        /// <summary>Provides services of ScannedImages prescription detail tab</summary>
        private readonly Lazy<IPrescriptionScannedImagesController> _prescriptionScannedImagesControllerLazy;

        /// <summary>Provides services of Prescriber prescription detail UserControls</summary>
        private readonly Lazy<IPrescriptionPrescriberController> _prescriptionPrescriberControllerLazy;

        /// <summary>Provides services of OriginalRx prescription detail UserControls</summary>
        private readonly Lazy<IPrescriptionOriginalRxController> _prescriptionOriginalRxControllerLazy;

        /// <summary>Provides services of Medication Administration Record</summary>
        private readonly Lazy<IMedicationAdministrationRecordController> _prescriptionMedicationAdministrationRecordControllerLazy;

        /// <summary>Provides services of TorsaTros</summary>
        private readonly Lazy<ITorsaTroController> _torsaTroControllerLazy;

        /// <summary>Provides services of ChangeStatus prescription detail tab</summary>
        private readonly Lazy<IPrescriptionStatusChangeController> _changeStatusControllerLazy;

        /// <summary>
        /// Lazy controller for the prescription buttons, built on the first read of Value.
        /// </summary>
        private readonly Lazy<IPrescriptionButtonsController> _prescriptionButtonsControllerLazy;

        /// <summary>Provides services of Dis prescription QC</summary>
        private readonly Lazy<IDisController> _disControllerLazy;

        #endregion

        #region Logger
        /// <summary>
        /// Lazy logger controller.
        /// </summary>
        private readonly Lazy<IApplicationLoggerController> _applicationLoggerControllerFactory;
        #endregion

        #region Prescription  Services and Providers

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IProductSearchViewModel> _detailProductProductSearchViewModelLazy;




        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriberSearchViewModel> _detailPrescriberPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and short cut instances loading</summary>
        private readonly Lazy<IPriceCodeSearchViewModel> _detailPricingPriceCodeSearchViewModelLazy;
        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and short cut instances loading</summary>
        private readonly Lazy<IPriceCodeSearchViewModel> _detailPrescribePriceCodeSearchViewModelLazy;


        /// <summary>Lazy that gives the prescription pra modal</summary>
        private readonly Lazy<IPrescriptionPRAModalViewModel> _detailProductPrescriptionPraModalViewModelLazy;

        /// <summary>Lazy that gives prescription status change view</summary>
        private readonly Lazy<IPrescriptionStatusChangeViewModel> _detailIdentificationPrescriptionStatusChangeViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IEstablishmentSearchViewModel> _detailPrescriberEstablishmentSearchViewModelLazy;



        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IAdministrationRouteSearchViewModel> _detailDosageAdministrationRouteSearchViewModelLazy;



        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IIndicationCodeSearchViewModel> _disDetailDisSummaryIndicationCodeSearchViewModelLazy;

        /// <summary>Lazy that gives prescription detail dis indication user controls</summary>
        private readonly Lazy<IPrescriptionIndicationViewModel> _disDetailDisDetailsPrescriptionIndicationLazy;

        /// <summary>
        /// Lazy dispensing option grid.
        /// </summary>
        private readonly Lazy<IDispensingOptionPrescriptionGridViewModel> _otherDispensingOptionGridLazy;

        /// <summary>
        /// Lazy scanned images browser.
        /// </summary>
        private readonly Lazy<IPrescriptionScannedImagesBrowserViewModel> _otherScannedImagesBrowserViewModelLazy;

        /// <summary>
        /// Lazy NMS external module view model.
        /// </summary>
        private readonly Lazy<INmsExternalModuleViewModel> _externalModuleNmsViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServPharmacoProfilePrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServEmergencyTransportPrescriberSearchViewModelLazy;



        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServDrugTeachingPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServPalliativeCareClientSupportPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServEmergencyDrugAdministrationPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServOnCallServicePrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServPharmacoProfileEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServEmergencyTransportEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServDrugTeachingEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServPalliativeCareClientSupportEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServOnCallServiceEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServPackagingFeePrescriberSearchViewModelLazy;

        /// <summary>
        /// Lazy establishment search for the packaging fee.
        /// </summary>
        private readonly Lazy<IEstablishmentSearchViewModel> _detailAdminServPackagingFeeEstablishmentSearchViewModelLazy;

        /// <summary>
        /// Lazy prescriber search for the vaccine service.
        /// </summary>
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServVaccinePrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IEstablishmentSearchViewModel> _transferTransferInformationEstablishmentSearchViewModelLazy;
        /// <summary>
        /// A second establishment search for transfer-in, separate from
        /// _transferTransferInformationEstablishmentSearchViewModelLazy above; each Lazy builds its
        /// own instance.
        /// </summary>
        private readonly Lazy<IEstablishmentSearchViewModel> _transferInEstablishmentSearchViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPharmacistSearchViewModel> _transferTransferInformationPharmacistSearchViewModelLazy;

        /// <summary>
        /// A second pharmacist search for transfer-in, separate from the one above.
        /// </summary>
        private readonly Lazy<IPharmacistSearchViewModel> _transferInPharmacistSearchViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriberSearchViewModel> _detailOrignalRxPrescriberSearchViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IProductSearchViewModel> _detailOriginalRxProductSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionThirdPartySettingsGridViewModel> _otherSpecialConsiderationsGridViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionCompoundGridViewModel> _detailProductCompoundViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriberCreateViewModel> _prescriberCreateViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IErarDetailViewModel> _erarDetailViewModelLazy;
        /// <summary>
        /// Lazy torsatro error view model.
        /// </summary>
        private readonly Lazy<ITorsaTroErrorViewModel> _torsaTroErrorViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionDispensesEditorViewModel> _prescriptionDispensesEditorViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriptionStatusChangeViewModel> _disPrescriptionStatusChangeViewModelLazy;
        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IDisServiceLocationViewModel> _disPrescriberLocationViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IDisServiceLocationViewModel> _disOwningPharmacyLocationViewModelLazy;



        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<ILocationDetailsViewModel> _disPrescriberLocationDetailsViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<ILocationDetailsViewModel> _disOwningPharmacyLocationDetailsViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionStakeHolderEditorViewModel> _prescriptionStakeHolderEditorViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IEventsHistoryViewModel> _rxEventsHistory;




        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<ICancelReasonViewModel> _prescriptionCancelReasonViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionBalanceOwingViewModel> _detailQuantitiesBalanceOwingViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<ICentralDataManagerViewModel> _centralDataManagerViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPatientDetailCareProviderEditorViewModel> _careProviderEditorViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPreparationAdjustmentViewModel> _preparationAdjustmentViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionLinksViewModel> _prescriptionLinksViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        private readonly Lazy<IPrescriptionNoteViewModel> _prescriptionNoteViewModelLazy;
        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServTrainingPrescriberSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServDeprescribingPrescriberSearchViewModelLazy;
        /// <summary>
        /// Authorization reason codes and exception drug code use the same interface type but are
        /// two Lazy fields, so each creates its own instance.
        /// </summary>
        private readonly Lazy<IPrescriptionDisAuthorizationCodesViewModel> _disDetailInformationDisAuthorizationReasonCodesLazy;
        private readonly Lazy<IPrescriptionDisAuthorizationCodesViewModel> _disDetailInformationDisExceptionDrugCodeLazy;



        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IProductSearchViewModel> _detailAdminServEmergencyDrugAdministrationProductSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IClinicalServiceTypeSearchViewModel> _detailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModelLazy;

        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IProductSearchViewModel> _detailAdminServClinicalServiceClaimOnlyProductSearchViewModelLazy;


        /// <summary>This dependency is provided by a lazy instance to reduce the time Rx loading and shortcut instances loading</summary>
        /// 
        private readonly Lazy<IPrescriberSearchViewModel> _detailAdminServPatientSupportProgramPrescriberSearchViewModelLazy;


        #region Search view models (bound by the detail views)

        /// <summary>Gets the search view model of _detailProductProductSearchViewModelLazy, created on first use; a chosen product becomes the Rx's product.</summary>
        public IProductSearchViewModel DetailProductProductSearchViewModel
        {
            // On the first read the getter creates the view model and subscribes to its
            // chosen-result event; every later read returns the same instance.
            get
            {
                // IsValueCreated is tested before .Value is read, because reading .Value creates
                // the instance and would make IsValueCreated true.
                if (!_detailProductProductSearchViewModelLazy.IsValueCreated)
                {
                    // Subscribing only in this branch keeps += from adding the same handler again
                    // on every read, which would run OnDetailProductProductSearchSelectionEvent
                    // several times per chosen result.
                    _detailProductProductSearchViewModelLazy.Value.SearchResultChosenEvent += OnDetailProductProductSearchSelectionEvent;
                }

                // After the first read this returns the cached instance without creating another.
                return _detailProductProductSearchViewModelLazy.Value;
            }
        }

        /// <summary>Gets the search view model of _detailPricingPriceCodeSearchViewModelLazy, created on first use.</summary>
        public IPriceCodeSearchViewModel DetailPricingPriceCodeSearchViewModel { get { return _detailPricingPriceCodeSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailPrescriberEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailPrescriberEstablishmentSearchViewModel { get { return _detailPrescriberEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPharmacoProfilePrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServPharmacoProfilePrescriberSearchViewModel { get { return _detailAdminServPharmacoProfilePrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServEmergencyTransportPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServEmergencyTransportPrescriberSearchViewModel { get { return _detailAdminServEmergencyTransportPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServDrugTeachingPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServDrugTeachingPrescriberSearchViewModel { get { return _detailAdminServDrugTeachingPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPalliativeCareClientSupportPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServPalliativeCareClientSupportPrescriberSearchViewModel { get { return _detailAdminServPalliativeCareClientSupportPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModel { get { return _detailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServEmergencyDrugAdministrationPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServEmergencyDrugAdministrationPrescriberSearchViewModel { get { return _detailAdminServEmergencyDrugAdministrationPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServOnCallServicePrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServOnCallServicePrescriberSearchViewModel { get { return _detailAdminServOnCallServicePrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModel { get { return _detailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModel { get { return _detailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPharmacoProfileEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServPharmacoProfileEstablishmentSearchViewModel { get { return _detailAdminServPharmacoProfileEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServEmergencyTransportEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServEmergencyTransportEstablishmentSearchViewModel { get { return _detailAdminServEmergencyTransportEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServDrugTeachingEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServDrugTeachingEstablishmentSearchViewModel { get { return _detailAdminServDrugTeachingEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPalliativeCareClientSupportEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServPalliativeCareClientSupportEstablishmentSearchViewModel { get { return _detailAdminServPalliativeCareClientSupportEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModel { get { return _detailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServOnCallServiceEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServOnCallServiceEstablishmentSearchViewModel { get { return _detailAdminServOnCallServiceEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModel { get { return _detailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel DetailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModel { get { return _detailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServVaccinePrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServVaccinePrescriberSearchViewModel { get { return _detailAdminServVaccinePrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _transferTransferInformationEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel TransferTransferInformationEstablishmentSearchViewModel { get { return _transferTransferInformationEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _transferInEstablishmentSearchViewModelLazy, created on first use.</summary>
        public IEstablishmentSearchViewModel TransferInEstablishmentSearchViewModel { get { return _transferInEstablishmentSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _transferTransferInformationPharmacistSearchViewModelLazy, created on first use.</summary>
        public IPharmacistSearchViewModel TransferTransferInformationPharmacistSearchViewModel { get { return _transferTransferInformationPharmacistSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _transferInPharmacistSearchViewModelLazy, created on first use.</summary>
        public IPharmacistSearchViewModel TransferInPharmacistSearchViewModel { get { return _transferInPharmacistSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServDeprescribingPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServDeprescribingPrescriberSearchViewModel { get { return _detailAdminServDeprescribingPrescriberSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServEmergencyDrugAdministrationProductSearchViewModelLazy, created on first use.</summary>
        public IProductSearchViewModel DetailAdminServEmergencyDrugAdministrationProductSearchViewModel { get { return _detailAdminServEmergencyDrugAdministrationProductSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModelLazy, created on first use.</summary>
        public IClinicalServiceTypeSearchViewModel DetailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModel { get { return _detailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServClinicalServiceClaimOnlyProductSearchViewModelLazy, created on first use.</summary>
        public IProductSearchViewModel DetailAdminServClinicalServiceClaimOnlyProductSearchViewModel { get { return _detailAdminServClinicalServiceClaimOnlyProductSearchViewModelLazy.Value; } }

        /// <summary>Gets the search view model of _detailAdminServPatientSupportProgramPrescriberSearchViewModelLazy, created on first use.</summary>
        public IPrescriberSearchViewModel DetailAdminServPatientSupportProgramPrescriberSearchViewModel { get { return _detailAdminServPatientSupportProgramPrescriberSearchViewModelLazy.Value; } }

        #endregion Search view models (bound by the detail views)

        #endregion Prescription  Services and Providers

        #region Prescription WorkFlow Services and Providers

        #region ConsultPrescriptionWorkflow Proxy

        /// <summary>Loads a prescription by prescriptionIdentifier</summary>
        private readonly IConsultPrescriptionWorkflowProxy _consultPrescriptionWorkflowProxy;
        #endregion ConsultPrescriptionWorkflow Proxy

        #region CreatePrescriptionWorkflow Proxy

        /// <summary>
        /// Create workflow proxy, readonly.
        /// </summary>
        private readonly ICreatePrescriptionWorkflowProxy _createPrescriptionWorkflowProxy;
        #endregion CreatePrescriptionWorkflow Proxy

        #region UpdatePrescriptionServiceWorkflow Proxy

        /// <summary>Modify a prescription service</summary>
        private readonly IUpdatePrescriptionServiceWorkflowProxy _updatePrescriptionServiceWorkflowProxy;

        #endregion UpdatePrescriptionServiceWorkflow Proxy

        #region DeletePrescriptionServiceWorkflow Proxy

        /// <summary>Delete a PrescriptionService from database</summary>
        private readonly IDeletePrescriptionServiceWorkflowProxy _deletePrescriptionServiceWorkflowProxy;

        #endregion DeletePrescriptionServiceWorkflow Proxy

        #region DeletePrescriptionWorkflow Proxy

        /// <summary>Delete a Prescription from database</summary>
        private readonly IDeletePrescriptionWorkflowProxy _deletePrescriptionWorkflowProxy;

        #endregion DeletePrescriptionWorkflow Proxy

        #region MovePrescriptionWorkflow Proxy

        /// <summary>Move an active prescription in a patient to another</summary>
        private readonly IMovePrescriptionWorkflowProxy _movePrescriptionWorkflowProxy;

        #endregion MovePrescriptionWorkflow Proxy

        #region AbortPrescriptionWorkflow Proxy

        /// <summary>
        /// Abort workflow proxy.
        /// </summary>
        private readonly IAbortPrescriptionWorkflowProxy _abortPrescriptionWorkflowProxy;

        #endregion AbortPrescriptionWorkflow Proxy

        #region ResendPrescriptionWorkflow Proxy

        /// <summary>
        /// Resend workflow proxy.
        /// </summary>
        private readonly IResendPrescriptionWorkflowProxy _resendPrescriptionWorkflowProxy;

        #endregion ResendPrescriptionWorkflow Proxy

        #region UpdateMultiplePrescriptionServiceWorkflow Proxy

        /// <summary>
        /// Multiple-service update proxy.
        /// </summary>
        private readonly IUpdateMultiplePrescriptionServiceWorkflowProxy _updateMultiplePrescriptionServiceWorkflowProxy;

        #endregion UpdateMultiplePrescriptionServiceWorkflow Proxy

        #region Note Workflow

        /// <summary>
        /// Create-note workflow proxy.
        /// </summary>
        private readonly ICreateNoteWorkflowProxy _createNoteWorkflowProxy;
        #endregion Note Workflow 

        #region Delete Transfer In Workflow Proxy

        /// <summary>
        /// Delete-transfer workflow proxy.
        /// </summary>
        private readonly IDeleteTransferPrescriptionWorkflowProxy _deleteTransferPrescriptionWorkflowProxy;

        #endregion Move rePrescription Workflow Proxy

        #region Refill Prescription Workflow Proxy

        /// <summary>Refill a prescription Workflow proxy</summary>
        private readonly IRefillPrescriptionWorkflowProxy _refillPrescriptionWorkflowProxy;

        #endregion Refill Prescription Workflow Proxy

        #region Patient Portal Process Request Workflow Proxy

        /// <summary>Patient Portal Process Request</summary>
        private readonly IPatientPortalProcessRequestWorkflowProxy _patientPortalProcessRequestWorkflowProxy;

        #endregion

        #region Transfer Prescription Workflow Proxy

        /// <summary>Transfer a prescription Workflow proxy</summary>
        private readonly ITransferPrescriptionWorkflowProxy _transferPrescriptionWorkflowProxy;

        #endregion Prescription Workflow Proxy

        #region Create Refill Authorization Workflow Proxy

        /// <summary>
        /// Electronic refill authorization proxy.
        /// </summary>
        private readonly ICreateElectronicRefillAuthorizationWorkflowProxy _createElectronicRefillAuthorizationWorkflowProxy;

        #endregion

        #region Prescribe Accepted ERar Prescription Workflow Proxy

        /// <summary>Prescribe an accepted ERar prescription</summary>
        private readonly IPrescribeAcceptedERarPrescriptionWorkflowProxy _prescribeAcceptedERarPrescriptionWorkflowProxy;

        #endregion Prescription Workflow Proxy

        #region Batch Import Prescription Workflow Proxy

        /// <summary>Batch import a prescriptions from dis</summary>
        private readonly IBatchImportPrescriptionWorkflowProxy _batchImportPrescriptionWorkflowProxy;

        #endregion Batch Import Prescription Workflow Proxy

        #region Print Workflow

        /// <summary>
        /// Workflow message manager.
        /// </summary>
        private readonly IWorkflowMessageManager _workflowMessageManager;

        /// <summary>Provides access to client services for Printing Workflows</summary>
        private readonly IPrintingWorkflowProxy _printWorkflowProxy;

        #endregion Print Workflow

        #region Print Sheet Workflow

        /// <summary>
        /// Send-to-Pacmed and print-sheet proxies.
        /// </summary>
        private readonly ISendToPacmedWorkflowProxy _sendToPacmedWorkflowProxy;
        private readonly IPrintSheetWorkflowProxy _printSheetWorkflowProxy;

        #endregion Print Sheet Workflow

        /// <summary>
        /// Synchronize workflow proxy.
        /// </summary>
        private readonly ISynchronizePrescriptionWorkflowProxy _synchronizePrescriptionWorkflowProxy;
        /// <summary>
        /// Not readonly, so the synchroniser can be replaced during the view model's life.
        /// </summary>
        private WorkflowThreadSynchroniser _workflowThreadSynchroniser;
        /// <summary>
        /// The modify-source Rx id is nullable.
        /// </summary>
        private Nullable<Guid> _modifySourceRx;
        #endregion Prescription  WorkFlow Services and Providers

        #endregion

        #region Church

        #region Host

        /// <summary>Provide the view port manager service</summary>
        private readonly Lazy<IViewportManager> _viewportManagerLazy;

        /// <summary>Lazy dependency for taxes helper</summary>
        private readonly Lazy<ITaxesHelper> _detailPricingTaxesHelperLazy;

        /// <summary>
        /// Lazy HOA grid manager.
        /// </summary>
        private readonly Lazy<IHoaGridManager> _detailDosageHoaGridManagerLazy;

        /// <summary>
        /// A Lazy over the concrete PackSearchHelper class rather than an interface.
        /// </summary>
        private readonly Lazy<PackSearchHelper> _packSearchHelper;

        /// <summary>Handles the search for a particular claim given to user interface</summary>
        private readonly Lazy<IClaimingHelper> _claimingHelperLazy;

        /// <summary>Provides services about CDM</summary>
        private readonly Lazy<ICdmDataHandler> _cdmDataHandlerLazy;

        /// <summary>
        /// Lazy DIS data handler.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandler;

        /// <summary>Provides access to insurance 3rd party cache</summary>
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandlerLazy;

        /// <summary>Provides services to process image</summary>
        private readonly Lazy<IImageProcessor> _imageProcessor;

        /// <summary>Third party helper allows to manipulate third party objects</summary>
        private readonly Lazy<IThirdPartyHelper> _thirdPartyHelperLazy;
        #endregion Host

        #region Prescription Controller

        /// <summary>
        /// Provides service regarding the prescription product category
        /// </summary>
        private readonly Lazy<IPrescriptionProductCategoryController> _prescriptionProductCategoryControllerLazy;

        /// <summary>
        /// Provides services to administrative service product category
        /// </summary>
        private readonly Lazy<IPrescriptionAdminServDetailController> _prescriptionAdminServDetailControllerLazy;
        /// <summary>
        /// Provides services to initialise summary treeview control
        /// </summary>
        private readonly Lazy<IPrescriptionServiceSummaryHelper> _prescriptionServiceSummaryHelper;

        /// <summary>Provides services to WaiveAndDiscount functionality</summary>
        private readonly Lazy<IWaiveAndDiscountHelper> _waiveAndDiscountHelper;

        #endregion Prescription Controller

        #region Prescription List (Dependent Instances)




        /// <summary>Prescription List Viewmodel lazy instance</summary>
        protected readonly Lazy<IPrescriptionListViewModel> PrescriptionListLazy;

        #endregion


        #endregion Church

        #endregion Private, Internal Fields

        #region DataContracts

        /// <summary>
        /// -1 lies outside the zero-based index range, so the start value matches no tab.
        /// </summary>
        private int _selectedTabIndex = -1;
        /// <summary>
        /// The language-change flag starts false.
        /// </summary>
        private bool _isChangingLanguage = false;
        /// <summary>
        /// The existing workflow data context starts null.
        /// </summary>
        private IWorkflowDataContext _existingWorkflowDataContext;


        #endregion

        #endregion Private Fields

        /// <summary>
        /// Can-send and can-create flags have no initializers.
        /// </summary>
        private bool _canSendMessage;
        private bool _canCreatePrescription;
        /// <summary>
        /// A Nullable&lt;bool&gt;, so null is a third state besides true and false.
        /// </summary>
        private Nullable<bool> _isLogPrintCommandSource;
        private bool _isEhrRxSummaryDataLoaded;
        private bool _showProductMonographCommandCanExecute;
        private bool _showCounsellingSheetCommandCanExecute;
        private bool _printCounsellingSheetCommandCanExecute;
        private bool _isImportingFromLinkedPharmacy;
        /// <summary>
        /// No initializer, so it holds DateTime.MinValue, and any comparison with the current time
        /// finds it in the past until it is assigned.
        /// </summary>
        private DateTime _nextRefresh;
        /// <summary>
        /// Old days supply and issued quantity are Nullable&lt;decimal&gt;; the days supply
        /// elsewhere is a short, which converts to decimal without loss.
        /// </summary>
        private Nullable<decimal> _oldDaysSupply;
        private Nullable<decimal> _oldQtyIssued;
        /// <summary>
        /// Refills to display is a string.
        /// </summary>
        private string _numberOfRefillsToDisplay;
        private bool _isDetailQuantitiesBalanceOwingOpen;
        /// <summary>
        /// View mode is a plain enum.
        /// </summary>
        private PrescriptionViewMode _viewMode;
        /// <summary>
        /// Focus flags for brand name, Rx number and written date.
        /// </summary>
        private bool _isBrandNameFieldFocused;
        private bool _isRxNumberFieldFocused;
        private bool _isWrittenDateFieldFocused;
        private bool _detailProductIsProductEditorVisible;
        /// <summary>
        /// Enum view model collections for legal status, DUR options and attributes.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<RxLegalStatus>> _detailIdentificationRxLegalStatusValues;
        private ObservableConcurrentCollection<EnumViewModel<DUROptions>> _detailIdentificationDUROptionsValues;
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionAttribute>> _detailIdentificationPrescriptionAttributesInCreation;
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionAttribute>> _detailIdentificationPrescriptionAttributesOffCreation;
        /// <summary>
        /// Substitution list items array.
        /// </summary>
        private ListItemModel[] _detailIdentificationServiceProductSubtitutions;
        /// <summary>
        /// An RxStatus field despite the Stopped name; the separate bool _isRxStopped below holds a
        /// yes/no value.
        /// </summary>
        private RxStatus _detailIdentificationRxStopped;
        private bool _detailIdentificationIsDiscontinuable;
        private bool _isRxStopped;
        private bool _showCompoundDetails;
        private bool _durNotificationMustBeCleared;
        /// <summary>
        /// A plain field separate from _detailProductProductSearchViewModelLazy; the public
        /// DetailProductProductSearchViewModel property reads the Lazy, not this field.
        /// </summary>
        private IProductSearchViewModel _detailProductProductSearchViewModel;
        /// <summary>
        /// Static, so one default image is shared by every instance of this class and outlives any
        /// single one.
        /// </summary>
        private static BitmapImage _detailProductDefaultImage;
        private ProductImageDataContract[] _detailProductProductImages;
        /// <summary>
        /// Thumbnails and full images are two Guid-keyed dictionaries with no initializer.
        /// </summary>
        private Dictionary<Guid, BitmapImage> _detailProductThumbnails;
        private Dictionary<Guid, BitmapImage> _detailProductImages;
        /// <summary>
        /// Selected image index is a nullable int, so null means no selection.
        /// </summary>
        private Nullable<int> _detailProductImageSelectedIndex;
        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher thread it belongs to.
        /// </summary>
        private DispatcherTimer _detailProductThumbnailMouseEnterTimer;
        /// <summary>
        /// Product generics search result.
        /// </summary>
        private AggregateSearchResultDataContract<SearchProductResultDataContract> _detailProductProductGenerics;
        private bool _isPackSizeNotLinkedToProduct;
        private string _detailOriginalRxCompoundNameText;
        /// <summary>
        /// Notes total count and alert count are ints.
        /// </summary>
        private int _notesTotalCount;
        private bool _isNotesVisible;
        private bool _containsAlert;
        private int _noteAlertCount;
        /// <summary>
        /// Establishment search visibility flag.
        /// </summary>
        private bool _detailPrescriberShowSearchEstablishment;
        /// <summary>
        /// Prescriber restrictions collection.
        /// </summary>
        private ObservableConcurrentCollection<PrescriberRestrictionDataContract> _detailPrescriberPrescriberRestrictions;
        private IPrescriberSearchViewModel _detailPrescriberPrescriberSearchViewModel;
        private IEstablishmentSearchViewModel _detailPrescriberEstablishmentSearchViewModel;
        private IPriceCodeSearchViewModel _detailPrescriberPriceCodeSearchViewModel;
        /// <summary>
        /// Quantity enable flag.
        /// </summary>
        private bool _isDetailQuantitiesQuantityEnable;
        private IPriceCodeSearchViewModel _detailPricingPriceCodeSearchViewModel;
        private bool _isDetailPricingPricingDetailsVisible;
        private bool _isDetailPricingFeeCodeVisible;
        private bool _isDetailPricingClaimingWaiveVisible;
        private bool _isDetailPricingDiscountVisible;
        private bool _isDetailPricingDiscountEnable;
        private ObservableConcurrentCollection<EnumViewModel<EnumTaxable>> _detailPricingApplicableTaxesValues;
        /// <summary>
        /// Readonly with no initializer, so the collection reference must come from a constructor
        /// and stays the same object for the instance's life, though its contents can change.
        /// </summary>
        private readonly ObservableConcurrentCollection<IClaimTransactionsViewModel> _detailPricingClaimTransactionViewModels;
        /// <summary>
        /// The selected claim transaction view model.
        /// </summary>
        private IClaimTransactionsViewModel _detailPricingSelectedClaimTransactionViewModel;
        private bool _isDetailPricingPpbVisible;
        private IAdministrationRouteSearchViewModel _detailDosageAdministrationRouteSearchViewModel;
        private ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> _detailDosageLanguages;
        private ObservableConcurrentCollection<EnumViewModel<IngestionState>> _detailDosageIngestionStateValues;
        /// <summary>
        /// Indication types and indication code search.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<IndicationType>> _disDetailDisDetailsIndicationTypes;
        private IIndicationCodeSearchViewModel _disDetailDisDetailsIndicationCodeSearchViewModel;
        private bool _disDetailDisSummaryIsPrescriptionTransferable;
        private bool _disDetailDisSummaryIsPrescriptionDiscontinued;
        private bool _otherDetailsIsPacMedComplementaryInformationEnabled;
        /// <summary>
        /// Rx inclusion is a plain enum.
        /// </summary>
        private PrescriptionInclusion _otherRxInclusion;
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionInclusion>> _otherDispensingOptionsInclusions;
        /// <summary>
        /// Two nullable Guids remembering the last identifiers external providers were loaded for.
        /// </summary>
        private Nullable<Guid> _lastLoadExternalProviderListUniqueId;
        private Nullable<Guid> _lastLoadExternalProviderConfigurationListUniqueId;

        /// <summary>
        /// External providers collection.
        /// </summary>
        private ObservableConcurrentCollection<ExternalProviderItemViewModel> _patientExternalProviders;
        private ObservableConcurrentCollection<EnumViewModel<ReleaseStatus>> _otherDetailReleaseStatuses;
        private ObservableConcurrentCollection<EnumViewModel<BatchManagementStatus>> _otherDetailBatchManagementStatuses;
        private ListItemDataContract[] _otherDetailProductSubtitutions;
        /// <summary>
        /// Not readonly, so the batch editor Lazy can be replaced.
        /// </summary>
        private Lazy<ISpecialConsiderationsEditorViewModel> _batchSpecialConsiderationEditorLazy;
        private bool _isShowSpecialConsiderationEditor;

        /// <summary>
        /// A ConcurrentDictionary allows reads and writes from several threads without an outer
        /// lock; readonly, so the reference is set once at construction.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, bool> _prescriptionListHistory;



        #region Converters

        /// <summary>A Converter class to convert item to PlaceHolderSummaryContract list</summary>
        private readonly PlaceholderSummaryDataContractConverter _placeholderSummaryConverter;

        #endregion Converters


        /// <summary>true when sig has not been found in patient language</summary>
        protected bool _sigNotFoundInPatientLanguage;
        /// <summary>true when indication has not been found in patient language</summary>
        protected bool _indicationNotFoundInPatientLanguage;

        /// <summary>Indicates if the sig property has a ongoing decoding</summary>
        private bool _isUpdatingSig = false;
        /// <summary>Indicates if the indication property has a ongoing decoding</summary>
        private bool _isUpdatingIndication = false;

        /// <summary>Thread synchronisation between decode sig polling thread and UpdateSigProcess thread</summary>
        protected ManualResetEvent _updatingSig = new ManualResetEvent(true);
        /// <summary>Thread synchronisation between decode indication polling thread and UpdateIndicationProcess thread</summary>
        protected ManualResetEvent _updatingIndication = new ManualResetEvent(true);

        /// <summary>Suggested Sigs combo decode chain prefix</summary>
        private const string SuggestedSigsDecodePrefix = ": (";
        /// <summary>Suggested Sigs combo decode chain suffix</summary>
        private const string SuggestedSigsDecodeSuffix = ")";

        /// <summary>Suggested Sigs combo components</summary>
        private ObservableConcurrentCollection<String> _suggestedSigs;
        /// <summary>Suggested Sigs combo decode</summary>
        private Dictionary<String, String> _suggestedSigsDecode;

        /// <summary>Indication to deny asynchronous loading</summary>
        private bool _isDetailDosageDropDownOpen = false;

        /// <summary>True when french decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedFrenchMissing = false;
        /// <summary>True when english decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedEnglishMissing = false;
        /// <summary>True when spanish decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedSpanishMissing = false;
        /// <summary>True when italian decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedItalianMissing = false;
        /// <summary>True when vietnamese decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedVietnameseMissing = false;
        /// <summary>True when chinese decoded application value has been found missing from database for expected language or has been removed by the user</summary>
        public bool _detailDosageSigDecodedChineseMissing = false;

        /// <summary>French decoded application value field</summary>
        private string _detailDosageSigDecodedFrench = null;

        /// <summary>English decoded application value field</summary>
        private string _detailDosageSigDecodedEnglish = null;

        /// <summary>Spanish decoded application value field</summary>
        private string _detailDosageSigDecodedSpanish = null;

        /// <summary>Italian decoded application value field</summary>
        private string _detailDosageSigDecodedItalian = null;

        /// <summary>Vietnamese decoded application value field</summary>
        private string _detailDosageSigDecodedVietnamese = null;

        /// <summary>Chinese decoded application value field</summary>
        private string _detailDosageSigDecodedChinese = null;

        /// <summary>Save the DecodedApplication language</summary>
        private Nullable<EnumLanguage> _detailDosageSigDecodedApplicationLanguage;

        /// <summary>Save the DecodedApplication language</summary>
        private EnumLanguage _savedSigDecodedApplicationLanguage;

        /// <summary>Translations Full Panel is open</summary>
        private Boolean _isDetailDosageTranslationOpen = false;

        /// <summary>Available languages used by the popup view in order</summary>
        private EnumLanguage[] _allLanguages;
        /// <summary>Last path the component was loaded for</summary>
        private String _loadedTranslationsFor = null;


        /// <summary>Full schedule panel is open</summary>
        private Boolean _isDetailDosageScheduleOpen = false;
        /// <summary>True when schedule data are valid (not null), false otherwise</summary>
        private Boolean _isScheduleValid;


        /// <summary>Prescription's Dosage HOA CalendatType's list</summary>
        private ObservableConcurrentCollection<EnumViewModel<HoaCalendarType>> _detailDosageHoaCalendarTypes = null;

        /// <summary>Prescription's Dosage HOA CalendatType's list</summary>
        private ObservableConcurrentCollection<EnumViewModel<HoaCalendarEvenOddDay>> _detailDosageHoaEvenOddDaValues = null;

        /// <summary>Prescription's Dosage HOA's calendar</summary>
        private HoaCalendarDataContract _savedHoaCalendar = null;

        #region Prescription Summary Private/Internal Members

        /// <summary>
        /// Readonly converter, fixed at construction.
        /// </summary>
        private readonly Pharmacy.DataContract.Converter.PrescriptionDataContextConverter _converter;
        #endregion Prescription Summary Private/Internal Members

        #region WorkFlow Private Members

        /// <summary>Provides access to workflow client manager (resolve on demand)</summary>
        private readonly Lazy<Infrastructure.Workflow.Client.Interface.IWorkflowClientManager> _workflowClientManagerFactory;

        /// <summary>
        /// Lazy workflow client controller.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Lazy workflow definition resolver.
        /// </summary>
        private readonly Lazy<Infrastructure.Workflow.Client.Interface.IWorkflowDefinitionResolver> _workflowDefinitionResolver;
        #endregion WorkFlow Private Members


        /// <summary>
        /// The current prescription proxy is mutable.
        /// </summary>
        private WorkflowSlaveEntityProxyBase _currentPrescriptionProxy;
        /// <summary>
        /// A private object created once per instance; readonly, so any code that locks on it
        /// always locks the same object.
        /// </summary>
        private readonly object _currentContextLoad = new object();
        /// <summary>
        /// The current workflow data context.
        /// </summary>
        private IWorkflowDataContext _currentContext;

        /// <summary>
        /// The current Rx profile id.
        /// </summary>
        private Guid _currentRxProfile;
        /// <summary>
        /// Load status is a plain enum.
        /// </summary>
        private PrescriptionLoadStatus _rxProfileLoadStatus;
        private bool _forceDisplayDisProfile;
        /// <summary>
        /// The last filter loaded.
        /// </summary>
        private PrescriptionFilterDataContract _lastFilterRxProfileLoaded;

        /// <summary>
        /// Static and initialized once per application domain, so every PrescriptionViewModel
        /// shares the same list state.
        /// </summary>
        private static PrescriptionServiceListState _prescriptionServiceListState = new PrescriptionServiceListState();


        /// <summary>Indicates that the prescription list is currently loading</summary>
        private bool _isPrescriptionDataContextLoading = false;

        /// <summary>
        /// Determine if rx is already or other important information are loaded, by prescritpion dataContext
        /// </summary>
        private int _loading = 0;
        /// <summary>
        /// The current prescription data context.
        /// </summary>
        private PrescriptionDataContext _currentPrescriptionDataContext;

        /// <summary>
        /// PascalCase though private and mutable.
        /// </summary>
        private bool SkipClearRx = false;

        #region IParentFormChildViewModel Members

        /// <summary>
        /// Nullable&lt;bool&gt; initialized to false, not null.
        /// </summary>
        private Nullable<Boolean> _logPropertyName = false;

        /// <summary>
        /// The in-use message text.
        /// </summary>
        private string _rxAlreadyInUseMessage;

        /// <summary>
        /// Handdle first DUR workflows
        /// </summary>
        private ConcurrentList<Guid> _firstDurCalledWorkflowsInstanceId;
        /// <summary>
        /// The claiming waive notification.
        /// </summary>
        private WorkflowNotification _claimingWaiveWorkflowNotification;
        /// <summary>
        /// A plain ObservableCollection raises CollectionChanged on add and remove; a WPF list
        /// bound to it must be changed on the dispatcher thread.
        /// </summary>
        private ObservableCollection<PrescriptionClaimingWaiveItemViewModel> _claimingWaives;
        #endregion
        #region Patient Edit CareProvider

        /// <summary>Contains the list of specialties description of the current SelectedPatientContact</summary>
        private string _healthProfessionalSpecialtiesFormatted;

        /// <summary>Edit Care Provider view model member field</summary>
        private IPatientDetailCareProviderEditorViewModel _careProviderEditorViewModel;

        /// <summary>Boolean that indicates if the control "Add care provider" is visible</summary>
        private bool _isShowAddCareProvider;


        /// <summary>Determine if there is no care provider to display.</summary>
        private bool _isCareProvider;

        /// <summary>Indicates if the prescriber is unavailable in HC2 (error is displayed to the user)</summary>
        private bool _prescriberIsUnavailable = false;

        /// <summary>Indicates if the prescriber establishment is unavailable in HC2 (error is displayed to the user) </summary>
        private bool _establishmentIsUnavailable = false;

        /// <summary>
        /// Indication section visibility.
        /// </summary>
        private bool _isIndicationSectionVisible;

        /// <summary>
        /// Each entry pairs a string with an optional Guid, which may be null.
        /// </summary>
        private List<System.Tuple<string, Nullable<Guid>>> _detailAdminServDetailRelatedRx;
        /// <summary>
        /// Related Rx, hyperlink and vaccination visibility flags.
        /// </summary>
        private bool _isDetailAdminServDetailRelatedRxVisible;
        private bool _isDetailAdminServDetailRelatedRxHyperlinkVisible;
        private bool _isDetailAdminServDetailRelatedVaccinationVisible;
        private string _detailAdminServDetailRelatedVaccination;

        /// <summary>
        /// Attribute collection for administrative detail.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionAttribute>> _detailAdminServDetailPrescriptionAttributes = null;

        #region Administrative Service Pharmaco Profile

        /// <summary>
        /// These plain search-view-model fields are distinct from the same-named Lazy fields; the
        /// public DetailAdminServ properties read the Lazy ones.
        /// </summary>
        private IEstablishmentSearchViewModel _detailAdminServPharmacoProfileEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServPharmacoProfilePrescriberSearchViewModel;

        #endregion

        #region Administrative Service Administrative Service Vactionation

        private IPrescriberSearchViewModel _detailAdminServVaccinePrescriberSearchViewModel;
        /// <summary>
        /// Vaccine prescriber license and type strings.
        /// </summary>
        private String _detailAdminServVaccinePrescriberLicence;
        private String _detailAdminServVaccinePrescriberType;

        #endregion

        #region Administrative Service Emergency Transport

        private IEstablishmentSearchViewModel _detailAdminServEmergencyTransportEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServEmergencyTransportPrescriberSearchViewModel;

        /// <summary>
        /// Loading flag for emergency transport.
        /// </summary>
        private bool _isAdministrativeServiceEmergencyTransportLoading = false;
        #endregion

        #region Administrative Service PharmaceuticalAssessmentOTC

        private IEstablishmentSearchViewModel _detailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModel;

        private bool _isAdministrativeServicePharmaceuticalAssessmentOTCLoading = false;
        #endregion

        #region Administrative Service Drug Teaching

        private IEstablishmentSearchViewModel _detailAdminServDrugTeachingEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServDrugTeachingPrescriberSearchViewModel;

        private bool _isAdministrativeServiceTeachingLoading = false;
        #endregion

        #region Administrative Service Packaging Fee

        private IEstablishmentSearchViewModel _detailAdminServPackagingFeeEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServPackagingFeePrescriberSearchViewModel;

        private bool _isAdministrativeServicePackagingFeeLoading = false;
        #endregion

        #region Administrative Service Training

        private IPrescriberSearchViewModel _detailAdminServTrainingPrescriberSearchViewModel;
        private String _detailAdminServTrainingPrescriberLicence;
        private String _detailAdminServTrainingPrescriberType;

        #endregion

        #region Administrative Service Deprescribing

        private IPrescriberSearchViewModel _detailAdminServDeprescribingPrescriberSearchViewModel;
        private String _detailAdminServDeprescribingPrescriberLicence;
        private String _detailAdminServDeprescribingPrescriberType;

        #endregion

        #region Administrative Service Palliative Care Client Support

        private IEstablishmentSearchViewModel _detailAdminServPalliativeCareClientSupportEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServPalliativeCareClientSupportPrescriberSearchViewModel;

        private bool _isAdministrativeServicePalliativeCareClientSupportLoading = false;
        #endregion

        #region Administrative Service Client Support After an Hospitalisation

        private IEstablishmentSearchViewModel _detailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModel;

        /// <summary>
        /// Nine check flags for three drugs follow, each drug with adjustment, adding and stop, all
        /// starting false.
        /// </summary>
        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug1AdjustmentChecked = false;

        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug1AddingChecked = false;

        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug1StopChecked = false;

        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug2AdjustmentChecked = false;
        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug2AddingChecked = false;
        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug2StopChecked = false;

        private bool _isAdministrativeServiceClientSupportAfterHospitalizationLoading = false;

        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug3AdjustmentChecked = false;
        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug3AddingChecked = false;
        private bool _detailAdminServClientSupportAfterHospitalizationIsDrug3StopChecked = false;
        #endregion

        #region Administrative Service Emergency Drug Administration Fee

        private IProductSearchViewModel _detailAdminServEmergencyDrugAdministrationProductSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServEmergencyDrugAdministrationPrescriberSearchViewModel;

        private bool _isAdministrativeServiceEmergencyDrugAdministrationLoading = false;
        #endregion

        #region Administrative Service OnCall

        private IEstablishmentSearchViewModel _detailAdminServOnCallServiceEstablishmentSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServOnCallServicePrescriberSearchViewModel;

        private bool _isAdministrativeServiceOnCallServiceLoading = false;
        #endregion

        #region Administrative Service Clinical Service Claim Only

        private IClinicalServiceTypeSearchViewModel _detailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModel;
        private IProductSearchViewModel _detailAdminServClinicalServiceClaimOnlyProductSearchViewModel;
        private IPrescriberSearchViewModel _detailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModel;

        private bool _isAdministrativeServiceClinicalServiceClaimOnlyLoading = false;
        #endregion

        #region Administrative Service Waiver Fee for Late Registration

        private IPrescriberSearchViewModel _detailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModel;

        private bool _isAdministrativeServiceWaiverFeeForLateRegistrationLoading = false;
        #endregion

        #region Administrative Service Patient Support Program

        private IPrescriberSearchViewModel _detailAdminServPatientSupportProgramPrescriberSearchViewModel;

        private bool _isAdministrativeServicePatientSupportProgramLoading = false;
        #endregion

        #region Original Rx

        private IPrescriberSearchViewModel _detailOrignalRxPrescriberSearchViewModel;

        private ObservableConcurrentCollection<EnumViewModel<PrescriptionAttribute>> _detailOriginalRxAttributes = null;

        private IProductSearchViewModel _detailOriginalRxProductSearchViewModel;

        private ObservableConcurrentCollection<EnumViewModel<IndicationType>> _detailOriginalRxIndicationTypes = null;

        #endregion

        /// <summary>
        /// The default for bool is false.
        /// </summary>
        private bool _isDisOnline = default;


        /// <summary>
        /// Prescription links visibility.
        /// </summary>
        private bool _isPrescriptionLinksVisible;


        /// <summary>
        /// DIS license string.
        /// </summary>
        private String _healthProfessionalDisLicense;

        #region Other Detail

        /// <summary>
        /// The selected account item.
        /// </summary>
        private AccountViewModel _otherDetailAccountItem;

        #endregion

        #region Transfer In Fields

        /// <summary>Establishment's search view model</summary>
        private IEstablishmentSearchViewModel _transferTransferInformationEstablishmentSearchViewModel;

        /// <summary>prior Pharmacist's search view model</summary>
        private IPharmacistSearchViewModel _transferTransferInformationPharmacistSearchViewModel;

        #endregion

        #region Detail Adjudication Private Fields

        /// <summary>
        /// A nullable decimal, separate from _tranferInInitialQuantityRemaining.
        /// </summary>
        private Nullable<decimal> _initialQuantityRemaining;

        #endregion Detail Adjudication Private Fields

        #endregion
    }
}
