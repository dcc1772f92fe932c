using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.DIS;
using System;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// Searches the drug information system for health providers and links a chosen provider to a
    /// local prescriber.
    /// </summary>
    public interface IDisSearchMatchHealthProfessionalHelper
    {
        /// <summary>
        /// Search health providers on DIS
        /// </summary>
        /// <param name="disProviderDetailRequest">Dis provider detail request</param>
        /// <param name="disErrorMessage">Error message</param>
        /// <returns>DIS provider details</returns>
        DisHealthProviderDetailDataContract[] SearchDisHealthProfessionals(DisProviderDetailRequestDataContract disProviderDetailRequest, ref string disErrorMessage);

        /// <summary>
        /// Save health provider with unique id
        /// </summary>
        /// <param name="prescriberUniqueId">Prescriber unique id</param>
        /// <param name="disProvider">Dis providers</param>
        void Save(Guid prescriberUniqueId, DisHealthProviderDetailDataContract disProvider);

        /// <summary>
        /// Read all professional types
        /// </summary>
        /// <param name="param">The parameter</param>
        /// <param name="callback">The callback</param>
        void ReadAllProfessionalTypes(DataContractBase param, Action<ProfessionalTypeDataContract[]> callback);
    }
}
