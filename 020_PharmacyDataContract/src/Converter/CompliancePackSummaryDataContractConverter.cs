/*
 * Flattens an OutputDataContract into a CompliancePackSummaryDataContract by copying fourteen
 * patient, schedule and status properties one to one, with no conversion or defaulting. The static
 * method keeps no state, so it can be called once per item when building a list of summaries.
 */
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Converter
{
    public class CompliancePackSummaryDataContractConverter
    {
        public static CompliancePackSummaryDataContract FromOutputDataContract(OutputDataContract outputDataContract)
        {
            // A null outputDataContract throws NullReferenceException on the first property read.
            // Each call returns a new summary, and any summary property not listed here keeps its
            // default value.
            return new CompliancePackSummaryDataContract
                   {
                       BirthDate = outputDataContract.BirthDate,
                       Duration = outputDataContract.Duration,
                       Format = outputDataContract.Format,
                       GroupName = outputDataContract.GroupName,
                       OutputNumber = outputDataContract.OutputNumber,
                       PatientFirstName = outputDataContract.PatientFirstName,
                       PatientLastName = outputDataContract.PatientLastName,
                       PatientMiddleName = outputDataContract.PatientMiddleName,
                       StartDate = outputDataContract.StartDate,
                       Status = outputDataContract.Status,
                       SubType = outputDataContract.SubType,
                       UniqueId = outputDataContract.UniqueId,
                       PatientExternalId = outputDataContract.PatientExternalId,
                       PrintingPreferenceName = outputDataContract.PrintingPreferenceName
                   };
        }
    }
}
