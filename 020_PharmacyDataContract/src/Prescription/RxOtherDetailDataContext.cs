using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Class RxOtherDetailDataContext.
   /// </summary>
   [DataContract]
   public class RxOtherDetailDataContext
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="RxOtherDetailDataContext" /> class.
      /// </summary>
      public RxOtherDetailDataContext()
      {
         // The constructor fills every sub-object so that callers building a new context can set
         // nested fields without null checks first.
         Detail = new RxOtherDetails();
         // The coverage card list starts as an empty array, not null, so code that enumerates it
         // on a fresh instance finds zero cards instead of failing.
         SpecialConsiderations = new RxThirdPartySpecialConsiderations
         {
            ApplicableCoverageCards = new PatientCardDataContract[0]
         };

         // Each of the following wrappers starts empty; the arrays inside them are left null until
         // set.
         PrescriptionServiceClaimStatus = new RxPrescriptionServiceClaimStatus();
         PrescriptionServiceClaimResult = new RxPrescriptionServiceClaimResult();
         DispensingOptions = new RxDispensingOptions();
         PharmacyCompliancePacks = new JalleNixCompliancePacks();
         Stakeholders = new RxStakeholders();
         ScannedImages = new RxScannedImages();
         PrescriptionServiceDurResults = new RxPrescriptionServiceDurResults();
      }

      /// <summary>
      /// Gets or sets the detail.
      /// </summary>
      /// <value>The detail.</value>
      [DataMember]
      public RxOtherDetails Detail { get; set; }

      /// <summary>
      /// Gets or sets the special considerations.
      /// </summary>
      /// <value>The special considerations.</value>
      [DataMember]
      public RxThirdPartySpecialConsiderations SpecialConsiderations { get; set; }

      /// <summary>
      /// Gets or sets the prescription service claim status.
      /// </summary>
      /// <value>The prescription service claim status.</value>
      [DataMember]
      public RxPrescriptionServiceClaimStatus PrescriptionServiceClaimStatus { get; set; }


      /// <summary>
      /// Gets or sets the prescription service claim result.
      /// </summary>
      /// <value>The prescription service claim result.</value>
      [DataMember]
      public RxPrescriptionServiceClaimResult PrescriptionServiceClaimResult { get; set; }

      /// <summary>
      /// Gets or sets the disp options.
      /// </summary>
      /// <value>The disp options.</value>
      [DataMember]
      public RxDispensingOptions DispensingOptions { get; set; }

      /// <summary>
      /// Gets or sets the pharmacy compliance packs.
      /// </summary>
      /// <value>The pharmacy compliance packs.</value>
      [DataMember]
      public JalleNixCompliancePacks PharmacyCompliancePacks { get; set; }

      /// <summary>
      /// Gets or sets the stakeholders.
      /// </summary>
      /// <value>The stakeholders.</value>
      [DataMember]
      public RxStakeholders Stakeholders { get; set; }

      /// <summary>
      /// Gets or sets the scanned images.
      /// </summary>
      /// <value>The scanned images.</value>
      [DataMember]
      public RxScannedImages ScannedImages { get; set; }

      /// <summary>
      /// Gets or sets the prescription service dur result.
      /// </summary>
      /// <value>The prescription service dur result.</value>
      [DataMember]
      public RxPrescriptionServiceDurResults PrescriptionServiceDurResults { get; set; }
   }
}
