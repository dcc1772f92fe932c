namespace Infrastructure.DataContract.Resources.Enum {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NotificationIdentifierTitles {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NotificationIdentifierTitles() {
        }
        
        /// <summary>
        ///  Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.DataContract.Resources.Enum.NotificationIdentifierTitles", typeof(NotificationIdentifierTitles).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add to work order.
        /// </summary>
        public static string AddToWorkOrder {
            get {
                return ResourceManager.GetString("AddToWorkOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A prescription transfer is required as this patient is registered in the RAMQ affiliation management system for drug insurance..
        /// </summary>
        public static string AlertPrescritionTranferRequired {
            get {
                return ResourceManager.GetString("AlertPrescritionTranferRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The service date must be greater than the written date of the prescription.
        /// </summary>
        public static string AlertServiceDateMustBeGreaterThanWrittenDate {
            get {
                return ResourceManager.GetString("AlertServiceDateMustBeGreaterThanWrittenDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This refill or transaction requires a third-party and none are linked to this patient. Please add one in the patient file and try again..
        /// </summary>
        public static string AlertThirdPartyIsMissingForSpecialConsideration {
            get {
                return ResourceManager.GetString("AlertThirdPartyIsMissingForSpecialConsideration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A comparative cost was found for the selected brand-name product. The generic known as
        ///{0} might be useful.(AAC: {1}) Prescribe again ?.
        /// </summary>
        public static string AskAACPrice {
            get {
                return ResourceManager.GetString("AskAACPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to save this prescription as a &quot;Invoice&quot; type? .
        /// </summary>
        public static string AskForClaiming {
            get {
                return ResourceManager.GetString("AskForClaiming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Work order cannot be printed, some validations are required for patient&apos;s code OOR/NPFSS..
        /// </summary>
        public static string AskForCodeOorNPfss {
            get {
                return ResourceManager.GetString("AskForCodeOorNPfss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Work order cannot be printed, some validations are required for the patient&apos;s code OOR/N..
        /// </summary>
        public static string AskForCodeOorNRamq {
            get {
                return ResourceManager.GetString("AskForCodeOorNRamq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copy notes along with this prescription ?.
        /// </summary>
        public static string AskForCopyNotes {
            get {
                return ResourceManager.GetString("AskForCopyNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Brand name product selected by the pharmacist. Do you want to define a new Rx for the brand-name product ?.
        /// </summary>
        public static string AskForEditRxBecauseBrandProductWasSelected {
            get {
                return ResourceManager.GetString("AskForEditRxBecauseBrandProductWasSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Generic product selected by the pharmacist. Do you want to define a new Rx for the generic product ?.
        /// </summary>
        public static string AskForEditRxBecauseGenericProductWasSelected {
            get {
                return ResourceManager.GetString("AskForEditRxBecauseGenericProductWasSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One of the alternative is at its maximal priority, do you want to edit the Rx to suggest the product instead?.
        /// </summary>
        public static string AskForEditRxBecauseHighestPriorityAvailable {
            get {
                return ResourceManager.GetString("AskForEditRxBecauseHighestPriorityAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The Rx originally prescribed an unauthorized product, a new Rx will be created in order to respect the current insurance regulations..
        /// </summary>
        public static string AskForEditRxBecauseProductPackIsNotFavorite {
            get {
                return ResourceManager.GetString("AskForEditRxBecauseProductPackIsNotFavorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The prescription has expired while it is a narcotic , you should take appropriate action by selecting &quot;Deny&quot; or &quot;Abort transaction&quot;..
        /// </summary>
        public static string AskForRefillNarcotic {
            get {
                return ResourceManager.GetString("AskForRefillNarcotic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The calculated compound fee is equal to {0}, do you want to adjust it?.
        /// </summary>
        public static string AskPreparationAdjustment {
            get {
                return ResourceManager.GetString("AskPreparationAdjustment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The participation amount is null, are you sure you want to continue ?.
        /// </summary>
        public static string AskSpcPriceAdjustment {
            get {
                return ResourceManager.GetString("AskSpcPriceAdjustment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Do you want to proceed with this notification ?.
        /// </summary>
        public static string AskToSendNotification {
            get {
                return ResourceManager.GetString("AskToSendNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total price is less than the participation amount, effective participation will be capped to the total amount..
        /// </summary>
        public static string AskTotalPrice {
            get {
                return ResourceManager.GetString("AskTotalPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following selected RX have a higher insurance PSL than the Claim Group PSL. This would be treated at cost instead of associated to the insurance group. Proceed with adding this to a work order?.
        /// </summary>
        public static string AskWaiveAndDiscountClaimGroupBatchRefill {
            get {
                return ResourceManager.GetString("AskWaiveAndDiscountClaimGroupBatchRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reason.
        /// </summary>
        public static string CancelReason {
            get {
                return ResourceManager.GetString("CancelReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Complete external provider registration request.
        /// </summary>
        public static string CompleteExternalProviderInformationRequest {
            get {
                return ResourceManager.GetString("CompleteExternalProviderInformationRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This is the first contact with this patient, Is this a meeting (RM or IM)?.
        /// </summary>
        public static string ConfirmInitialMeeting {
            get {
                return ResourceManager.GetString("ConfirmInitialMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription has been refilled very recently. Are you sure you want to continue?.
        /// </summary>
        public static string ConfirmRenewalBeforeMinRefillInterval {
            get {
                return ResourceManager.GetString("ConfirmRenewalBeforeMinRefillInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No quantities to be refilled were found. Do you want to renew the prescription?.
        /// </summary>
        public static string ConfirmRenewalMissingQuantityToRefill {
            get {
                return ResourceManager.GetString("ConfirmRenewalMissingQuantityToRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription has expired. Are you sure you want to continue?.
        /// </summary>
        public static string ConfirmRenewalOfExpiredPrescription {
            get {
                return ResourceManager.GetString("ConfirmRenewalOfExpiredPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription has stopped. Are you sure you want to continue?.
        /// </summary>
        public static string ConfirmRenewalOfStopDateReachedPrescription {
            get {
                return ResourceManager.GetString("ConfirmRenewalOfStopDateReachedPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Do you want to renew this prescription on the same commercial product?*.
        /// </summary>
        public static string ConfirmRenewalOnSameDay {
            get {
                return ResourceManager.GetString("ConfirmRenewalOnSameDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm this product to add to work order.
        /// </summary>
        public static string ConfirmUnmappedProductPackFromConversion {
            get {
                return ResourceManager.GetString("ConfirmUnmappedProductPackFromConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation of device prescription.
        /// </summary>
        public static string CreateDeviceRxReminderNotification {
            get {
                return ResourceManager.GetString("CreateDeviceRxReminderNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A service will be created during the prescription creation.
        /// </summary>
        public static string CreateProfessionalServicePrescription {
            get {
                return ResourceManager.GetString("CreateProfessionalServicePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A service will be created during the prescription creation.
        /// </summary>
        public static string CreateVaccinePrescription {
            get {
                return ResourceManager.GetString("CreateVaccinePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dis workflow talking points.
        /// </summary>
        public static string DisCommunication {
            get {
                return ResourceManager.GetString("DisCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Discount notification.
        /// </summary>
        public static string DiscountNotification {
            get {
                return ResourceManager.GetString("DiscountNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à We would like to ask you if you would like us to contact the prescriber on your behalf to have your prescription.
        /// </summary>
        public static string DisPrescriptionPickupQuestion {
            get {
                return ResourceManager.GetString("DisPrescriptionPickupQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must complete the work order sent to the cashier before refilling this prescription..
        /// </summary>
        public static string DisRevertRefill {
            get {
                return ResourceManager.GetString("DisRevertRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SOOraD: The prescription has expired while it is a narcotic, you should take appropriate action (Deny refill or abort transaction).
        /// </summary>
        public static string DoNotAllowRefillNarcotic {
            get {
                return ResourceManager.GetString("DoNotAllowRefillNarcotic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription is already in use in another transaction.
        /// </summary>
        public static string DuplicateWorkflow {
            get {
                return ResourceManager.GetString("DuplicateWorkflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This product will be refilled too soon. The next Dose date is {0}. Are you sure you want to continue?.
        /// </summary>
        public static string EarlyRefillReason {
            get {
                return ResourceManager.GetString("EarlyRefillReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à External providers linked to facility.
        /// </summary>
        public static string ExternalProvider {
            get {
                return ResourceManager.GetString("ExternalProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Insufficient product quantity on hand. 
        ///On hand: {0} 
        ///Quantity required: {1}
        ///
        ///Are you sure you want to continue?.
        /// </summary>
        public static string InsufficientProductQuantityOnHand {
            get {
                return ResourceManager.GetString("InsufficientProductQuantityOnHand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à It is not possible to manage the qty max with this service..
        /// </summary>
        public static string ManageQtyMaxIssuedByService {
            get {
                return ResourceManager.GetString("ManageQtyMaxIssuedByService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compounding category is mandatory.
        /// </summary>
        public static string MandatoryCompoundingCategory {
            get {
                return ResourceManager.GetString("MandatoryCompoundingCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the accomodation..
        /// </summary>
        public static string MustManageAccomodation {
            get {
                return ResourceManager.GetString("MustManageAccomodation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage Covid 19 .
        /// </summary>
        public static string MustManageCovid19 {
            get {
                return ResourceManager.GetString("MustManageCovid19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the CPHA Code EU..
        /// </summary>
        public static string MustManageCphaCodeEu {
            get {
                return ResourceManager.GetString("MustManageCphaCodeEu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the early refill..
        /// </summary>
        public static string MustManageEarlyRefill {
            get {
                return ResourceManager.GetString("MustManageEarlyRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the emergency drug administration..
        /// </summary>
        public static string MustManageEmergencyDrugAdministration {
            get {
                return ResourceManager.GetString("MustManageEmergencyDrugAdministration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A renewal need to be done for today. To do so, choose « Renew and create a new prescription » and then select « Adapt » in the shortcuts for the Line of service..
        /// </summary>
        public static string MustManageSameDayRefill {
            get {
                return ResourceManager.GetString("MustManageSameDayRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the syringe.
        /// </summary>
        public static string MustManageSyringe {
            get {
                return ResourceManager.GetString("MustManageSyringe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Need to manage the vaccination..
        /// </summary>
        public static string MustManageVaccination {
            get {
                return ResourceManager.GetString("MustManageVaccination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You already have a payment pending. Are you really sure you want to make a new receipt/payment attempt?.
        /// </summary>
        public static string NewPaymentAttemptQuestion {
            get {
                return ResourceManager.GetString("NewPaymentAttemptQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  You already have a refund pending. Are you really sure you want to make a new payment attempt? .
        /// </summary>
        public static string NewRefundAndReopenWorkOrderAttemptQuestion {
            get {
                return ResourceManager.GetString("NewRefundAndReopenWorkOrderAttemptQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ask other type.
        /// </summary>
        public static string NmsAskOtherType {
            get {
                return ResourceManager.GetString("NmsAskOtherType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NMS workflow talking points.
        /// </summary>
        public static string NmsCommunication {
            get {
                return ResourceManager.GetString("NmsCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NMS refused workflow talking points.
        /// </summary>
        public static string NmsCommunicationRefused {
            get {
                return ResourceManager.GetString("NmsCommunicationRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rx deferred notification.
        /// </summary>
        public static string NotifyOnRxBecomesDeferred {
            get {
                return ResourceManager.GetString("NotifyOnRxBecomesDeferred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pharmacy Link Sync patient error request.
        /// </summary>
        public static string PharmacyLinkSyncPatientErrorRequest {
            get {
                return ResourceManager.GetString("PharmacyLinkSyncPatientErrorRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pharmacy Link Sync patient waiting request.
        /// </summary>
        public static string PharmacyLinkSyncPatientWaitAfterTask {
            get {
                return ResourceManager.GetString("PharmacyLinkSyncPatientWaitAfterTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The prescription is refused by the patient.
        /// </summary>
        public static string TorsaTroDeclineComment {
            get {
                return ResourceManager.GetString("TorsaTroDeclineComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manage prescription error.
        /// </summary>
        public static string TorsaTroPrescriptionError {
            get {
                return ResourceManager.GetString("TorsaTroPrescriptionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The packaging size level of the prescription is lower than the level of the selected product, do you want to modify the level of the prescription ?.
        /// </summary>
        public static string PrescriptionPackSizeLevelModified {
            get {
                return ResourceManager.GetString("PrescriptionPackSizeLevelModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed on non refillable prescriptions.
        /// </summary>
        public static string PreventRxRefillNonRefillablePrescriptions {
            get {
                return ResourceManager.GetString("PreventRxRefillNonRefillablePrescriptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The total price is different wether the user confirm or cancel the warning about the pricing policy. The cost is {0} lower that the acquisition cost{1}.
        /// </summary>
        public static string PriceDifferent {
            get {
                return ResourceManager.GetString("PriceDifferent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The price was not calculated with the chosen pricing policy, would you like to ask for a claiming?.
        /// </summary>
        public static string PriceNotCalculatedWithPricingPolicyAskForClaiming {
            get {
                return ResourceManager.GetString("PriceNotCalculatedWithPricingPolicyAskForClaiming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The price was not calculated with the pricing policy of cost base, would you like to ask for a special price adjustment ?.
        /// </summary>
        public static string PriceNotCalculateWithPricingPolicyCostBase {
            get {
                return ResourceManager.GetString("PriceNotCalculateWithPricingPolicyCostBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The product cost base is equal to 0.
        ///You must apply a manual price. Don&apos;t forget to add an appropriate comment!.
        /// </summary>
        public static string PricingPolicyCostBaseIsZero {
            get {
                return ResourceManager.GetString("PricingPolicyCostBaseIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The product or payment method does not have pricing policy..
        /// </summary>
        public static string PricingPolicyNonExistent {
            get {
                return ResourceManager.GetString("PricingPolicyNonExistent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The product has changed, are you sure you want to continue?.
        /// </summary>
        public static string ProductChangedValidation {
            get {
                return ResourceManager.GetString("ProductChangedValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The legal status of this product has switched from Narcotic to Other. You are about to save this prescription as a &quot;narcotic&quot; prescription instead. Continue?.
        /// </summary>
        public static string ProductLegalStatusChanged {
            get {
                return ResourceManager.GetString("ProductLegalStatusChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The product is disabled. Contact the administrator..
        /// </summary>
        public static string ProductOrPackDisabled {
            get {
                return ResourceManager.GetString("ProductOrPackDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Would you like to ask for a reversal claim?.
        /// </summary>
        public static string ProviderClaim {
            get {
                return ResourceManager.GetString("ProviderClaim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raise content container validation sign off missing notification.
        /// </summary>
        public static string RaiseContentContainerValidationSignOffMissingNotification {
            get {
                return ResourceManager.GetString("RaiseContentContainerValidationSignOffMissingNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DURVigilance forms are available. Please print and sign them before entering in DURVigilance.com..
        /// </summary>
        public static string RaiseDURVigilanceAlert {
            get {
                return ResourceManager.GetString("RaiseDURVigilanceAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raise rx entry validation sign off missing notification.
        /// </summary>
        public static string RaiseRxEntryValidationSignOffMissingNotification {
            get {
                return ResourceManager.GetString("RaiseRxEntryValidationSignOffMissingNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pick up.
        /// </summary>
        public static string Receipt {
            get {
                return ResourceManager.GetString("Receipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refilled quantity displayed on the work order is {0}. Are you sure you want to proceed?.
        /// </summary>
        public static string RefillConfirmation {
            get {
                return ResourceManager.GetString("RefillConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed because it will not generate a billing. Either select at least one product or ask for a classification on the service..
        /// </summary>
        public static string RefillDeniedForAdministrativeService {
            get {
                return ResourceManager.GetString("RefillDeniedForAdministrativeService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed because the pack size level of this prescription is too low..
        /// </summary>
        public static string RefillDeniedForPackSizeLevel {
            get {
                return ResourceManager.GetString("RefillDeniedForPackSizeLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed on reference prescriptions..
        /// </summary>
        public static string RefillDeniedForReferenceRx {
            get {
                return ResourceManager.GetString("RefillDeniedForReferenceRx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed on non active prescriptions..
        /// </summary>
        public static string RefillDeniedForStoppedRx {
            get {
                return ResourceManager.GetString("RefillDeniedForStoppedRx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed on transferred prescriptions..
        /// </summary>
        public static string RefillDeniedForTransferredRx {
            get {
                return ResourceManager.GetString("RefillDeniedForTransferredRx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill not allowed because some error messages were received from validation engine..
        /// </summary>
        public static string RefillDeniedForValidation {
            get {
                return ResourceManager.GetString("RefillDeniedForValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The previous service has not been signed. It is mandatory to sign or close the service before to add a new one..
        /// </summary>
        public static string RefillDeniedPreviousServiceNotSigned {
            get {
                return ResourceManager.GetString("RefillDeniedPreviousServiceNotSigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A patient using more than 30 tablets per month of oxycodone-naloxone or opiate of the same chemical family for more than 3 consecutive months or with a history of harmful use or dependence related to a consumption of more than 30 tablets per month should not be supplied a narcotic prescription..
        /// </summary>
        public static string RefillOpioidDependencyValidation {
            get {
                return ResourceManager.GetString("RefillOpioidDependencyValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must complete the refund and payment of the related work order before sending the prescription to the dispenser!.
        /// </summary>
        public static string RefundAndReopenWorkOrderConfirmation {
            get {
                return ResourceManager.GetString("RefundAndReopenWorkOrderConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You do not have the refund privileges. Please ask for a refund to {0} profils..
        /// </summary>
        public static string RefundPaymentAccessDeniedNotification {
            get {
                return ResourceManager.GetString("RefundPaymentAccessDeniedNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Would you like to refund the totality of the remaining amount of the payment of the work order?  If so, click OK. Otherwise, click on the “Cancel” button and then click on “Save and continue” button. Then, go to the “Payment” tab and press the “Edit payments” button..
        /// </summary>
        public static string RefundPaymentConfirmation {
            get {
                return ResourceManager.GetString("RefundPaymentConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of remaining refills is not controlled by the pharmacist with the non-AMA system..
        /// </summary>
        public static string RemainingRefillsForRamqValidation {
            get {
                return ResourceManager.GetString("RemainingRefillsForRamqValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reversal claim.
        /// </summary>
        public static string ReversalClaim {
            get {
                return ResourceManager.GetString("ReversalClaim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure want to delete the reversal claim related to invoice {0}?.
        /// </summary>
        public static string ReversalClaimDeleteConfirmation {
            get {
                return ResourceManager.GetString("ReversalClaimDeleteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription is already active.
        /// </summary>
        public static string RxAlreadyActive {
            get {
                return ResourceManager.GetString("RxAlreadyActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This prescription is already stopped, there is nothing to do..
        /// </summary>
        public static string RxAlreadyStopped {
            get {
                return ResourceManager.GetString("RxAlreadyStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop date equals or exceeds prescription end date.
        /// </summary>
        public static string RxInvalidStopDate {
            get {
                return ResourceManager.GetString("RxInvalidStopDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The status date cannot be prior to the prescription written date, please verify..
        /// </summary>
        public static string RxStatusDateCantBeBeforePrescriptionWrittenDate {
            get {
                return ResourceManager.GetString("RxStatusDateCantBeBeforePrescriptionWrittenDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The status date is earlier than the last pickup date, are you sure you want to proceed?.
        /// </summary>
        public static string RxStatusDateEarlierThanLastPickupDate {
            get {
                return ResourceManager.GetString("RxStatusDateEarlierThanLastPickupDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prescription stop not allowed. Prescription is already expired. To renew the prescription, choose « Renew » shortcut available from the Line of service..
        /// </summary>
        public static string RxStopNotAllowed {
            get {
                return ResourceManager.GetString("RxStopNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You do not have the stop RX privileges. Please ask for stop approval to {0} profils..
        /// </summary>
        public static string SendStopRxAccessDeniedNotification {
            get {
                return ResourceManager.GetString("SendStopRxAccessDeniedNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send to Parata.
        /// </summary>
        public static string SendToParata {
            get {
                return ResourceManager.GetString("SendToParata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sign off missing.
        /// </summary>
        public static string StakeHolderSignOff {
            get {
                return ResourceManager.GetString("StakeHolderSignOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stash mode is enabled on this server.
        /// </summary>
        public static string StashVersion {
            get {
                return ResourceManager.GetString("StashVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronize payment.
        /// </summary>
        public static string SynchronizePayment {
            get {
                return ResourceManager.GetString("SynchronizePayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The total price is 0, do you want to proceed?.
        /// </summary>
        public static string TotalPriceIsZero {
            get {
                return ResourceManager.GetString("TotalPriceIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The product is being transferred to another pharmacy and validations needs to be respected. Please cancel this transfer before changing the price..
        /// </summary>
        public static string TransferOutInOtherPharmacyError {
            get {
                return ResourceManager.GetString("TransferOutInOtherPharmacyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The price is below the product acquisition cost. Are you sure you want to proceed?.
        /// </summary>
        public static string UnitCostBelowAcquisitionCost {
            get {
                return ResourceManager.GetString("UnitCostBelowAcquisitionCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update patient quebec PHN.
        /// </summary>
        public static string UpdatePatientQuebecPhn {
            get {
                return ResourceManager.GetString("UpdatePatientQuebecPhn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to create the transfer request in normal mode? In case of emergency, the refill request from the other pharmacy will be authorized manually..
        /// </summary>
        public static string ValidateProceedAutoRefill {
            get {
                return ResourceManager.GetString("ValidateProceedAutoRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The other prescriptions included in the work order will be waived to avoid double billing with this refill. The work order will stay closed. Are you sure you want to continue?.
        /// </summary>
        public static string ValidateRelatedWorkOrder {
            get {
                return ResourceManager.GetString("ValidateRelatedWorkOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waive and discount notification.
        /// </summary>
        public static string WaiveAndDiscountNotification {
            get {
                return ResourceManager.GetString("WaiveAndDiscountNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waive notification.
        /// </summary>
        public static string WaiveNotification {
            get {
                return ResourceManager.GetString("WaiveNotification", resourceCulture);
            }
        }
    }
}
