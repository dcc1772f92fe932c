/*
 * Lists the field widths of the current SynMed record layout, one short per field, and every name
 * and value here matches an alignment in SynMedFormat. If fields are placed side by side without
 * separators, summing their widths gives the record's character count. For example, RECORD_TYPE,
 * ADMINISTRATION_DATE and ADMINISTRATION_TIME together take 5 + 10 + 11 = 26 characters. Like the
 * other constant classes, it has only mutable static members and an empty constructor.
 */
using Pharmacy.Dispensing.SynMed.Constants;

namespace Pharmacy.Dispensing.SynMed.Constants
{
    public class SynMedLength
    {
        public SynMedLength()
        {
        }

        /// <summary>
        /// Five characters hold any record type code in SynMedConstant: the numeric codes are at
        /// most two characters and RECORD_TYPE_NONE is three.
        /// </summary>
        public static short RECORD_TYPE = 5;
        public static short ADMINISTRATION_DATE = 10;
        public static short ADMINISTRATION_TIME = 11;
        public static short LOCAL_DRUG_ID = 15;
        public static short DRUG_QUANTITY = 10;
        /// <summary>
        /// A description longer than 75 characters has to be cut to this value before formatting,
        /// since the DRUG_DESCRIPTION alignment only pads shorter text.
        /// </summary>
        public static short DRUG_DESCRIPTION = 75;
        public static short DISPLAY_NAME = 75;
        /// <summary>
        /// The one-character fields here pair with the positive-alignment patterns in SynMedFormat,
        /// where an empty value becomes one space.
        /// </summary>
        public static short EXTERNAL_DRUG_FLAG = 1;
        public static short NOT_IN_BLISTER = 1;
        public static short PRESCRIPTION_NUMBER = 15;
        public static short PATIENT_ID = 10;
        public static short PATIENT_FULL_NAME = 50;
        public static short PATIENT_LANGUAGE = 3;
        public static short PATIENT_FIRST_NAME = 25;
        public static short PATIENT_LAST_NAME = 25;
        public static short PATIENT_MOTHER_LAST_NAME = 20;
        public static short PATIENT_ADDRESS = 50;
        public static short PATIENT_CITY = 50;
        public static short PATIENT_STATE = 50;
        public static short PATIENT_ZIP_CODE = 25;
        public static short PATIENT_COUNTRY = 50;
        public static short PATIENT_BIN_NUMBER = 10;
        public static short PATIENT_PHONE_NUMBER = 25;
        public static short PATIENT_BIRTH_DATE = 10;
        public static short PATIENT_WITH_PRN = 1;
        public static short QTY_PER_ADMINISTRATION = 10;
        public static short ADMINISTRATION_PER_DAY = 10;
        public static short DAY_LAPSE = 10;
        public static short PERIOD_NAME = 8;
        public static short PERIOD_BEGINNING_TIME = 11;
        public static short PERIOD_ENDING_TIME = 11;
        public static short PERIOD_ORDER = 10;
        public static short IS_HOUR_DRIVEN = 1;
        public static short INSTITUTION_NAME = 30;
        public static short INSTITUTION_UNIT_NAME = 25;
        public static short INSTITUTION_FLOOR_LEVEL = 15;
        public static short INSTITUTION_ROOM_NUMBER = 15;
        public static short INSTITUTION_BED_NUMBER = 15;
        public static short PHYSICIAN_NAME = 25;
        public static short PHYSICIAN_LICENCE = 15;
        public static short PHARMACIST_NAME = 25;
        public static short REFILL_QUANTITY = 8;
        public static short FIRST_REFILL_DATE = 10;
        public static short LAST_REFILL_DATE = 10;
        public static short COST = 10;
        public static short PRESCRIPTION_INSTRUCTION = 90;
        public static short PRESCRIPTION_COMMENT = 75;
        public static short REORDER_NUMBER = 25;
        public static short INSTRUCTION_REASON = 35;
        public static short GROUP_TITLE = 50;
        public static short CARD_NOTE_01 = 35;
        public static short CARD_NOTE_0 = 35;
        public static short CELL_NOTE = 35;
        public static short PHARMACY_ACCREDITATION_NUMBER = 35;
        public static short ORDER_ID = 10;
        public static short CYCLE_BASE_DATE = 10;
        public static short CYCLE_LENGTH = 10;
        public static short CYCLE_FIRST_DAY_FIXED = 1;
        public static short PERIOD_NAME_01 = 8;
        public static short PERIOD_NAME_02 = 8;
        public static short PERIOD_NAME_03 = 8;
        public static short PERIOD_NAME_04 = 8;
        public static short OME_MAR_DOSE_ID = 20;
        /// <summary>
        /// ONE_MAR_WEB_SITE is the widest field. The names OME_MAR_DOSE_ID and ONE_MAR_WEB_SITE
        /// differ by one letter and are spelled the same way in SynMedFormat, so references must
        /// use them exactly as written.
        /// </summary>
        public static short ONE_MAR_WEB_SITE = 150;
    }
}
