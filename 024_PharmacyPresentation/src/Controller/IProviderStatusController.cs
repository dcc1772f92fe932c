/*
 * Declares status reads for external providers: the list overload and the single-provider read
 * return directly, while the callback overload hands the full list over later.
 */
using Infrastructure.DataContract.CDM;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public interface IProviderStatusController
    {
        //synchrone
        IEnumerable<ExternalProviderStatusDataContract> GetProvidersStatusInformation();

        //synchrone
        ExternalProviderStatusDataContract GetProviderStatusInformation(Guid externalProviderUniqueId);

        //asynchrone
        void GetProvidersStatusInformation(Action<IEnumerable<ExternalProviderStatusDataContract>> callback);
    }
}
