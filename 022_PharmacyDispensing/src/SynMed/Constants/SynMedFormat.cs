/*
 * Supplies the format strings used to lay out SynMed record fields: custom date, time and numeric
 * patterns, plus one composite format string per field whose alignment sets that field's width.
 * Every width here equals the width of the same-named field in SynMedLength, so the two classes
 * must be changed together. As in the other constant classes, the members are mutable static
 * fields and the constructor does nothing.
 */
namespace Pharmacy.Dispensing.SynMed.Constants
{
    public class SynMedFormat
    {
        public SynMedFormat()
        {
        }

        public static string GroupSuffix = "G_";
        /// <summary>
        /// These are custom DateTime patterns. HH gives 24-hour hours, so an afternoon time is
        /// written as 14:07:00 rather than 02:07:00.
        /// </summary>
        public static string DATE = "yyyy-MM-dd";
        public static string TIME = "HH:mm:ss";
        /// <summary>
        /// Custom numeric pattern with at least one integer digit and exactly four decimals: 3.5
        /// becomes 3.5000 and 12 becomes 12.0000.
        /// </summary>
        public static string COST_FORMAT = "0.0000";
        /// <summary>
        /// A negative alignment left-justifies and pads with spaces up to the width, so
        /// string.Format with this pattern and the value 1 yields 1 followed by four spaces. Spaces
        /// between the comma and the number are ignored by the parser. Padding never shortens a
        /// value, so an input longer than the width comes out at its full length.
        /// </summary>
        public static string RECORD_TYPE = "{0,  -5}";
        public static string ADMINISTRATION_DATE = "{0, -10}";
        public static string ADMINISTRATION_TIME = "{0, -11}";
        public static string LOCAL_DRUG_ID = "{0, -15}";
        public static string DRUG_QUANTITY = "{0, -10}";
        public static string DRUG_DESCRIPTION = "{0, -75}";
        public static string DISPLAY_NAME = "{0, -75}";
        /// <summary>
        /// A positive alignment right-justifies instead. With width 1, any non-empty value is
        /// already wide enough and passes unchanged, while an empty one becomes a single space.
        /// </summary>
        public static string EXTERNAL_DRUG_FLAG = "{0,   1}";
        public static string NOT_IN_BLISTER = "{0,   1}";
        public static string PRESCRIPTION_NUMBER = "{0, -15}";
        public static string PATIENT_ID = "{0, -10}";
        public static string PATIENT_FULL_NAME = "{0, -50}";
        public static string PATIENT_LANGUAGE = "{0,  -3}";
        public static string PATIENT_FIRST_NAME = "{0, -25}";
        public static string PATIENT_LAST_NAME = "{0, -25}";
        public static string PATIENT_MOTHER_LAST_NAME = "{0, -20}";
        public static string PATIENT_ADDRESS = "{0, -50}";
        public static string PATIENT_CITY = "{0, -50}";
        public static string PATIENT_STATE = "{0, -50}";
        public static string PATIENT_ZIP_CODE = "{0, -25}";
        public static string PATIENT_COUNTRY = "{0, -50}";
        public static string PATIENT_BIN_NUMBER = "{0, -10}";
        public static string PATIENT_PHONE_NUMBER = "{0, -25}";
        public static string PATIENT_BIRTH_DATE = "{0, -10}";
        public static string PATIENT_WITH_PRN = "{0,   1}";
        public static string QTY_PER_ADMINISTRATION = "{0, -10}";
        public static string ADMINISTRATION_PER_DAY = "{0, -10}";
        public static string DAY_LAPSE = "{0, -10}";
        public static string PERIOD_NAME = "{0,  -8}";
        public static string PERIOD_BEGINNING_TIME = "{0, -11}";
        public static string PERIOD_ENDING_TIME = "{0, -11}";
        public static string PERIOD_ORDER  = "{0, -10}";
        public static string IS_HOUR_DRIVEN = "{0,  -1}";
        public static string INSTITUTION_NAME = "{0, -30}";
        public static string INSTITUTION_UNIT_NAME = "{0, -25}";
        public static string INSTITUTION_FLOOR_LEVEL = "{0, -15}";
        public static string INSTITUTION_ROOM_NUMBER = "{0, -15}";
        public static string INSTITUTION_BED_NUMBER = "{0, -15}";
        public static string PHYSICIAN_NAME = "{0, -25}";
        public static string PHYSICIAN_LICENCE = "{0, -15}";
        public static string PHARMACIST_NAME = "{0, -25}";
        public static string REFILL_QUANTITY = "{0,  -8}";
        public static string FIRST_REFILL_DATE = "{0, -10}";
        public static string LAST_REFILL_DATE = "{0, -10}";
        public static string COST = "{0, -10}";
        public static string PRESCRIPTION_INSTRUCTION = "{0, -90}";
        public static string PRESCRIPTION_COMMENT = "{0, -75}";
        public static string REORDER_NUMBER = "{0, -25}";
        public static string INSTRUCTION_REASON = "{0, -35}";
        public static string GROUP_TITLE = "{0, -50}";
        public static string CARD_NOTE_01 = "{0, -35}";
        public static string CARD_NOTE_0 = "{0, -35}";
        public static string CELL_NOTE = "{0, -35}";
        public static string PHARMACY_ACCREDITATION_NUMBER = "{0, -35}";
        public static string ORDER_ID = "{0, -10}";
        public static string CYCLE_BASE_DATE = "{0, -10}";
        public static string CYCLE_LENGTH = "{0, -10}";
        public static string CYCLE_FIRST_DAY_FIXED = "{0,   1}";
        public static string PERIOD_NAME_01 = "{0,  -8}";
        public static string PERIOD_NAME_02 = "{0,  -8}";
        public static string PERIOD_NAME_03 = "{0,  -8}";
        public static string PERIOD_NAME_04 = "{0,  -8}";
        public static string OME_MAR_DOSE_ID = "{0, -20}";
        public static string ONE_MAR_WEB_SITE = "{0,-150}";

    }
}
