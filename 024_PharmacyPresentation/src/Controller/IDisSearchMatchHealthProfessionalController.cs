using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Matches health professionals between CDM and the DIS.
    /// </summary>
    public interface IDisSearchMatchHealthProfessionalController
    {
        /// <summary>
        /// Search data from the CDM database
        /// </summary>
        void ReadHealthProfessionalLicense(DataContractBase param, Action<HealthProfessionalLicenseDataContract> callback);

        /// <summary>
        /// get the disHealthProfessionals corresponding to the licence from the DIS
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        Pharmacy.DataContract.DIS.DisHealthProviderDetailDataContract[] ReadDisHealthProfessionals(Pharmacy.DataContract.DIS.DisProviderDetailRequestDataContract param, ref string errorMessage);

        /// <summary>
        ///  Search professional codeset from cdm Database
        /// </summary>
        void ReadAllProfessionalTypes(DataContractBase param, Action<ProfessionalTypeDataContract[]> callback);

        /// <summary>
        ///  Search professional codeset from cdm Database
        /// </summary>
        ProfessionalTypeDataContract ReadProfessionalType(Guid professionalType);

        /// <summary>
        /// Saves the DIS license on the CDM health professional.
        /// </summary>
        void UpdateLicenseToCdm(Guid healthProfessionalUniqueId, string disLicense);

        /// <summary>
        /// Reads a health professional together with the matching third party.
        /// </summary>
        HealthProfessionalDataContract ReadHealthProfessionalAndThirdParty(HealthProfessionalThirdPartyReadCriteriaDataContract criteriaDataContract);

        /// <summary>
        /// Saves a health professional and its third party data.
        /// </summary>
        void UpdateHealthProfessionalAndThirdParty(HealthProfessionalDataContract healthProfessional);
    }
}
