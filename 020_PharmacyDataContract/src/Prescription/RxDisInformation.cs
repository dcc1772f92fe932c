/*
 * Serializable data contract carrying a single DisPrescriptionSpecific payload.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
   [DataContract]
   public class RxDisInformation
   {
      [DataMember]
      public DisPrescriptionSpecificDataContract DisPrescriptionSpecific { get; set; }
   }
}
