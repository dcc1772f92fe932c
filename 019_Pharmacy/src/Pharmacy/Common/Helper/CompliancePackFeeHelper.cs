/*
 * Works out the compliance pack preparation fee for one prescription, or null when no fee applies.
 * It first picks a fee definition. The establishment default is used only when the patient has the
 * PillboxRule25 dispensing option, and the patient's first group replaces it when that group sets
 * both an amount and a type. The patient's own fee then overrides either one. A Day fee is
 * returned as is, while a ByWeek fee is charged once for each started week of supply.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using System;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    public static class CompliancePackFeeHelper
    {
        /// <param name="defaultCompliancePackFee">Default Pillbox Fee from Establishment</param>
        /// <param name="prescriptionIncludeInCompliancePack">Is prescription in Compliance Pack</param>
        public static decimal? GetCompliancePackFee(PatientDataContract patient, CompliancePackFeeDataContract defaultCompliancePackFee, bool prescriptionIncludeInCompliancePack, short? daysSupply)
        {
            // A null patient, or a prescription kept out of the pack, never gets a fee.
            if (patient != null && prescriptionIncludeInCompliancePack)
            {
                CompliancePackFeeDataContract prescriptionCompliancePackFeeDataContract = null;
                if (patient.PharmacyDispensingOptionCollection != null)
                {
                    if (patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode.UniqueId == ConstantUniqueIds.PillboxRule25))
                    {
                        // The default counts only with the PillboxRule25 option; without it, only
                        // the patient-level fee below can produce a value.
                        prescriptionCompliancePackFeeDataContract = defaultCompliancePackFee;
                        GroupDataContract patientGroup = patient.FirstPatientGroup();
                        if (patientGroup != null)
                        {
                            if (patientGroup.CompliancePackPreparationFee.HasValue)
                            {
                                if (patientGroup.CompliancePackPreparationFeeType.HasValue)
                                {
                                    prescriptionCompliancePackFeeDataContract = new CompliancePackFeeDataContract
                                    {
                                        CompliancePackPreparationFee = patientGroup.CompliancePackPreparationFee.Value,
                                        CompliancePackPreparationFeeType = patientGroup.CompliancePackPreparationFeeType.Value
                                    };
                                }
                            }
                        }
                    }
                }

                // This check runs last and does not depend on the dispensing option, so a complete
                // patient-level fee always wins over the group fee and the default.
                if (patient.CompliancePackPreparationFee.HasValue)
                {
                    if (patient.CompliancePackPreparationFeeType.HasValue)
                    {
                        prescriptionCompliancePackFeeDataContract = new CompliancePackFeeDataContract
                        {
                            CompliancePackPreparationFee = patient.CompliancePackPreparationFee.Value,
                            CompliancePackPreparationFeeType = patient.CompliancePackPreparationFeeType.Value
                        };
                    }
                }

                if (prescriptionCompliancePackFeeDataContract != null)
                {
                    // A Day fee is not multiplied by daysSupply; the stored amount is returned
                    // unchanged.
                    if (prescriptionCompliancePackFeeDataContract.CompliancePackPreparationFeeType == CompliancePackPreparationFeeType.Day)
                    {
                        return prescriptionCompliancePackFeeDataContract.CompliancePackPreparationFee;
                    }

                    if (prescriptionCompliancePackFeeDataContract.CompliancePackPreparationFeeType == CompliancePackPreparationFeeType.ByWeek && daysSupply.HasValue)
                    {
                        // Partial weeks round up, so 10 days gives 10/7 = 1.43, which becomes 2
                        // weeks, and a 3.50 fee becomes 7.0000; 0 days gives 0 weeks and a zero
                        // fee.
                        decimal daysWeek = Math.Ceiling(daysSupply.Value / 7m);
                        return Math.Round(prescriptionCompliancePackFeeDataContract.CompliancePackPreparationFee * daysWeek, 4);
                    }
                }
                // This covers no fee definition, any other fee type, and a ByWeek fee without
                // daysSupply.
                return null;
            }

            return null;
        }
    }
}
