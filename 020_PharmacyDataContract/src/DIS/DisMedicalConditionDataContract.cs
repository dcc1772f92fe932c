/*
 * A medical condition recorded in DIS: it extends MedicalConditionDataContract with four
 * serialized DIS strings and reports InformationSystem.DIS as its system. Copying takes one of two
 * paths, chosen by the static type of the target. A target typed as this class gets the base copy
 * plus the four fields, while a target typed as the base class is passed to
 * DisSyncUtil.SyncMedicalCondition.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisMedicalConditionDataContract : MedicalConditionDataContract,
        IDisClinicalInformationDataContract
    {
        #region Events

        #endregion

        #region Properties
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Condition { get; set; }
        [DataMember]
        public string Confidentiality { get; set; }
        [DataMember]
        public string PersonRelationCode { get; set; }
        /// <summary>
        /// This has no setter and is not a DataMember, so it is never serialized and every
        /// instance, including a deserialized one, returns DIS.
        /// </summary>
        public override InformationSystem System { get { return InformationSystem.DIS; } }
        #endregion

        #region Methods

        /// <summary>
        /// Performs deep copy of object
        /// </summary>
        public override object Clone()
        {
            var clonedMedicalCondition = new DisMedicalConditionDataContract();

            // The argument's static type is DisMedicalConditionDataContract, so overload
            // resolution picks the virtual overload below, not the DisSyncUtil override.
            Clone(clonedMedicalCondition);

            return clonedMedicalCondition;
        }

        /// <summary>
        /// Deep copy of medical condition.
        /// </summary>
        public virtual void Clone(DisMedicalConditionDataContract medicalCondition)
        {
            base.Clone(medicalCondition);

            medicalCondition.Code = Code;
            medicalCondition.Condition = Condition;
            medicalCondition.Confidentiality = Confidentiality;
            medicalCondition.PersonRelationCode = PersonRelationCode;
        }

        /// <summary>
        /// A caller holding the target as MedicalConditionDataContract lands here instead of in the
        /// field copy, with the target passed first and this instance second.
        /// </summary>
        public override void Clone(MedicalConditionDataContract medicalCondition)
        {
            DisSyncUtil.SyncMedicalCondition(medicalCondition,this);
        }

        #endregion
    }
}
