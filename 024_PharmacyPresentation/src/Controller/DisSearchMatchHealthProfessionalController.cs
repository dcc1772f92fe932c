/*
 * Links health professionals in the CDM with provider records from the DIS service. License reads
 * and professional-type reads go through two static queues that hand their results to callbacks.
 * The other methods call their clients directly and return. Each call takes a new client from its
 * factory. DIS provider lookups turn service issues, and exceptions, into one error-message string
 * and still return whatever details came back. UpdateLicenseToCdm reads the professional's PRC
 * license first and then either creates it or updates it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.DataHandler;

namespace Pharmacy.Presentation.Controller
{
    public class DisSearchMatchHealthProfessionalController : IDisSearchMatchHealthProfessionalController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IDisServiceSimpleClient> _disClient;
        private readonly Func<ICdmDataHandler> _cdmDataHandler;
        /// <summary>
        /// Static and shared by all instances. The order of the names fixes the indices: 0 is the
        /// license read and 1 is the professional-type read.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("DisSearchMatchHealthProfessionalController.ReadHealthProfessionalLicense",
            "DisSearchMatchHealthProfessionalController.ReadAllProfessionalTypes");

        public DisSearchMatchHealthProfessionalController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<IDisServiceSimpleClient> disClient, 
            Func<ICdmDataHandler> cdmDataHandler)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _disClient = disClient;
            _cdmDataHandler = cdmDataHandler;
        }

        public void ReadHealthProfessionalLicense(DataContractBase param, Action<HealthProfessionalLicenseDataContract> callback)
        {
            QueueableControllers[0].Enqueue(param, ReadHealthProfessionalLicense, callback);
        }

        /// <summary>
        /// Builds the lookup criteria from a PRC license type and the parameter's UniqueId as the
        /// professional's id, and returns whatever the CDM client returns.
        /// </summary>
        private HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(DataContractBase dataContractBase)
        {
            var healthProfessionalLicenseDataContract = new HealthProfessionalReadILicenseByTypeInfoDataContract
                                                            {
                                                            LicenseType = LicenseType.Prc,
                                                            ProfessionalUniqueId = dataContractBase.UniqueId
                                                        };

            return _pharmacyCdmClientFactory().ReadHealthProfessionalLicenseByType(healthProfessionalLicenseDataContract);
        }

        public DisHealthProviderDetailDataContract[] ReadDisHealthProfessionals(DisProviderDetailRequestDataContract dataContractBase, ref string errorMessage)
        {
            DisQueryResponse<DisProviderDetailResponseDataContract> providerResponse = null;
            try
            {
                providerResponse = _disClient().GetProviderDetail(dataContractBase);
            }
            catch (Exception ex)
            {
                // A failed call becomes a response that carries one issue with the exception's
                // message. The failure then reaches the caller through errorMessage instead of
                // being thrown, and because Result stays null, the method returns an empty array.
                providerResponse = new DisQueryResponse<DisProviderDetailResponseDataContract>
                {
                    Issues = new List<DisIssue> { new DisIssue { Text = ex.Message } }
                };
            }
            
            // Cleared before issues are gathered, so whatever the caller passed in is discarded.
            errorMessage = string.Empty;
            if (providerResponse != null && providerResponse.Issues != null && providerResponse.Issues.Any())
            {
                foreach (var issue in providerResponse.Issues)
                {
                    // A line break goes between issues only, so issues "A" and "B" give "A", a
                    // newline, then "B".
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage += Environment.NewLine;
                    }
                    errorMessage += issue.Text;
                }
            }

            // This check is separate from the issue handling, so a response can set errorMessage
            // and still return details.
            if (providerResponse != null && providerResponse.Result != null && providerResponse.Result.HealthProviderDetails != null)
            {
                return providerResponse.Result.HealthProviderDetails.ToArray();
            }

            return new DisHealthProviderDetailDataContract[0];
        }

        public void ReadAllProfessionalTypes(DataContractBase param, Action<ProfessionalTypeDataContract[]> callback)
        {
            QueueableControllers[1].Enqueue(param, ReadAllProfessionalTypes, callback);
        }

        private ProfessionalTypeDataContract[] ReadAllProfessionalTypes(DataContractBase param)
        {
            // Sorted by the current description text before the array goes to the queue callback.
            return _cdmDataHandler().ReadAllProfessionalTypes().OrderBy(item => item.Description.Current).ToArray();
        }

        public ProfessionalTypeDataContract ReadProfessionalType(Guid professionalType)
        {
            return _cdmDataHandler().ReadProfessionalType(professionalType);
        }

        public void UpdateLicenseToCdm(Guid healthProfessionalUniqueId, string disLicense)
        {
            var cdmService = _pharmacyCdmClientFactory();

            var healthProfessionalLicenseDataContract = new HealthProfessionalReadILicenseByTypeInfoDataContract
            {
                LicenseType = LicenseType.Prc,
                ProfessionalUniqueId = healthProfessionalUniqueId
            };

            // The existing PRC license is read first so that the method can choose between
            // creating and updating.
            var cdmHealthProfessionalLicense = cdmService.ReadHealthProfessionalLicenseByType(healthProfessionalLicenseDataContract);

            // If no PRC license exists, a new one is created with the DIS license value.
            if (cdmHealthProfessionalLicense == null)
            {
                var healthProfessionalLicense = new HealthProfessionalLicenseDataContract
                {
                    LicenseType = LicenseType.Prc,
                    HealthProfessionalUniqueId = healthProfessionalUniqueId,
                    License = disLicense
                };
                cdmService.CreateHealthProfessionalLicense(healthProfessionalLicense);
            }
            else
            {
                // Only the License field of the existing record changes; the rest of it is sent
                // back as read.
                cdmHealthProfessionalLicense.License = disLicense;
                cdmService.UpdateHealthProfessionalLicense(cdmHealthProfessionalLicense);
            }
        }

        public HealthProfessionalDataContract ReadHealthProfessionalAndThirdParty(HealthProfessionalThirdPartyReadCriteriaDataContract criteriaDataContract)
        {
            var listHealthProfessionals = _pharmacyCdmClientFactory().ReadHealthProfessionalsAndThirdParty(criteriaDataContract);
            // Returns the first professional that matches, or null when the service returns an
            // empty list.
            return listHealthProfessionals.FirstOrDefault();
        }

        public void UpdateHealthProfessionalAndThirdParty(HealthProfessionalDataContract healthProfessional)
        {
            _pharmacyCdmClientFactory().UpdateHealthProfessionalWithThirdParty(healthProfessional);
        }
    }
}
