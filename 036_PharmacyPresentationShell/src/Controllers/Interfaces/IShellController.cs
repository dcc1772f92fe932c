/*
 * Contract for shell operations: help URL lookup by identifiers, user context refresh, and
 * callback-based pack reading.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Shell.Controllers.Interfaces
{
    public interface IShellController
    {
        string GetHelpUrl(List<Guid> uids);

        void RefreshUserContext(Action refresh, Action callback);

        void ReadPack(Guid packUniqueId, Action<PackDataContract> callback);
    }
}
