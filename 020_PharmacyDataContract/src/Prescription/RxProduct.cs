using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Class RxProduct.
   /// </summary>
   [DataContract]
   public class RxProduct
   {
      /// <summary>
      /// Gets or sets the product identifier.
      /// </summary>
      /// <value>The product identifier.</value>
      [DataMember]
      [NullStringLengthValidator(20, true, MessageTemplate = "NullStringLengthValidator")]
      [PrintingMetaData(PrintingMetaDataItem.RxProductPackIdentifier)]
      public string ProductIdentifier { get; set; }
      /// <summary>
      /// Gets or sets the name of the product.
      /// </summary>
      /// <value>The name of the product.</value>
      [DataMember]
      [NullStringLengthValidator(250, canBeNull: false, MessageTemplate = "NullStringLengthValidator")]
      [PrintingMetaData(PrintingMetaDataItem.RxProductProductName)]
      [ViewModelProperty(CanBeMandatory = true)]
      public string ProductName { get; set; }

      /// <summary>
      /// Gets or sets the generic name of the medication.
      /// </summary>
      /// <value>The generic name of the medication.</value>
      [DataMember]
      [NullStringLengthValidator(250, true, MessageTemplate = "NullStringLengthValidator")]
      [PrintingMetaData(PrintingMetaDataItem.RxProductMedicationDetailedGenericName)]
      public string MedicationGenericName { get; set; }

      /// <summary>
      /// Gets or sets the product pack unique id.
      /// </summary>
      /// <value>The product pack unique id.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductPackUniqueId)]
      public Guid ProductPackUniqueId { get; set; }

      /// <summary>
      /// The pack unit identifier is kept apart from the pack identifier above and is not tagged
      /// for printing.
      /// </summary>
      [DataMember]
      public Guid ProductPackUnitUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the product legal status.
      /// </summary>
      /// <value>The product legal status.</value>
      [DataMember]
      public StandardLegalStatus? ProductLegalStatus { get; set; }

      /// <summary>
      /// Gets or sets the medication strength.
      /// </summary>
      /// <value>The medication strength.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductMedicationDetailedStrength)]
      [NullStringLengthValidator(250, true, MessageTemplate = "NullStringLengthValidator")]
      public string MedicationStrength { get; set; }

      /// <summary>
      /// Gets or sets the medication manuf.
      /// </summary>
      /// <value>The medication manuf.</value>
      [DataMember]
      public string MedicationManuf { get; set; }

      /// <summary>
      /// Gets or sets the size of the medication pack.
      /// </summary>
      /// <value>The size of the medication pack.</value>
      [DataMember]
      public string MedicationPackSize { get; set; }

      /// <summary>
      /// The form identifier is optional. The form text below is validated to 250 characters and
      /// printed, while this identifier is neither.
      /// </summary>
      [DataMember]
      public Guid? MedicationFormUniqueId { get; set; }


      /// <summary>
      /// Gets or sets the medication form.
      /// </summary>
      /// <value>The medication form.</value>
      [DataMember]
      [NullStringLengthValidator(250, true, MessageTemplate = "NullStringLengthValidator")]
      [PrintingMetaData(PrintingMetaDataItem.RxProductMedicationDetailedForm)]
      public string MedicationForm { get; set; }


      /// <summary>
      /// Gets or sets the medication form description.
      /// </summary>
      /// <value>The medication form description.</value>
      [DataMember]
      public StringDataContract MedicationFormDescription { get; set; }

      /// <summary>
      /// Gets or sets the product unique id.
      /// </summary>
      /// <value>The product unique id.</value>
      [DataMember]
      public Guid? ProductUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the image unique identifier.
      /// </summary>
      /// <value>The image unique identifier.</value>
      [DataMember]
      public Guid? ImageUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the product expiration date.
      /// </summary>
      /// <value>The product expiration date.</value>
      [DataMember]
      [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
      public DateTime? ProductExpirationDate { get; set; }

      /// <summary>
      /// Gets or sets the legal status.
      /// </summary>
      /// <value>The legal status.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductLegalStatus)]
      public RxLegalStatus RxLegalStatus { get; set; }


      /// <summary>
      /// The object validator passes validation into the compound's own rules whenever a compound
      /// is present.
      /// </summary>
      [DataMember]
      [ObjectValidator(MessageTemplate = "ObjectValidator")]
      public PrescriptionCompoundDataContract Compound { get; set; }

      /// <summary>
      /// Display flag for the generic product image; it is serialized but has no validation.
      /// </summary>
      [DataMember]
      public bool IsProductGenericImageVisible { get; set; }

      /// <summary>
      /// The generic code is a string with no length validation, unlike the product name fields
      /// above.
      /// </summary>
      [DataMember]
      public string GenericCode { get; set; }

      /// <summary>
      /// Set per product; nothing in this class derives it from the medication form.
      /// </summary>
      [DataMember]
      public bool OralSolid { get; set; }

      /// <summary>
      /// Gets or sets the pack coverages.
      /// </summary>
      /// <value>The pack coverages.</value>
      [DataMember]

      [ViewModelProperty(ContextEvent = ContextViewModelEvent.SaveOrComboChange)]

      public PackCoverageDataContract[] PackCoverages { get; set; }


      /// <summary>
      /// Gets or sets the medication lot.
      /// </summary>
      /// <value>The medication lot.</value>
      [DataMember]
      public string MedicationLot { get; set; }

      /// <summary>
      /// The product categories array may be null; it is not initialized.
      /// </summary>
      [DataMember]
      public ProductCategoryDataContract[] ProductCategories { get; set; }

      /// <summary>
      /// Gets or sets the type of the administrative service.
      /// </summary>
      /// <value>The type of the administrative service.</value>
      [DataMember]
      public AdministrativeServiceType AdministrativeServiceType { get; set; }

      /// <summary>
      /// Product activity and pack activity are tracked separately, so an active product can still
      /// have an inactive pack.
      /// </summary>
      [DataMember]
      public bool IsProductActive { get; set; }
      /// <summary>
      /// When this is false, the deactivation reason below may explain why.
      /// </summary>
      [DataMember]
      public bool IsPackActive { get; set; }

      /// <summary>
      /// Pairs with the redirection pack identifier below, but nothing here requires that
      /// identifier to be set when this flag is true.
      /// </summary>
      [DataMember]
      public bool IsRedirectPack { get; set; }

      /// <summary>
      /// Null when there is no redirection target.
      /// </summary>
      [DataMember]
      public Guid? RedirectionPackUniqueId { get; set; }

      /// <summary>
      /// Nullable, so an active pack can carry no reason.
      /// </summary>
      [DataMember]
      public PackDeactivationReason? PackDeactivationReason { get; set; }

      /// <summary>
      /// Says whether an inventory device is present; it is separate from the inventory managed
      /// flag below.
      /// </summary>
      [DataMember]
      public bool HasInventoryDevice { get; set; }

      /// <summary>
      /// The warning codes array may be null; it is not initialized.
      /// </summary>
      [DataMember]
      public ProductWarningCodeDataContract[] ProductWarningCodes { get; set; }

      /// <summary>
      /// Inventory management is flagged independently of whether an inventory device exists.
      /// </summary>
      [DataMember]
      public bool InventoryManaged { get; set; }
   }
}
