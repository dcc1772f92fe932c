using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IHelpService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IHelpServiceClientChannel : IHelpService, IClientChannel
    {
    }
}
