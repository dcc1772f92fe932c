/*
 * Extends the clinical information item with allergy and problem details: allergen type
 * identifiers, severity, type, certainty, active date, refutation, adverse and reported reactions,
 * and an update reason. The enum fields are checked by ValidEnumValidator. Cloning follows the
 * base chain: Clone() creates an instance of this type. The virtual
 * Clone(ClinicalProblemsDataContract) then runs the base copier for the inherited fields and
 * copies the fields declared here.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// KnownType and XmlInclude let DataContractSerializer and XmlSerializer accept a
    /// DisClinicalProblemsDataContract wherever this type is declared, such as
    /// ClinicalInformationDataContract's problem array.
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "ClinicalProblems")]
    [KnownType(typeof(DisClinicalProblemsDataContract))]
    [XmlInclude(typeof(DisClinicalProblemsDataContract))]
    public class ClinicalProblemsDataContract : ClinicalInformationItemDataContract, ICloneable<ClinicalProblemsDataContract>
    {
        [DataMember]
        [UssIncluded(Name = "AllergenTypeDetailUniqueId")]
        public Guid? AllergenTypeDetailUniqueId { get; set; }

        [DataMember]
        [UssIncluded(Name = "AllergenTypeUniqueId")]
        public Guid? AllergenTypeUniqueId { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Severity")]
        public ClinicalProblemsSeverity Severity { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Type")]
        public ClinicalProblemsType Type { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Certainty")]
        public ClinicalProblemsCertainty Certainty { get; set; }

        /// <summary>
        /// ActiveDate goes through the same UTC date validator as the audit dates of the base
        /// contract.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [UssIncluded(Name = "ActiveDate")]
        public DateTime ActiveDate { get; set; }

        [DataMember]
        [UssIncluded(Name = "Refute")]
        public bool Refute { get; set; }


        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AdverseReaction")]
        public AdverseReactionDataContract AdverseReaction { get; set; }

        [DataMember]
        [UssIncluded(Name = "ReportedReaction")]
        public DataContractBase ReportedReaction { get; set; }

        [DataMember]
        [UssIncluded(Name = "ReportedReactionsList")]
        public ReportedReaction? ReportedReactionsList { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "UpdateReason")]
        public ClinicalProblemsUpdateReason UpdateReason { get; set; }

        /// <summary>
        /// Overrides the base so that Clone() on a problem returns a ClinicalProblemsDataContract;
        /// the call below binds to the overload declared in this class, not to the base copier.
        /// </summary>
        public override object Clone()
        {
            ClinicalProblemsDataContract result = new ClinicalProblemsDataContract();
            Clone(result);

            return result;
        }

        /// <summary>
        /// Virtual so a derived contract can extend the copy; base.Clone runs first to fill in the
        /// inherited item and audit fields.
        /// </summary>
        public virtual void Clone(ClinicalProblemsDataContract clinicalProblem)
        {
            base.Clone(clinicalProblem);
            clinicalProblem.AllergenTypeDetailUniqueId = AllergenTypeDetailUniqueId;
            clinicalProblem.AllergenTypeUniqueId = AllergenTypeUniqueId;
            clinicalProblem.Severity = Severity;
            clinicalProblem.Type = Type;
            clinicalProblem.Certainty = Certainty;
            clinicalProblem.ActiveDate = ActiveDate;
            clinicalProblem.Refute = Refute;
            clinicalProblem.IsFromCdm = IsFromCdm;
            // AdverseReaction gets a deep copy, ReportedReaction gets a new DataContractBase built
            // from it, and the nullable ReportedReactionsList is copied by value.
            clinicalProblem.AdverseReaction = AdverseReaction != null ? AdverseReaction.Clone() as AdverseReactionDataContract : null;
            clinicalProblem.ReportedReaction = ReportedReaction != null ? new DataContractBase(ReportedReaction) : null;
            clinicalProblem.ReportedReactionsList = ReportedReactionsList;
            clinicalProblem.UpdateReason = UpdateReason;
        }
    }
}
