using System.Runtime.Serialization;



namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Class RxPrescriptionServiceClaimStatus.
   /// </summary>
   [DataContract]
   public class RxPrescriptionServiceClaimStatus
   {
      /// <summary>
      /// Gets or sets the prescription service claim status.
      /// </summary>
      /// <value>The prescription service claim status.</value>
      [DataMember]
      public PrescriptionServiceClaimStatusDataContract[] PrescriptionServiceClaimStatus { get; set; }
   }
}
