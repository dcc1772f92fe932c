/*
 * A serializable lab result for a patient, holding one or two measured values with their units,
 * names and reference ranges. It also carries context from the test, establishment, prescription
 * and clinical service, plus audit fields. Clone copies scalar fields and clones the nested
 * contract objects, so edits to the copy's values, names, ranges, title or images do not reach the
 * original. The extension methods read TakenDate, the two values and the two reference range
 * objects.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.File;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.LabTest
{
    /// <summary>
    /// Id and UniqueId come from DataContractBase and are copied by Clone along with the members
    /// declared here.
    /// </summary>
    [DataContract]
    public class LabResultDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        [DataMember]
        public Guid LabTestUniqueId { get; set; }
        [DataMember]
        public StringDataContract LabTestName { get; set; }
        [DataMember]
        public bool IsLabTestDeleted { get; set; }
        [DataMember]
        public bool IsLimbVisible { get; set; }
        [DataMember]
        public bool IsTimeOfTestVisible { get; set; }
        /// <summary>
        /// Formulas and Formula are separate members of the same type; both are serialized and both
        /// are copied by Clone.
        /// </summary>
        [DataMember]
        public LabTestFormula Formulas { get; set; }
        /// <summary>
        /// SortRecent orders results by this date, newest first.
        /// </summary>
        [DataMember]
        public DateTime TakenDate { get; set; }
        /// <summary>
        /// PrimaryValue must be set for DisplayValue to return text. SecondaryValue is optional;
        /// when present it turns the display into a pair such as "a/b unit".
        /// </summary>
        [DataMember]
        public LabResultValueDataContract PrimaryValue { get; set; }
        [DataMember]
        public LabResultValueDataContract SecondaryValue { get; set; }
        [DataMember]
        public LabTestLimb Limb { get; set; }
        [DataMember]
        public LabTestTime TimeOfTest { get; set; }
        [DataMember]
        public LabTestFormula Formula { get; set; }
        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }
        [DataMember]
        public string EstablishmentName { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public StringDataContract PrimaryValueName { get; set; }
        [DataMember]
        public StringDataContract SecondaryValueName { get; set; }
        /// <summary>
        /// The interpretation methods in LabResultDataContractExtensions read these range objects,
        /// not the flat min, max and reference fields. A null range yields Unknown.
        /// </summary>
        [DataMember]
        public LabReferenceRangeDataContract PrimaryValueReferenceRange { get; set; }
        [DataMember]
        public LabReferenceRangeDataContract SecondaryValueReferenceRange { get; set; }
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }
        [DataMember]
        public string CreationUserFullName { get; set; }
        [DataMember]
        public DateTime CreationDate { get; set; }
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }
        [DataMember]
        public string ModificationUserFullName { get; set; }
        [DataMember]
        public DateTime? ModificationDate { get; set; }
        /// <summary>
        /// Deleted holds a nullable date rather than a flag; null means no deletion date is set.
        /// </summary>
        [DataMember]
        public DateTime? Deleted { get; set; }
        /// <summary>
        /// Clone rebuilds this array element by element through each image's Clone, so the copy
        /// shares no image instances with the original.
        /// </summary>
        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }
        /// <summary>
        /// All prescription fields are nullable, so a result can exist with no linked prescription.
        /// The clinical service fields below follow the same pattern.
        /// </summary>
        [DataMember]
        public long? PrescriptionId { get; set; }
        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }
        [DataMember]
        public short? PrescriptionStatus { get; set; }
        [DataMember]
        public long? PrescriptionRxNumber { get; set; }
        [DataMember]
        public string PrescriptionProductName { get; set; }
        [DataMember]
        public string PrescriptionProductStrength { get; set; }
        [DataMember]
        public string PrescriptionProductForm { get; set; }
        [DataMember]
        public DateTime? PrescriptionWrittenDate { get; set; }
        [DataMember]
        public long? ClinicalServiceId { get; set; }
        [DataMember]
        public Guid? ClinicalServiceUniqueId { get; set; }
        [DataMember]
        public short? ClinicalServiceStatus { get; set; }
        [DataMember]
        public long? ClinicalServiceNumber { get; set; }
        [DataMember]
        public StringDataContract ClinicalServiceTitle { get; set; }
        [DataMember]
        public DateTime? ClinicalServiceDate { get; set; }
        /// <summary>
        /// Flat copies of bounds and reference text. They are serialized and cloned independently
        /// of the reference range objects, and no code here keeps the two in step.
        /// </summary>
        [DataMember]
        public decimal? PrimaryValueMinValue { get; set; }
        [DataMember]
        public decimal? PrimaryValueMaxValue { get; set; }
        [DataMember]
        public string PrimaryValueReference { get; set; }
        [DataMember]
        public decimal? SecondaryValueMinValue { get; set; }
        [DataMember]
        public decimal? SecondaryValueMaxValue { get; set; }
        [DataMember]
        public string SecondaryValueReference { get; set; }
        [DataMember]
        public bool IsLabTestActive { get; set; }
        [DataMember]
        public bool IsPrimaryUnitActive { get; set; }
        [DataMember]
        public bool IsSecondaryUnitActive { get; set; }

        /// <summary>
        /// Returns object, as ICloneable requires, so callers cast to LabResultDataContract. Nested
        /// string, value, range, title and image contracts are copied through their own Clone and
        /// cast with as, so a null member stays null. Strings, enums, dates and numbers are
        /// assigned directly.
        /// </summary>
        public object Clone()
        {
            return new LabResultDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientUniqueId = PatientUniqueId,
                LabTestUniqueId = LabTestUniqueId,
                LabTestName = LabTestName?.Clone() as StringDataContract,
                IsLabTestDeleted = IsLabTestDeleted,
                IsLimbVisible = IsLimbVisible,
                IsTimeOfTestVisible = IsTimeOfTestVisible,
                Formulas = Formulas,
                TakenDate = TakenDate,
                PrimaryValue = PrimaryValue?.Clone() as LabResultValueDataContract,
                SecondaryValue = SecondaryValue?.Clone() as LabResultValueDataContract,
                Limb = Limb,
                TimeOfTest = TimeOfTest,
                Formula = Formula,
                EstablishmentUniqueId = EstablishmentUniqueId,
                EstablishmentName = EstablishmentName,
                Comment = Comment,
                PrimaryValueName = PrimaryValueName?.Clone() as StringDataContract,
                SecondaryValueName = SecondaryValueName?.Clone() as StringDataContract,
                PrimaryValueReferenceRange = PrimaryValueReferenceRange?.Clone() as LabReferenceRangeDataContract,
                SecondaryValueReferenceRange = SecondaryValueReferenceRange?.Clone() as LabReferenceRangeDataContract,
                CreationUserUniqueId = CreationUserUniqueId,
                CreationUserFullName = CreationUserFullName,
                CreationDate = CreationDate,
                ModificationUserUniqueId = ModificationUserUniqueId,
                ModificationUserFullName = ModificationUserFullName,
                ModificationDate = ModificationDate,
                Deleted = Deleted,
                AttachedImages = AttachedImages?.Select(ai => ai.Clone() as AttachedImageDataContract).ToArray(),
                PrescriptionId = PrescriptionId,
                PrescriptionUniqueId = PrescriptionUniqueId,
                PrescriptionStatus = PrescriptionStatus,
                PrescriptionRxNumber = PrescriptionRxNumber,
                PrescriptionProductName = PrescriptionProductName,
                PrescriptionProductStrength = PrescriptionProductStrength,
                PrescriptionProductForm = PrescriptionProductForm,
                PrescriptionWrittenDate = PrescriptionWrittenDate,
                ClinicalServiceId = ClinicalServiceId,
                ClinicalServiceUniqueId = ClinicalServiceUniqueId,
                ClinicalServiceStatus = ClinicalServiceStatus,
                ClinicalServiceNumber = ClinicalServiceNumber,
                ClinicalServiceTitle = ClinicalServiceTitle?.Clone() as StringDataContract,
                ClinicalServiceDate = ClinicalServiceDate,
                PrimaryValueMinValue = PrimaryValueMinValue,
                PrimaryValueMaxValue = PrimaryValueMaxValue,
                PrimaryValueReference = PrimaryValueReference,
                SecondaryValueMinValue = SecondaryValueMinValue,
                SecondaryValueMaxValue = SecondaryValueMaxValue,
                SecondaryValueReference = SecondaryValueReference,
                IsLabTestActive = IsLabTestActive,
                IsPrimaryUnitActive = IsPrimaryUnitActive,
                IsSecondaryUnitActive = IsSecondaryUnitActive
            };
        }
    }
}
