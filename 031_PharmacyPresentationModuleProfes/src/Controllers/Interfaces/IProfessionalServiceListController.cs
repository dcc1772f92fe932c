/*
 * Declares list-level lookups of professional services, mostly asynchronous through callbacks.
 * GetProfessionalServicesGroup is the one that returns its result directly.
 */
using Pharmacy.DataContract.ProfessionalService;
using System;

namespace Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces
{
    public interface IProfessionalServiceListController
    {
        /// <summary>
        /// The callback takes the list together with one service contract, the same type as the
        /// selected argument.
        /// </summary>
        void GetProfessionalServices( GetProfessionalServicesDataContract getProfessionalServicesDataContract, ProfessionalServiceDataContract selectedProfessionalServiceDataContract,Action<ProfessionalServicesDataContract, ProfessionalServiceDataContract> callback);
        void ReadProfessionalService(Guid uniqueId, Action<ProfessionalServiceDataContract> callback);
        void GetProfessionalServiceCount(Guid patientId, Action<int> callback);

        ProfessionalServicesDataContract GetProfessionalServicesGroup(GetProfessionalServicesDataContract getProfessionalServicesDataContract);
    }
}
