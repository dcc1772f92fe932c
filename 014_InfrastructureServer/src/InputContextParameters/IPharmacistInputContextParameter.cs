/*
 * Exposes two get-only ConcurrentLists, one of health professional data contracts and one of
 * license data contracts.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IPharmacistInputContextParameter
    {
        ConcurrentList<HealthProfessionalDataContract> HealthProfessionals { get; }
        ConcurrentList<HealthProfessionalLicenseDataContract> Licenses { get; }
    }
}
