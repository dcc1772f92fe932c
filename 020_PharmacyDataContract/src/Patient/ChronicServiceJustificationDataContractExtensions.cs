/*
 * Turns the flags of a chronic service justification into a single readable line of localized
 * reasons, separated by commas.
 */
using Pharmacy.DataContract.Ressource.Patient;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Patient
{
    public static class ChronicServiceJustificationDataContractExtensions
    {
        /// <summary>
        /// Returns an empty string for a null justification or when no flag is set. Otherwise it
        /// adds the resource label of each set flag, in the fixed order checked below, and joins
        /// them with ", ". For example, Hiv plus JudgmentOrder gives the Hiv label, a comma and a
        /// space, then the JudgmentOrder label.
        /// </summary>
        public static string Reason(this ChronicServiceJustificationDataContract chronicServiceJustification)
        {
            if (chronicServiceJustification == null)
            {
                return string.Empty;
            }

            var reasons = new List<string>();

            if (chronicServiceJustification.ProvenOverconsumption)
            {
                // The resource class has the same name as the data contract type. It is reached
                // through the Ressource namespace so the name does not resolve to the contract
                // type.
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.ProvenOverconsumption);
            }

            if (chronicServiceJustification.Hiv)
            {
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.Hiv);
            }

            if (chronicServiceJustification.Tuberculosis)
            {
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.Tuberculosis);
            }

            if (chronicServiceJustification.OpioidDependence)
            {
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.OpioidDependence);
            }

            if (chronicServiceJustification.JudgmentOrder)
            {
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.JudgmentOrder);
            }

            if (chronicServiceJustification.WrittenRequestByPhysician)
            {
                reasons.Add(Ressource.Patient.ChronicServiceJustificationDataContract.WrittenRequestByPhysician);
            }

            if (reasons.Count > 0)
            {
                return string.Join(", ", reasons);
            }

            return string.Empty;
        }
    }
}
