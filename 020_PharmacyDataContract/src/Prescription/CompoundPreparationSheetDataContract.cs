/*
 * Flat, serializable snapshot of what a compound preparation sheet shows: patient name, address
 * and birth date, the prescription and recipe details with their ingredient lines, the service
 * date and the compound category. It holds no logic. Each value is copied in by the code that
 * builds the sheet and read by the code that renders it. Nullable members such as street number,
 * province id, birth date, expiration duration, recipe id and service date may be absent, so
 * readers must handle null.
 */
#region

using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Enum;

#endregion

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CompoundPreparationSheetDataContract
    {
        #region Properties

        #region Patient

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Numeric part of the address only, kept apart from the street name; null when no number
        /// is known.
        /// </summary>
        [DataMember]
        public int? PatientStreetNumber { get; set; }

        [DataMember]
        public string PatientStreetName { get; set; }

        [DataMember]
        public string PatientUnitSuiteApt { get; set; }

        [DataMember]
        public string PatientCity { get; set; }

        /// <summary>
        /// The province is held as an identifier, not as a name, so it must be resolved before it
        /// can be displayed.
        /// </summary>
        [DataMember]
        public Guid? PatientProvinceUniqueId { get; set; }

        [DataMember]
        public string PatientPostalCode { get; set; }

        [DataMember]
        public DateTime? PatientBirthDate { get; set; }

        #endregion // Patient

        #region Prescription

        /// <summary>
        /// Non-nullable, so an unset value serializes as Guid.Empty instead of being left out.
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public string LotNumber { get; set; }

        [DataMember]
        public short? ExpirationDuration { get; set; }

        [DataMember]
        public string PreparationProtocol { get; set; }

        [DataMember]
        public string RequiredEquipment { get; set; }

        [DataMember]
        public string FinalAppearance { get; set; }

        [DataMember]
        public string StabilityConservation { get; set; }

        [DataMember]
        public string Packaging { get; set; }

        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public string ReferenceNumber { get; set; }

        [DataMember]
        public Guid? CompoundRecipeUniqueId { get; set; }

        /// <summary>
        /// May be null or empty; nothing here fills it, so check it before iterating.
        /// </summary>
        [DataMember]
        public CompoundPreparationSheetIngredientDataContract[] Ingredients { get; set; }

        #endregion // Prescription

        #region Service

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        #endregion // Service

        #region Drug

        /// <summary>
        /// The category is given both as a list-item identifier and as display text; the two are
        /// set separately and nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public Guid? CompoundCategoryListItemUniqueId { get; set; }

        [DataMember]
        public string CompoundCategory { get; set; }

        [DataMember]
        public bool IsPreparedWithCapsuleFiller { get; set; }

        #endregion // Drug

        #endregion // Properties
    }
}
