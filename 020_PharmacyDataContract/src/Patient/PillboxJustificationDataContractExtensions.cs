/*
 * Turns a pillbox justification's checked boxes into a single line of reasons separated by commas,
 * most of them localized labels.
 */
using Pharmacy.DataContract.Ressource.Patient;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Patient
{
    public static class PillboxJustificationDataContractExtensions
    {
        /// <summary>
        /// A null input or no checked box gives an empty string. Otherwise each checked reason is
        /// added in the order below and the reasons are joined with ", ". For example, cognitive
        /// problems plus compliance with laws gives those two labels with a comma between them.
        /// </summary>
        public static string Reason(this PillboxJustificationDataContract pillboxJustification)
        {
            if (pillboxJustification == null)
            {
                return string.Empty;
            }

            var reasons = new List<string>();

            if (pillboxJustification.IsCognitiveProblemsChecked)
            {
                reasons.Add(Ressource.Patient.PillboxJustificationDataContract.CognitiveProblems);
            }

            if (pillboxJustification.IsPhysicalOrSensorialHandicapChecked)
            {
                reasons.Add(Ressource.Patient.PillboxJustificationDataContract.PhysicalOrSensorialHandicap);
            }

            if (pillboxJustification.IsComplicatedDosageRegimenChecked)
            {
                reasons.Add(Ressource.Patient.PillboxJustificationDataContract.ComplicatedDosageRegimen);
            }

            if (pillboxJustification.IsClinicalSituationDangerChecked)
            {
                reasons.Add(Ressource.Patient.PillboxJustificationDataContract.ClinicalSituationDanger);
            }

            if (pillboxJustification.IsOtherReasonChecked)
            {
                // The other reason is the user's free text, not a resource label. A null or empty
                // OtherReason therefore leaves an empty entry between the commas.
                reasons.Add(pillboxJustification.OtherReason);
            }

            if (pillboxJustification.IsInComplianceWithLawsChecked)
            {
                reasons.Add(Ressource.Patient.PillboxJustificationDataContract.InComplianceWithLaws);
            }

            if (reasons.Count > 0)
            {
                return string.Join(", ", reasons);
            }

            return string.Empty;
        }
    }
}
