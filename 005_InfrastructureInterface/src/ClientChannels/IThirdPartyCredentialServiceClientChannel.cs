using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IThirdPartyCredentialService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IThirdPartyCredentialServiceClientChannel : IThirdPartyCredentialService, IClientChannel
    {
    }
}
