using System.Collections.Generic;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Pushed by the server on /ProviderStatus/RefreshClientProviderStatus: the status of the
    /// external providers, and whether the DSQ went down or came back.
    /// </summary>
    public class RefreshProviderStatusData
    {
        public bool DsqStatusHasChanged { get; set; }

        public bool DsqIsDown { get; set; }

        public IEnumerable<ExternalProviderStatusDataContract> ProviderStatusData { get; set; }
    }
}
