/*
 * Converts a clinical problem or a medical condition, together with a codeset entry, into one
 * vigilance record tagged Prob or Diag. Both constructors copy the codeset Value as the vigilance
 * code and the active date, and translate the source status through GetVigilanceStatusType. Only
 * the clinical-problem path derives a problem type from type and certainty via
 * GetVigilanceProblemType, and only the medical-condition path sets InactiveDate. Unlisted problem
 * types and statuses map to Undefined members, while an unlisted certainty for a toxic reaction
 * maps to a documented allergy.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Patient;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.DataContract.Prescription
{
    public class VigilanceProblemDiagnostic
    {
        /// <summary>
        /// Leaves all properties at their defaults.
        /// </summary>
        public VigilanceProblemDiagnostic()
        {
            
        }

        /// <summary>
        /// Don't use this constructor
        /// </summary>
        /// <param name="clinicalProblem"></param>
        public VigilanceProblemDiagnostic(ClinicalProblemsDataContract clinicalProblem, CodesetDataContract codeSetDataContract)
        {
            // Both arguments must be non-null, since they are dereferenced without checks.
            // InactiveDate is left null on this path.
            VigilanceCodeType = VigilanceCodeType.Prob;
            RxVigilanceCode = codeSetDataContract.Value;   //Abbreviation not allowed;
            // Certainty only matters when the type is ToxicReaction; see GetVigilanceProblemType.
            VigilanceProblemType = GetVigilanceProblemType(clinicalProblem.Type, clinicalProblem.Certainty);
            VigilanceStatusType = GetVigilanceStatusType(clinicalProblem.Status);
            ActiveDate = clinicalProblem.ActiveDate;
        }

        /// <summary>
        /// Don't use this constructor
        /// </summary>
        /// <param name="medicalCondition"></param>
        /// <param name="codesetDataContract"></param>
        public VigilanceProblemDiagnostic(MedicalConditionDataContract medicalCondition, CodesetDataContract codesetDataContract)
        {
            // Both arguments must be non-null. VigilanceProblemType is not set here, so it keeps
            // the enum's default value.
            VigilanceCodeType = VigilanceCodeType.Diag;
            RxVigilanceCode = codesetDataContract.Value;  //Abbreviation not allowed;             
            VigilanceStatusType = GetVigilanceStatusType(medicalCondition.Status);
            ActiveDate = medicalCondition.ActiveDate;
            // EndDate becomes InactiveDate; the clinical-problem path has no equivalent.
            InactiveDate = medicalCondition.EndDate;
        }

        public string RxVigilanceCode { get; set; }
        public VigilanceCodeType VigilanceCodeType { get; set; }
        public VigilanceProblemType VigilanceProblemType { get; set; }
        public VigilanceStatusType VigilanceStatusType { get; set; }
        public DateTime ActiveDate { get; set; }
        public DateTime? InactiveDate { get; set; }
        
        /// <summary>
        /// This method is to convert ClinicalProblemsType to VigilanceProblemType
        /// </summary>
        /// <param name="clinicalProblemsType"></param>
        /// <param name="clinicalProblemsCertainty"></param>
        /// <returns></returns>
        public VigilanceProblemType GetVigilanceProblemType(ClinicalProblemsType clinicalProblemsType, ClinicalProblemsCertainty clinicalProblemsCertainty = ClinicalProblemsCertainty.Undefined)
        {
            // Two-level switch: the type is checked first, and the certainty only for
            // ToxicReaction.
            switch (clinicalProblemsType)
            {
                 case ClinicalProblemsType.ToxicReaction:
                    switch(clinicalProblemsCertainty)
                    {
                        case ClinicalProblemsCertainty.Documented:
                            return VigilanceProblemType.DocumentedAllergy;
                        case ClinicalProblemsCertainty.Potential:
                            return VigilanceProblemType.PotentialAllergy;
                        case ClinicalProblemsCertainty.Unconfirmed:
                            return VigilanceProblemType.UnconfirmedAllergy;
                    }
                    // Any other certainty, including the default Undefined, falls back here; for
                    // example ToxicReaction called without a certainty yields DocumentedAllergy,
                    // not Undefined.
                    return VigilanceProblemType.DocumentedAllergy;
                case ClinicalProblemsType.Intolerance:
                    return VigilanceProblemType.IntoleranceToProduct;
                case ClinicalProblemsType.IneffectiveDrug:
                    return VigilanceProblemType.IneffectiveDrug;
                case ClinicalProblemsType.ProductToAvoid:
                    return VigilanceProblemType.ProductToAvoid;
                case ClinicalProblemsType.ProductClassToAvoid:
                    return VigilanceProblemType.ProductClassToAvoid;
                // Any type not listed above maps to Undefined, whatever the certainty.
                default:
                    return VigilanceProblemType.Undefined;
            }
        }

        /// <summary>
        /// This method is to convert ClinicalInformationItemStatus to VigilanceStatusType
        /// </summary>
        /// <param name="clinicalInformationItemStatus"></param>
        /// <returns></returns>
        public VigilanceStatusType GetVigilanceStatusType(ClinicalInformationItemStatus clinicalInformationItemStatus)
        {
            switch (clinicalInformationItemStatus)
            {
                case ClinicalInformationItemStatus.Active:
                    return VigilanceStatusType.Active;
                case ClinicalInformationItemStatus.Inactive:
                    return VigilanceStatusType.Inactive;
                // Any status other than Active or Inactive maps to Undefined.
                default:
                    return VigilanceStatusType.Undefined;
            }
        }
    }
}
