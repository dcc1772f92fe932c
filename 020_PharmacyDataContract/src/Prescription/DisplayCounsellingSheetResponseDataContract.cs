/*
 * Serializable response holding counselling sheet print info and three boolean flags, all exposed
 * as data members; it carries no behaviour of its own.
 */
using Pharmacy.DataContract.Vigilance;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisplayCounsellingSheetResponseDataContract
    {
        [DataMember]
        public CounsellingSheetPrintInfo CounsellingSheetPrintInfo { get; set; }

        [DataMember]
        public bool IncludeAuxiliary { get; set; }

        [DataMember]
        public bool UseOriginalPrintInfo { get; set; }

        [DataMember]
        public bool PrintInError { get; set; }
    }
}
