using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Format des emballages Compliance
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.CompliancePackPrintingFormat))]
    public enum CompliancePackPrintingFormat : ulong
    {
        /// <summary>
        /// This is a ulong flags type. The single bits sit in three separate ranges: bits 0 to 10,
        /// bits 32 to 35 and bits 48 to 61. Only combinations of these bits are valid.
        /// </summary>
        None = 0x0000000000000000,

        /// <summary>
        /// Décodage du sig
        /// </summary>
        DecodedSig = 0x0000000000000001,

        /// <summary>
        /// Apparence produit
        /// </summary>
        DrugAppearance = 0x0000000000000002,

        /// <summary>
        /// Indication maladie
        /// </summary>
        Indication = 0x0000000000000004,

        /// <summary>
        /// Format simplifié 
        /// </summary>
        Simplified = 0x0000000000000008,

        /// <summary>
        /// Administration, orientation and cell layouts of the pack templates.
        /// </summary>
        Trough = 0x0000000000000010,
        Default = 0x0000000000000020,
        FilledAZ15Cells = 0x0000000000000040,
        Portrait = 0x0000000000000080,
        ByColumns = 0x0000000000000100,
        JonesCells = 0x0000000000000200,

        /// <summary>
        /// A bitmap image, as the template preview asks.
        /// </summary>
        Bmp = 0x0000000000000400,
        /// <summary>
        /// A4 blister pack sheet.
        /// </summary>
        A4_Blister = 0x0000000000000800,

        /// <summary>
        /// Pictogrammes
        /// </summary>
        Pictograms = 0x0000000100000000,

        /// <summary>
        /// Format regulier
        /// </summary>
        Regular = 0x0000000200000000,

        /// <summary>
        /// Photo du patient 
        /// </summary>
        PatientPicture = 0x0000000400000000,

        /// <summary>
        /// Nom du produit (en anglais ou en français seulement)
        /// </summary>
        MedicationName = 0x0000000800000000,

        /// <summary>
        /// Prn avec date 
        /// </summary>
        RegularDisposition = 0x0001000000000000,

        /// <summary>
        /// Format Unidose
        /// </summary>
        Unidose = 0x0002000000000000,

        /// <summary>
        /// Format Multidose
        /// </summary>
        Multidose = 0x0004000000000000,

        /// <summary>
        /// Condensed 
        /// </summary>
        Condensed = 0x0008000000000000,

        /// <summary>
        /// Layouts that the format lists never offer.
        /// </summary>
        ShadedBoxes = 0x0010000000000000,
        Tabular = 0x0020000000000000,
        Classical = 0x0040000000000000,
        CareNotesForHandicapManagementGroup = 0x0080000000000000,
        CareNotesForIpsaGroup = 0x0100000000000000,
        TreatmentForm = 0x0200000000000000,

        /// <summary>
        /// Format Prn
        /// </summary>
        Prn = 0x0400000000000000,

        /// <summary>
        /// Hoa 
        /// </summary>
        Hoa = 0x1000000000000000,

        /// <summary>
        /// Format Poa
        /// </summary>
        Poa = 0x2000000000000000,

        /// <summary>
        /// The named combinations are ORs of the single flags, for example DrugAppearance |
        /// MedicationName = 0x0000000800000002. Because they are composites, a HasFlag test on a
        /// combined name only passes when all of its bits are set.
        /// </summary>
        DrugAppearanceMedicationName = DrugAppearance | MedicationName,

        DrugAppearancePatientPicture = DrugAppearance | PatientPicture,

        DrugAppearancePictograms = DrugAppearance | Pictograms,

        DrugAppearanceDecodedSig = DrugAppearance | DecodedSig,

        /// <summary>
        /// 0x2 | 0x1 | 0x800000000 gives 0x0000000800000003.
        /// </summary>
        DrugAppearanceDecodedSigMedicationName = DrugAppearance | DecodedSig | MedicationName,

        DrugAppearanceDecodedSigPatientPicture = DrugAppearance | DecodedSig | PatientPicture,

        DrugAppearanceDecodedSigPictograms = DrugAppearance | DecodedSig | Pictograms,

        DrugAppearanceDecodedSigIndication = DrugAppearance | DecodedSig | Indication,

        DrugAppearanceDecodedSigIndicationMedicationName = DrugAppearance | DecodedSig | Indication | MedicationName,

        DrugAppearanceDecodedSigIndicationPictograms = DrugAppearance | DecodedSig | Indication | Pictograms,

        DrugAppearanceDecodedSigIndicationPatientPicture = DrugAppearance | DecodedSig | Indication | PatientPicture,

        DrugAppearanceIndication = DrugAppearance | Indication,

        DrugAppearanceIndicationMedicationName = DrugAppearance | Indication | MedicationName,

        DrugAppearanceIndicationPatientPicture = DrugAppearance | Indication | PatientPicture,

        DrugAppearanceIndicationPictograms = DrugAppearance | Indication | Pictograms,

        DecodedSigMedicationName = DecodedSig | MedicationName,

        DecodedSigPatientPicture = DecodedSig | PatientPicture,

        DecodedSigPictograms = DecodedSig | Pictograms,

        DecodedSigIndication = DecodedSig | Indication,

        DecodedSigIndicationMedicationName = DecodedSig | Indication | MedicationName,

        DecodedSigIndicationPatientPicture = DecodedSig | Indication | PatientPicture,

        DecodedSigIndicationPictograms = DecodedSig | Indication | Pictograms,

        IndicationMedicationName = Indication | MedicationName,

        IndicationPatientPicture = Indication | PatientPicture,

        IndicationPictograms = Indication | Pictograms,

        MedicationNamePatientPicture = MedicationName | PatientPicture,

        SimplifiedMedicationName = Simplified | MedicationName,

        SimplifiedPatientPicture = Simplified | PatientPicture,

        SimplifiedPictograms = Simplified | Pictograms,

        /// <summary>
        /// 0x8 | 0x0400000000000000 gives 0x0400000000000008.
        /// </summary>
        SimplifiedPrn = Simplified | Prn
    }
}
