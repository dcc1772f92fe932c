using Infrastructure.DataContract.Attributes;
using PrintingTemplateTypeRes = Infrastructure.DataContract.Resources.Enum.PrintingTemplateType;


namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Printing template type.
    /// </summary>
    [EnumResource(typeof(PrintingTemplateTypeRes))]
    public enum PrintingTemplateType : short
    {
        /// <summary>
        /// Thermal label
        /// </summary>
        Label = 0,

        /// <summary>
        /// Refill authorization
        /// </summary>
        RefillAuthorization = 2,

        /// <summary>
        /// Dispill
        /// </summary>
        Dispill = 3,

        /// <summary>
        /// Prescription list
        /// </summary>
        PrescriptionList = 4,

        /// <summary>
        /// Fax cover page
        /// </summary>
        FaxCoverPage = 6,

        /// <summary>
        /// TorsaTro Label
        /// </summary>
        TorsaTroLabel = 7,

        /// <summary>
        /// Paper prescription. 
        /// </summary>
        PaperPrescription = 8,

        /// <summary>
        /// Reference Report. 
        /// </summary>
        ReferenceReport = 9,

        /// <summary>
        /// Dispense information 
        /// </summary>
        DispenseInformation = 10,

        /// <summary>
        /// Patient label thermal
        /// </summary>
        PatientLabel = 11,

        /// <summary>
        /// Laser standard Label
        /// </summary>
        LaserLabel = 15,

        /// <summary>
        /// Transfer out
        /// </summary>
        TransferOut = 17,

        /// <summary>
        /// laser receipt
        /// </summary>
        LaserReceipt = 18,

        /// <summary>
        /// EcoPill
        /// </summary>
        EcoPill = 19,

        /// <summary>
        /// DistriMedic
        /// </summary>
        DistriMedic = 20,

        /// <summary>
        /// DistriMedic Letter
        /// </summary>
        DistriMedicLetter = 21,

        /// <summary>
        /// Schedule narcotics list
        /// </summary>
        ScheduleList = 22,

        /// <summary>
        /// Scanned image.
        /// </summary>
        ScannedImage = 23,

        /// <summary>
        /// Thermal label - Summary format
        /// </summary>
        ThermalReceiptSummary = 24,

        /// <summary>
        /// Laser receipt - Summary format
        /// </summary>
        LaserReceiptSummary = 25,

        /// <summary>
        /// The compound breadown
        /// </summary>
        CompoundBreakdownList = 26,

        /// <summary>
        /// The electronic refill authorization
        /// </summary>
        ElectronicRefillAuthorization = 27,

        /// <summary>
        /// Dispill Decoded Sig
        /// </summary>
        DispillDecodedSig = 28,

        /// <summary>
        /// The numbers are explicit and have gaps, for example 29, 52 and 1 to 14 only partly used,
        /// so a new template must take an unused number and must never reuse or renumber an
        /// existing one.
        /// </summary>
        DispillPatientPicture = 30,

        Preparation = 31,

        Jones = 32,

        JonesWithDecodedSig = 33,

        /// <summary>
        /// Follow Up
        /// </summary>
        FollowUp = 34,

        /// <summary>
        /// MedicationAdministrationRecord
        /// </summary>
        MedicationAdministrationRecord = 35,

        /// <summary>
        /// PillboxJustification
        /// </summary>
        PillboxJustification = 36,

        DispillSimplifiedInformation = 37,

        DistriMedicSimplifiedInformationA4 = 38,

        DistriMedicSimplifiedInformationLetter = 39,

        EcoPillSimplifiedInformation = 40,

        EcoPillDecodedSig = 41,

        JonesRegular = 42,

        DistriMedicDecodedSigA4 = 43,

        DistriMedicDecodedSigLetter = 44,

        /// <summary>
        /// Medication Administration Record (Landscape mode)
        /// </summary>
        MedicationAdministrationRecordLandscape = 45,

        /// <summary>
        /// Compound Preparation Sheet
        /// </summary>
        CompoundPreparationSheet = 46,

        Notes = 47,

        /// <summary>
        /// CONSENT
        /// </summary>
        Consent = 48,

        /// <summary>
        /// AuthorizationCodeRequest
        /// </summary>
        AuthorizationCodeRequest = 49,

        /// <summary>
        /// AuthorizationCodeRequestForSpecificProduct
        /// </summary>
        AuthorizationCodeRequestForSpecificProduct = 50,

        /// <summary>
        /// TorsaTro Delivery Label
        /// </summary>
        TorsaTroDeliveryLabel = 51,

        /// <summary>
        /// The Alt templates run from 53 to 61 as one contiguous block.
        /// </summary>
        ThermalReceiptAlt = 53,

        DosettAlt = 54,

        VerbalRxFilingCardAlt = 55,

        TransferInFilingCardAlt = 56,

        NarcoticsRxFilingCardAlt = 57,

        ThermalReceiptSummaryAlt = 58,

        DosettDecodedSigAlt = 59,

        DeliveryReceiptAlt = 60,

        MedicationCardAlt = 61,

        /// <summary>
        /// AlrezaLabel
        /// </summary>
        AlrezaLabel = 62,

        /// <summary>
        /// Jones Flex Rx (Dosette)
        /// </summary>
        JonesFlexRx = 63,

        /// <summary>
        /// Jones Flex Rx Light (Dosette)
        /// </summary>
        JonesFlexRxLight = 64,

        /// <summary>
        /// Compliance Pack
        /// </summary>
        CompliancePack = 65,

        /// <summary>
        /// Agenda List
        /// </summary>
        AgendaList = 66,

        /// <summary>
        /// Patient Advices
        /// </summary>
        PatientAdvices = 67,

        /// <summary>
        /// Tax receipt
        /// </summary>
        TaxReceipt = 68,

        /// <summary>
        /// Laser tax receipt
        /// </summary>
        LaserTaxReceipt = 69,

        /// <summary>
        /// LabResults
        /// </summary>
        LabResults = 70,

        /// <summary>
        /// Opioid leaflet in French
        /// </summary>
        OpioidLeaflet_FR = 71,

        /// <summary>
        /// Opioid leaflet in English
        /// </summary>
        OpioidLeaflet_EN = 72,

        ChronicServiceJustification = 73,

        /// <summary>
        /// The printing template of the care plan
        /// </summary>
        CarePlan = 74,

        /// <summary>
        /// Pdf from HTML/Text from the supported type 
        /// </summary>
        Pdf = 75,

        PharmaceuticalAssessmentOtcFilingCard = 76,

        /// <summary>
        /// Vaccination Form
        /// </summary>
        VaccinationForm = 77,

        /// <summary>
        /// Delivery Label
        /// </summary>
        DeliveryLabel = 78,

        /// <summary>
        /// Proof Of Vaccination
        /// </summary>
        ProofOfVaccination = 79,

        /// <summary>
        /// Pharmaconnect Registration Leaflet
        /// </summary>
        PharmaConnectRegistrationLeaflet = 80,

        /// <summary>
        /// Pharmaconnect Registration Label
        /// </summary>
        PharmaConnectRegistrationLabel = 81,

        /// <summary>
        /// Pharmaconnect Appointment Website Label
        /// </summary>
        PharmaConnectAppointmentWebsiteLabel = 82,

        /// <summary>
        /// Thermal receipt with disclaimer
        /// </summary>
        ThermalReceiptDisclaimer = 83,

        /// <summary>
        /// Proffessional Communication
        /// </summary>
        ProfessionalCommunication = 84,

        /// <summary>
        /// The printing template of the WorkOrderDeliveryReceiptAlt
        /// </summary>
        WorkOrderDeliveryReceiptAlt = 85,

        /// <summary>
        /// The printing template of the WorkOrderDeliveryLabel
        /// </summary>
        WorkOrderDeliveryLabel = 86,

        /// <summary>
        /// Group Patient List
        /// </summary>
        GroupPatientList = 87,

        /// <summary>
        /// PreAuthorizedRefillProgram
        /// </summary>
        PreAuthorizedRefillProgram = 88,

        /// <summary>
        /// PatientFileNotes
        /// </summary>
        PatientFileNotes = 89,

        /// <summary>
        /// Custom label
        /// </summary>
        CustomLabel = 90,

        /// <summary>
        /// None is 999 rather than 0, because 0 is already Label. A default-initialized value of
        /// this type therefore means Label, not None.
        /// </summary>
        None = 999,

        /// <summary>
        /// Small label template
        /// </summary>
        SmallLabelTemplate = 91,

        /// <summary>
        /// Flat label template
        /// </summary>
        FlatLabelTemplate = 92,

        /// <summary>
        /// Classic label template
        /// </summary>
        ClassicLabelTemplate = 93,

        /// <summary>
        /// Standard label template
        /// </summary>
        StandardLabelTemplate = 94,

        /// <summary>
        /// Advanced label template
        /// </summary>
        AdvancedLabelTemplate = 95,

        /// <summary>
        /// Tube label template
        /// </summary>
        TubeLabelTemplate = 96,

        /// <summary>
        /// Infusion label template
        /// </summary>
        InfusionLabelTemplate = 97,

        /// <summary>
        /// Multipage fax, laid out in landscape
        /// </summary>
        FaxMultipage = 98,
        NONRXRECEIPTTHERMAL = 99,
        MedicationCarePlan = 100,
        PatientCarePlanNote = 101,
        PatientLabTestDSQ = 102,
        BATCHDELIVERYFORM = 103
    }
}
