/*
 * Lists the field widths of the legacy SynMed record layout as short values, matching the
 * alignments in SynMedLegacyFormat for every name both classes share. Because string.Format
 * alignment pads but never cuts, these numbers are what must be used wherever a value has to be
 * limited to its field before formatting.
 */
namespace Pharmacy.Dispensing.SynMed.Constants
{
    public class SynMedLegacyLength
    {
        public SynMedLegacyLength()
        {
        }

        /// <summary>
        /// These are mutable static fields, like those in the other constant classes. Changing one
        /// without changing the matching alignment in SynMedLegacyFormat makes padding and length
        /// disagree.
        /// </summary>
        public static short RECORD_TYPE = 1;
        public static short ADMINISTRATION_DATE = 10;
        public static short ADMINISTRATION_TIME = 11;
        public static short LOCAL_DRUG_ID = 15;
        public static short DRUG_QUANTITY = 10;
        public static short PRESCRIPTION_NUMBER = 15;
        public static short PATIENT_ID = 10;
        public static short PATIENT_FULL_NAME = 40;
        public static short PATIENT_LANGUAGE = 3;
        public static short PATIENT_FIRST_NAME = 20;
        public static short PATIENT_LAST_NAME = 20;
        public static short PATIENT_MOTHER_LAST_NAME = 20;
        public static short PATIENT_ADDRESS = 50;
        public static short INSTITUTION_NAME = 30;
        public static short INSTITUTION_UNIT_NAME = 25;
        public static short INSTITUTION_FLOOR_LEVEL = 15;
        public static short INSTITUTION_ROOM_NUMBER = 15;
        public static short INSTITUTION_BED_NUMBER = 15;
        public static short PHYSICIAN_NAME = 25;
        public static short PHYSICIAN_LICENCE = 15;
        public static short PHARMACIST_NAME = 25;
        public static short REFILL_QUANTITY = 3;
        public static short FIRST_REFILL_DATE = 10;
        public static short LAST_REFILL_DATE = 10;
        public static short PRESCRIPTION_INSTRUCTION = 75;
        public static short PRESCRIPTION_COMMENT = 25;
        public static short PRESCRIPTION_EXPIRATION_DATE = 35;
        public static short GROUP_TITLE = 8;
        public static short CARD_NOTE_01 = 30;
        public static short CARD_NOTE_0 = 30;
        public static short CELL_NOTE = 30;
        public static short PHARMACY_ACCREDITATION_NUMBER = 30;
        public static short PRODUCT_DINFMT = 3;
        public static short PRODUCT_AAC = 10;
        public static short PRODUCT_PVG = 10;
        public static short PHARMACY_NAME = 25;
        public static short PHARMACY_ADDRESS = 50;
        /// <summary>
        /// The entries below are not in the same order as in SynMedLegacyFormat, and there is no
        /// entry for FREESPACE or PHARMACY_ADDRESS_2, so look fields up by name.
        /// </summary>
        public static short PRODUCT_MARKUP_TYPE = 1;
        public static short FORMAT = 7;
        public static short UPC = 15;
        public static short COUNT_XPILL = 10;

    }
}
