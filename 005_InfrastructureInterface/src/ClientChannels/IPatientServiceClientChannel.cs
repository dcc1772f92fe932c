using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IPatientService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IPatientServiceClientChannel : IPatientService, IClientChannel
    {
    }
}
