/*
 * Serializable wrapper holding an array of prescription service claim result entries.
 */
using System.Runtime.Serialization;



namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Class RxPrescriptionServiceClaimResult.
   /// </summary>
   [DataContract]
   public class RxPrescriptionServiceClaimResult
   {
      /// <summary>
      /// Stays null when RxOtherDetailDataContext's constructor creates this wrapper.
      /// </summary>
      [DataMember]
      public PrescriptionServiceClaimResultDataContract[] PrescriptionServiceClaimResult { get; set; }
   }
}
