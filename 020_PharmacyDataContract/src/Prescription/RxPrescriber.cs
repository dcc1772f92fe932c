using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Class RxPrescriber.
   /// </summary>
   [DataContract]
   public class RxPrescriber
   {
      /// <summary>
      /// Gets or sets the prescriber unique id.
      /// </summary>
      /// <value>The prescriber unique id.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPrescriberUniqueId)]
      public Guid PrescriberUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the type of the rx prescriber.
      /// </summary>
      /// <value>The type of the rx prescriber.</value>
      [DataMember]
      [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
      public RxPrescriberType RxPrescriberType { get; set; }

      /// <summary>
      /// Gets or sets the rx status prescriber.
      /// </summary>
      /// <value>The rx status prescriber.</value>
      [DataMember]
      public Guid? RxStatusPrescriber { get; set; }

      /// <summary>
      /// Gets or sets the prescriber professional type.
      /// </summary>
      /// <value>The prescriber professional type.</value>
      [DataMember]
      public ProfessionalTypeDataContract PrescriberProfessionalType { get; set; }

      /// <summary>
      /// Gets or sets the prescriber establishment unique id.
      /// </summary>
      /// <value>The prescriber establishment unique id.</value>
      [DataMember]
      public Guid? PrescriberEstablishmentUniqueId { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance has prescriber hpr dis license exists at import.
      /// </summary>
      /// <value><c>true</c> if this instance has prescriber hpr dis license exists at import; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool HealthProfessionalDisLicenseExistsAtImport { get; set; }

      /// <summary>
      /// Gets or sets the health professional.
      /// </summary>
      /// <value>The health professional.</value>
      [DataMember]
      public HealthProfessionalDataContract HealthProfessional { get; set; }

      /// <summary>
      /// Gets or sets the health professional restrictions.
      /// </summary>
      /// <value>The health professional restrictions.</value>
      [DataMember]
      public HealthProfessionalRestrictionDataContract[] HealthProfessionalRestrictions { get; set; }

      /// <summary>
      /// Gets or sets the health professional establishments.
      /// </summary>
      /// <value>The health professional establishments.</value>
      [DataMember]
      public HealthProfessionalEstablishmentDataContract[] HealthProfessionalEstablishments { get; set; }


   }
}
