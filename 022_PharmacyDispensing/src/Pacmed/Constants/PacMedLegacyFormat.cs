/*
 * Holds fixed-width layout settings for a legacy text record: composite format strings that pad
 * each field, and matching widths. Each "{0, -N}" string left-aligns its argument and pads it with
 * spaces to N characters, so string.Format("{0, -8}", "ABC") gives "ABC" followed by five spaces.
 * Alignment never cuts longer values, so a 12-character value stays 12 characters.
 * PacMedLegacyLength repeats the same N as a short for most fields, so callers can check or trim a
 * value before padding it.
 */
namespace Pharmacy.Dispensing.Pacmed.Constants
{
    public class PacMedLegacyFormat
    {
        /// <summary>
        /// Produces exactly eight digits, which fills the eight-character ADMINISTRATION_DATE and
        /// PRESCRIPTION_EXPIRATION_DATE widths.
        /// </summary>
        public static string DATE = "yyyyMMdd";

        /// <summary>
        /// Hours on the 24-hour clock plus minutes give four digits, matching the four-character
        /// ADMINISTRATION_TIME width.
        /// </summary>
        public static string TIME = "HHmm";

        /// <summary>
        /// Custom numeric format: 5.5 renders as "005.50", and values of 1000 or more gain extra
        /// integer digits rather than being cut.
        /// </summary>
        public static string COST_FORMAT = "000.00";

        public static string PATIENT_FULL_NAME = "{0, -60}";

        public static string LOCAL_DRUG_ID = "{0, -30}";

        public static string ADMINISTRATION_DATE = "{0, -8}";

        public static string ADMINISTRATION_TIME = "{0, -4}";

        public static string DRUG_QUANTITY = "{0, -6}";

        public static string PRESCRIPTION_NUMBER = "{0, -60}";

        public static string PRESCRIPTION_INSTRUCTION = "{0, -230}";

        public static string PATIENT_MOTHER_LAST_NAME = "{0, -25}";

        public static string INSTITUTION_NAME = "{0, -30}";

        public static string INSTITUTION_FLOOR_LEVEL = "{0, -2}";

        public static string INSTITUTION_ROOM_NUMBER = "{0, -8}";

        public static string INSTITUTION_BED_NUMBER = "{0, -20}";

        public static string PATIENT_ID = "{0, -30}";

        public static string PATIENT_ADDRESS = "{0, -25}";

        public static string PATIENT_CITY = "{0, -25}";

        public static string PHYSICIAN_NAME = "{0, -25}";

        public static string CPRN = "{0, -1}";

        public static string PRODUCT_DINFMT = "{0, -3}";

        public static string PRODUCT_AAC = "{0, -10}";

        public static string PRODUCT_PVG = "{0, -10}";

        public static string PRODUCT_MARKUP_TYPE = "{0, -1}";

        public static string PHARMACY_NAME = "{0, -25}";

        public static string PHARMACY_ADDRESS = "{0, -50}";

        public static string PHARMACY_ADDRESS_2 = "{0, -50}";

        public static string REFILL_QUANTITY = "{0, -10}";

        public static string PRESCRIPTION_EXPIRATION_DATE = "{0, -8}";

        public static string PACMED_FIELD = "{0, -1}";

        public static string IS_EMAR = "{0, -1}";

        public static string EMAR_ID = "{0, -6}";
    }

    /// <summary>
    /// Each width here must equal the N in the matching format string above. Changing one without
    /// the other makes the padded field length disagree with the checked length.
    /// </summary>
    public class PacMedLegacyLength
    {
        public static short PATIENT_FULL_NAME = 60;

        public static short LOCAL_DRUG_ID = 30;

        public static short ADMINISTRATION_DATE = 8;

        public static short ADMINISTRATION_TIME = 4;

        public static short DRUG_QUANTITY = 6;

        public static short PRESCRIPTION_NUMBER = 60;

        public static short PRESCRIPTION_INSTRUCTION = 230;

        public static short PATIENT_MOTHER_LAST_NAME = 25;

        public static short INSTITUTION_NAME = 30;

        public static short INSTITUTION_FLOOR_LEVEL = 2;

        public static short INSTITUTION_ROOM_NUMBER = 8;

        public static short INSTITUTION_BED_NUMBER = 20;

        public static short PATIENT_ID = 30;

        public static short PATIENT_ADDRESS = 25;

        public static short PATIENT_CITY = 25;

        public static short PHYSICIAN_NAME = 25;

        public static short CPRN = 1;

        public static short PRODUCT_DINFMT = 3;

        public static short PRODUCT_AAC = 10;

        public static short PRODUCT_PVG = 10;

        public static short PRODUCT_MARKUP_TYPE = 1;

        public static short PHARMACY_NAME = 25;

        public static short PHARMACY_ADDRESS = 50;

        public static short REFILL_QUANTITY = 10;

        public static short PRESCRIPTION_EXPIRATION_DATE = 8;

        public static short PACMED_FIELD = 1;

        public static short EMAR_ID = 6;
    }
}
