/*
 * Read-only view of three compliance-pack settings. The dispensing code and printing format are
 * nullable, and the preference is any DataContractBase.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    public interface IPatientCompliancePackComparable
    {
        Guid? DispensingCode { get; }
        CompliancePackPrintingFormat? PrintingFormat { get; }
        DataContractBase PrintingPreference { get; }
    }
}
