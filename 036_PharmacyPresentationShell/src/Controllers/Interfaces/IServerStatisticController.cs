/*
 * Contract for pinging the server and, separately, its facade.
 */
namespace Pharmacy.Presentation.Shell.Controllers.Interfaces
{
    public interface IServerStatisticController
    {
        void Ping();
        void PingFacade();
    }
}
