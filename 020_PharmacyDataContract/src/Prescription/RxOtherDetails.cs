using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{

   /// <summary>
   /// Class RxOtherDetails.
   /// </summary>
   [DataContract]
   public class RxOtherDetails
   {
      /// <summary>
      /// Gets or sets the creation identifier.
      /// </summary>
      /// <value>The creation identifier.</value>
      [DataMember]
      public Guid CreationIdentifier { get; set; }

      /// <summary>
      /// Gets or sets the pharmacist unique identifier.
      /// </summary>
      /// <value>The pharmacist unique identifier.</value>
      [DataMember]

      public Guid PharmacistUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the adjudication datetime.
      /// </summary>
      /// <value>The adjudication datetime.</value>
      [DataMember]


      [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
      public DateTime? AdjudicationDate { get; set; }


      /// <summary>
      /// Gets or sets the professional service identifier.
      /// </summary>
      /// <value>The professional service identifier.</value>
      [DataMember]
      public long? ProfessionalServiceId { get; set; }

      /// <summary>
      /// Gets or sets the release status.
      /// </summary>
      /// <value>The release status.</value>
      [DataMember]
      public ReleaseStatus? ReleaseStatus { get; set; }

      /// <summary>
      /// Gets or sets the account.
      /// </summary>
      /// <value>The account.</value>
      [DataMember]
      public Guid? Account { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is disp options from prescription.
      /// </summary>
      /// <value><c>true</c> if this instance is disp options from prescription; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool IsDispensingOptionsFromPrescription { get; set; }

      /// <summary>
      /// Serialized like every other member, so renaming or removing it changes the wire contract
      /// seen by existing clients.
      /// </summary>
      [DataMember]
      public bool CanDeleteService { get; set; }

      /// <summary>
      /// Gets or sets the type of the service.
      /// </summary>
      /// <value>The type of the service.</value>
      [DataMember]
      public ListItemDataContract ServiceType { get; set; }

      /// <summary>
      /// Gets or sets the batch management status.
      /// </summary>
      /// <value>The batch management status.</value>
      [DataMember]
      public BatchManagementStatus BatchManagementStatus { get; set; }

      /// <summary>
      /// Gets or sets the nb of label to print.
      /// </summary>
      /// <value>The nb of label to print.</value>
      [DataMember]

      [RangeValidator(0, RangeBoundaryType.Inclusive, 99, RangeBoundaryType.Inclusive, MessageTemplate = "RangeValidator")]
      public int PrintOptionNbLabel { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is included in compliance pack.
      /// </summary>
      /// <value><c>true</c> if this instance is included in compliance pack; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool IsIncludedInCompliancePack { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is excluded in compliance pack.
      /// </summary>
      /// <value><c>true</c> if this instance is excluded in compliance pack; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool IsExcludedInCompliancePack { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether [include in MAR].
      /// </summary>
      /// <value><c>true</c> if [include in MAR]; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool IncludeInMar { get; set; }

      /// <summary>
      /// Gets or sets the external providers.
      /// </summary>
      /// <value>The external providers.</value>
      [DataMember]
      public Guid[] ExternalProviders { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether [auto refill].
      /// </summary>
      /// <value><c>true</c> if [auto refill]; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool AutoRefill { get; set; }

      /// <summary>
      /// Gets or sets the auto refill unique identifier.
      /// </summary>
      /// <value>The auto refill unique identifier.</value>
      [DataMember]
      public Guid? AutoRefillUniqueId { get; set; }


   }
}
