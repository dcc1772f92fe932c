/*
 * Holds the format strings for the legacy SynMed record layout. They are built the same way as in
 * SynMedFormat, with different and often narrower fields, and follow the same pattern of mutable
 * static fields and an empty constructor. Where a field name also appears in SynMedLegacyLength,
 * the widths agree; Count_XPILL pairs with COUNT_XPILL. FREESPACE and PHARMACY_ADDRESS_2 have no
 * length entry.
 */
namespace Pharmacy.Dispensing.SynMed.Constants
{
    public class SynMedLegacyFormat
    {
        public SynMedLegacyFormat()
        {
        }

        public static string GroupSuffix = "G_";
        /// <summary>
        /// Eight-digit dates with no separators and times without seconds, both shorter than the
        /// matching SynMedFormat patterns.
        /// </summary>
        public static string DATE = "yyyyMMdd";
        public static string TIME = "HH:mm";
        /// <summary>
        /// Integer pattern padded with zeros to at least three digits: 7 gives 007, 7.6 rounds to
        /// 008, and 1234 keeps all four digits.
        /// </summary>
        public static string COST_FORMAT = "000";
        /// <summary>
        /// A one-character record type field, against five in SynMedFormat; the alignment does not
        /// truncate a longer code.
        /// </summary>
        public static string RECORD_TYPE= "{0,  -1}";
        public static string ADMINISTRATION_DATE = "{0, -10}";
        public static string ADMINISTRATION_TIME = "{0, -11}";
        public static string LOCAL_DRUG_ID = "{0, -15}";
        public static string DRUG_QUANTITY = "{0, -10}";
        public static string PRESCRIPTION_NUMBER = "{0, -15}";
        public static string PATIENT_ID = "{0, -10}";
        public static string PATIENT_FULL_NAME = "{0, -40}";
        public static string PATIENT_LANGUAGE = "{0,  -3}";
        public static string PATIENT_FIRST_NAME = "{0, -20}";
        public static string PATIENT_LAST_NAME = "{0, -20}";
        public static string PATIENT_MOTHER_LAST_NAME = "{0, -20}";
        public static string PATIENT_ADDRESS = "{0, -50}";
        public static string INSTITUTION_NAME = "{0, -30}";
        public static string INSTITUTION_UNIT_NAME = "{0, -25}";
        public static string INSTITUTION_FLOOR_LEVEL = "{0, -15}";
        public static string INSTITUTION_ROOM_NUMBER = "{0, -15}";
        public static string INSTITUTION_BED_NUMBER = "{0, -15}";
        public static string PHYSICIAN_NAME = "{0, -25}";
        public static string PHYSICIAN_LICENCE = "{0, -15}";
        public static string PHARMACIST_NAME = "{0, -25}";
        public static string REFILL_QUANTITY = "{0,  -3}";
        public static string FIRST_REFILL_DATE = "{0, -10}";
        public static string LAST_REFILL_DATE = "{0, -10}";
        public static string PRESCRIPTION_INSTRUCTION = "{0, -75}";
        public static string PRESCRIPTION_COMMENT = "{0, -25}";
        /// <summary>
        /// GROUP_TITLE is only eight characters wide here, against fifty in the current layout.
        /// </summary>
        public static string GROUP_TITLE = "{0, -8}";
        public static string PRESCRIPTION_EXPIRATION_DATE = "{0, -35}";
        public static string CARD_NOTE_01  = "{0, -30}";
        public static string CARD_NOTE_0  = "{0, -30}";
        public static string CELL_NOTE = "{0, -30}";
        public static string PHARMACY_ACCREDITATION_NUMBER = "{0, -30}";
        public static string Count_XPILL = "{0, -10}";
        public static string FORMAT  = "{0, -7}";
        public static string UPC  = "{0, -15}";
        public static string FREESPACE  = "{0, -18}";
        public static string PRODUCT_DINFMT = "{0, -3}";
        public static string PRODUCT_AAC = "{0, -10}";
        public static string PRODUCT_PVG = "{0, -10}";
        public static string PRODUCT_MARKUP_TYPE  = "{0, -1}";
        public static string PHARMACY_NAME = "{0, -25}";
        public static string PHARMACY_ADDRESS= "{0, -50}";
        public static string PHARMACY_ADDRESS_2= "{0, -50}";
    }
}
