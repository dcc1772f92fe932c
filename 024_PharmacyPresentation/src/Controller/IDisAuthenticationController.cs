using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Reads health professional licenses for DIS authentication.
    /// </summary>
    public interface IDisAuthenticationController
    {
        /// <summary>
        /// Read the health professional license of the given type
        /// </summary>
        HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(HealthProfessionalReadILicenseByTypeInfoDataContract licenseRequest);
    }
}
