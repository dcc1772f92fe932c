/*
 * Reads a health professional license of a requested type by forwarding the request to the
 * pharmacy CDM service client. The client factory is called on every read, so no client is kept
 * between calls.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using System;
namespace Pharmacy.Presentation.Controller
{
    public class DisAuthenticationController : IDisAuthenticationController
    {

        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public DisAuthenticationController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(HealthProfessionalReadILicenseByTypeInfoDataContract licenseRequest)
        {
            return _pharmacyCdmClientFactory().ReadHealthProfessionalLicenseByType(licenseRequest);
        }
    }
}
