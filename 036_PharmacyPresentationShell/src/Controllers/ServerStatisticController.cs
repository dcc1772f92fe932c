using System;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Shell.Controllers.Interfaces;

namespace Pharmacy.Presentation.Shell.Controllers
{
    /// <summary>
    /// Контроллер пинга сервисов.
    /// </summary>
    public class ServerStatisticController : IServerStatisticController
    {
        /// <summary>
        /// Клиент наблюдателя версий.
        /// </summary>
        private readonly Func<IVersionControlServiceSimpleClient> _versionControlService;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ServerStatisticController(
            Func<IVersionControlServiceSimpleClient> versionControlService)
        {
            // A factory, so each call below obtains a client from it instead of holding one client
            // for the controller's lifetime.
            _versionControlService = versionControlService;
        }

        /// <summary>
        /// Метод пинга.
        /// </summary>
        public void Ping()
        {
            // Exceptions from the service call are not caught here and reach the caller.
            _versionControlService().Ping();
        }

        /// <summary>
        /// Метод пинга фасада.
        /// </summary>
        public void PingFacade()
        {
            // Goes through the same version-control client as Ping, but calls the facade endpoint.
            _versionControlService().PingFacade();
        }
    }
}
