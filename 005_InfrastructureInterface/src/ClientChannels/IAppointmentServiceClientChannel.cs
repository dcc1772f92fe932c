using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IAppointmentService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IAppointmentServiceClientChannel : IAppointmentService, IClientChannel
    {
    }
}
