using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IFileService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IFileServiceClientChannel : IFileService, IClientChannel
    {
    }
}
