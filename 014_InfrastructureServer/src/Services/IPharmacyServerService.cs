using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.Services
{
    /// <summary>
    /// A service that a Windows service host starts and stops, reporting its failures through
    /// the exception event.
    /// </summary>
    public interface IPharmacyServerService : IStartStop, IExceptionHandlerDelegate
    {
    }
}
