using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IProfessionalService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IProfessionalServiceClientChannel : IProfessionalService, IClientChannel
    {
    }
}
