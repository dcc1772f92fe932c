/*
 * Holds a patient's clinical profile for serialization: measurements with range and enum
 * validation, nested pregnancy and creatinine clearance contracts, three arrays of clinical items,
 * revision dates, and last-update timestamps for height, weight and body mass index. The three
 * Clone entry points all end in Clone(bool, target), which copies the scalars and deep-copies the
 * nested contracts. The parameterless Clone and the one-argument Clone both pass
 * includeCollections as true. Clone(bool, target) sets the three timestamps only through the
 * constructor it calls for a new instance. So Clone(target) copies them itself before delegating,
 * because a supplied target never goes through that constructor.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Ressource.Patient;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "ClinicalInformation")]
    public class ClinicalInformationDataContract : DataContractBase, Infrastructure.DataContract.Interface.ICloneable<ClinicalInformationDataContract>
    {
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Nursing")]
        public NursingType Nursing { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "Pregnancy")]
        public PregnancyDataContract Pregnancy { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "BloodGroup")]
        public BloodGroupType BloodGroup { get; set; }

        /// <summary>
        /// Height is accepted from 0 to 300 inclusive; a failure reports the HeightBetween0And300
        /// resource message.
        /// </summary>
        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, 300, RangeBoundaryType.Inclusive, false, ErrorMessageResourceType = typeof(PatientDataContractRes), ErrorMessageResourceName = "HeightBetween0And300")]
        [UssIncluded(Name = "Height")]
        public short Height { get; set; }

        /// <summary>
        /// The decimal bounds are passed as strings because C# attribute arguments cannot be
        /// decimal constants; weight is accepted from 0.0 to 500.0 inclusive.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "500.0", RangeBoundaryType.Inclusive, false, ErrorMessageResourceType = typeof(PatientDataContractRes), ErrorMessageResourceName = "WeightBetween0And500")]
        [UssIncluded(Name = "Weight")]
        public decimal Weight { get; set; }

        /// <summary>
        /// Bounds use the same string form as Weight, from 0.0 to 100.0 inclusive; unlike Height
        /// and Weight, the validator's final boolean argument is true for this nullable value.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "100.0", RangeBoundaryType.Inclusive, true, ErrorMessageResourceType = typeof(PatientDataContractRes), ErrorMessageResourceName = "BodyMassBetween0And100")]
        [UssIncluded(Name = "BodyMassIndex")]
        public decimal? BodyMassIndex { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "CreatinineClearance")]
        public CreatinineClearanceDataContract CreatinineClearance { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "ClinicalProblemCollection")]
        public ClinicalProblemsDataContract[] ClinicalProblemCollection { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "MedicalConditionCollection")]
        public MedicalConditionDataContract[] MedicalConditionCollection { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "ObservationCollection")]
        public ObservationDataContract[] ObservationCollection { get; set; }

        [DataMember]
        public DateTime? LastRevision { get; set; }

        [DataMember]
        public DateTime? NextRevision { get; set; }

        [DataMember]
        public DateTime? LastAllergyRevision { get; set; }

        [DataMember]
        public Guid? LastAllergyRevisionUserUniqueId { get; set; }

        [DataMember]
        public DateTime? LastAllergyRevisionModification { get; set; }

        /// <summary>
        /// These three are public fields rather than properties; DataMember serializes them just
        /// the same, but Clone(bool, target) does not copy them onto a supplied target.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "HeightLastUpdate")]
        public DateTime? HeightLastUpdate;

        [DataMember]
        [UssIncluded(Name = "WeightLastUpdate")]
        public DateTime? WeightLastUpdate;

        [DataMember]
        [UssIncluded(Name = "BodyMassIndexLastUpdate")]
        public DateTime? BodyMassIndexLastUpdate;

        public ClinicalInformationDataContract()
        {
            // Both constructors set all three timestamps; this one leaves them null.
            HeightLastUpdate = WeightLastUpdate = BodyMassIndexLastUpdate = null;
        }

        public ClinicalInformationDataContract(DateTime? heightLastUpdate, 
                                               DateTime? weightLastUpdate, 
                                               DateTime? bodyMassIndexLastUpdate)
	    {
            HeightLastUpdate = heightLastUpdate;
            WeightLastUpdate = weightLastUpdate;
            BodyMassIndexLastUpdate = bodyMassIndexLastUpdate;
	    }
        
        /// <summary>
        /// Copies everything, collections included, into an existing instance; the timestamps are
        /// copied here because Clone(true, target) only sets them when it builds its own instance.
        /// </summary>
        public void Clone(ClinicalInformationDataContract target)
        {
            target.HeightLastUpdate = this.HeightLastUpdate;
            target.WeightLastUpdate = this.WeightLastUpdate;
            target.BodyMassIndexLastUpdate = this.BodyMassIndexLastUpdate;
            Clone(true, target);
        }

        /// <summary>
        /// Returns a new full copy that includes deep copies of the three arrays.
        /// </summary>
        public object Clone()
        {
            return Clone(true, null);
        }

		/// <summary>
		/// When target is null, a new instance is built through the timestamp constructor, so its
		/// timestamps match this one. A supplied target is filled in place and returned, and its
		/// timestamps are left untouched.
		/// </summary>
		public ClinicalInformationDataContract Clone(bool includeCollections, ClinicalInformationDataContract target = null)
		{
            ClinicalInformationDataContract result = target ?? new ClinicalInformationDataContract(this.HeightLastUpdate, this.WeightLastUpdate, this.BodyMassIndexLastUpdate);
			result.BloodGroup = BloodGroup;
			result.BodyMassIndex = BodyMassIndex;
			// Nested contracts are deep-copied through their own Clone; the as cast yields null if
			// Clone returns some other type.
			result.CreatinineClearance = CreatinineClearance != null ? CreatinineClearance.Clone() as CreatinineClearanceDataContract : null;
			result.Height = Height;
			result.Id = Id;
			result.Pregnancy = Pregnancy != null ? Pregnancy.Clone() as PregnancyDataContract : null;
            result.Nursing = Nursing;
			result.UniqueId = UniqueId;
			result.Weight = Weight;
            result.LastRevision = LastRevision;
            result.NextRevision = NextRevision;
            result.LastAllergyRevision = LastAllergyRevision;
            result.LastAllergyRevisionUserUniqueId = LastAllergyRevisionUserUniqueId;
            result.LastAllergyRevisionModification = LastAllergyRevisionModification;

            // With includeCollections false, a new result keeps null arrays, while a supplied
            // target keeps the arrays it already had.
            if (includeCollections)
            {
                // A null source array leaves the result's array as it was. Otherwise each element
                // is cloned into a new array of the same length, and a null element would throw
                // when its Clone is called.
                if (ClinicalProblemCollection != null)
                {
                    result.ClinicalProblemCollection = ClinicalProblemCollection.Select((problem) => problem.Clone() as ClinicalProblemsDataContract).ToArray();
                }

                if (MedicalConditionCollection != null)
                {
                    result.MedicalConditionCollection = MedicalConditionCollection.Select((condition) => condition.Clone() as MedicalConditionDataContract).ToArray();
                }

                if (ObservationCollection != null)
                {
                    result.ObservationCollection = ObservationCollection.Select((observation) => observation.Clone() as ObservationDataContract).ToArray();
                }
            }

            return result;
        }
    }
}
