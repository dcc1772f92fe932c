/*
 * Incident events numbered explicitly from Undefined at 0 to DeliberateAlteration at 38, with no
 * gaps. Values 1 to 25 carry no attribute. Every value from 26 to 38 carries the
 * ConfidentialityBreach attribute, so code that reads that attribute can tell the two sets apart.
 * IncidentType also has a member named ConfidentialityBreach.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.IncidentEvent))]
    public enum IncidentEvent
    {
        /// <summary>
        /// Undefined is 0, the default for an unset event.
        /// </summary>
        Undefined = 0,
        WrongDrug = 1,
        WrongQuantity = 2,
        WrongDosage = 3,
        ExpiredDrugOrProduct = 4,
        WrongPackaging = 5,
        WrongBatchNumber = 6,
        WrongExpiryDateForPackaging = 7,
        WrongIdOrLabel = 8,
        MissingDrug = 9,
        WrongUser = 10,
        AlteredDrug = 11,
        WrongLocation = 12,
        WrongVolumeOrWeightMeasurement = 13,
        WrongQuantityPerCellOrPouch = 14,
        WrongDosageForm = 15,
        WrongDrugFormulation = 16,
        QuotaExceeded = 17,
        WrongAdministrationTime = 18,
        PoorPrinting = 19,
        WrongQuantityInSheet = 20,
        WrongUseOfRequiredSpecificSupplies = 21,
        UnauthorizedProduct = 22,
        WrongLockerOnUnit = 23,
        WrongBusiness = 24,
        WrongDrugDescription = 25,

        /// <summary>
        /// Every member from here to the end is tagged ConfidentialityBreach; a new breach event
        /// needs the same attribute to join this set, and 39 is the next free value.
        /// </summary>
        [ConfidentialityBreach]
        DataTheft = 26,
        [ConfidentialityBreach]
        DataLoss = 27,
        [ConfidentialityBreach]
        Ransomware = 28,
        [ConfidentialityBreach]
        Phising = 29,
        [ConfidentialityBreach]
        Cyberattack = 30,
        [ConfidentialityBreach]
        HumanError = 31,
        [ConfidentialityBreach]
        AccidentalDisclosure = 32,
        [ConfidentialityBreach]
        DeliberateDisclosureWithoutAuthorization = 33,
        [ConfidentialityBreach]
        TechnicalFailure = 34,
        [ConfidentialityBreach]
        UnauthorizedConsultation = 35,
        [ConfidentialityBreach]
        DeliberateCommunicationWithoutAuthorization = 36,
        [ConfidentialityBreach]
        AccidentalCommunication = 37,
        [ConfidentialityBreach]
        DeliberateAlteration = 38,

        /*
         * Usage: To add an IncidentEvent, simply add the next ID in this enumeration with 
         * it's corresponding key in the Resx. 
         */
    }
}
