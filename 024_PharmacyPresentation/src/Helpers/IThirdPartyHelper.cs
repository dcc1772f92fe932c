using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Thirdparty helper Interface.
    /// </summary>
    public interface IThirdPartyHelper
    {
        /// <summary>
        /// Gets the third party unique ids.
        /// </summary>
        /// <param name="param">The load thirdparty params.</param>
        /// <returns>List of third party.</returns>
        List<Guid> GetThirdPartyUniqueIds(LoadThirdPartiesParam param);

        /// <summary>
        /// Gets the DataContract of third party.
        /// </summary>
        /// <param name="param"> The load third parties params.</param>
        LoadThirdPartiesResult GetThirdParties(LoadThirdPartiesParam param);
    }
}
