/*
 * Holds the string codes written into SynMed records: a set of suffix codes with a leading hyphen,
 * and a table of record type codes. Every member is static, so the empty public constructor
 * creates an instance with no state, and callers read the fields through the class name.
 */
namespace Pharmacy.Dispensing.SynMed.Constants
{
    public class SynMedConstant
    {
        public SynMedConstant()
        {
        }

        /// <summary>
        /// These are public static fields, not const or readonly, so any code can reassign one at
        /// run time and every later reader sees the change.
        /// </summary>
        public static string QUARTER = "-41";
        public static string THREE_QUARTS = "-43";
        public static string HALF = "-21";
        public static string THIRD = "-31";
        public static string TIER_TWO = "-32";

        /// <summary>
        /// RECORD_TYPE_NONE is the only non-numeric record type code. Each code in the table is
        /// distinct, so a code maps back to exactly one name.
        /// </summary>
        public static string RECORD_TYPE_NONE = "N/A";
        public static string RECORD_TYPE_DISPILL = "1";
        public static string RECORD_TYPE_DISPILL_28 = "5";
        public static string RECORD_TYPE_DISPILL_HYBRID_7 = "27";
        public static string RECORD_TYPE_DISPILL_HYBRID_28 = "28";
        public static string RECORD_TYPE_MANREX = "3";
        public static string RECORD_TYPE_JONES = "4";
        public static string RECORD_TYPE_JONES_28 = "31";
        public static string RECORD_TYPE_QUBE_JONES_7 = "18";
        public static string RECORD_TYPE_QUBE_JONES_28 = "19";
        public static string RECORD_TYPE_ECOPILL_7 = "21";
        public static string RECORD_TYPE_ECOPILL_28 = "29";
        public static string RECORD_TYPE_DISTRIMEDIC_7 = "25";
        public static string RECORD_TYPE_DISTRIMEDIC_28 = "26";
        public static string RECORD_TYPE_DISTRIMEDIC_ALV_7 = "34";
        public static string RECORD_TYPE_DISTRIMEDIC_ALV_28 = "35";
        public static string RECORD_TYPE_DRUG_PACKAGE_7 = "16";
        public static string RECORD_TYPE_DRUG_PACKAGE_31 = "17";
        public static string RECORD_TYPE_FLEX_RX_7 = "32";
        public static string RECORD_TYPE_FLEX_RX_28 = "33";
        public static string RECORD_TYPE_MOT_35 = "15";
        public static string RECORD_TYPE_MTS_31 = "6";
        public static string RECORD_TYPE_MTS_7 = "9";
        public static string RECORD_TYPE_MTS_LS_7 = "22";
        public static string RECORD_TYPE_MTS_LS_28 = "23";
        public static string RECORD_TYPE_MTS_30 = "24";
        public static string RECORD_TYPE_RX_MAP_7 = "20";
    }
}
