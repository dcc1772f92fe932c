/*
 * Wraps two service-client factories for the main window. Each request calls its factory to get a
 * client. GetHelpUrl returns the service's answer directly. RefreshUserContext and ReadPack
 * instead hand their work to static QueueableController instances, which are shared by every
 * ShellController instance. ReadPack passes its private overload to its queue as the work to run
 * for the pack id.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Help;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Shell.Controllers.Interfaces;

namespace Pharmacy.Presentation.Shell.Controllers
{
    /// <summary>
    /// Контроллер главного окна
    /// </summary>
    public class ShellController : IShellController
    {
        /// <summary>
        /// Help service client factory; it is called once for each help request instead of holding
        /// one client.
        /// </summary>
        private readonly Func<IHelpServiceSimpleClient> _helpClient;
        /// <summary>
        /// Клиент сервиса CDM
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ShellController(
            Func<IHelpServiceSimpleClient> helpClient,
            Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            _helpClient = helpClient;
            _cdmClient = cdmClient;
        }

        /// <summary>
        /// Обновить данные текущего состояния
        /// </summary>
        public void RefreshUserContext(Action refresh, Action callback)
        {
            // UserContextQueue is static, so refreshes from all controller instances go to the
            // same queue.
            UserContextQueue.Enqueue(refresh, callback);
        }

        /// <summary>
        /// Получить адрес страницы помощи
        /// </summary>
        public string GetHelpUrl(List<Guid> uids)
        {
            // The uid list is wrapped into the message contract without being checked, and the
            // page's Url is returned.
            var pageDto = _helpClient().GetHelpUrl(new HelpServiceMessageContract {Uids = uids});

            return pageDto.Url;
        }

        /// <summary>
        /// Прочитать обьект
        /// </summary>
        public void ReadPack(Guid packUniqueId, Action<PackDataContract> callback)
        {
            // The method group resolves to the private overload that takes a Guid, whose
            // PackDataContract result matches the callback's parameter.
            ReadPackQueue.Enqueue(packUniqueId, ReadPack, callback);
        }

        /// <summary>
        /// Прочитать обьект
        /// </summary>
        private PackDataContract ReadPack(Guid packUniqueId)
        {
            // Each read gets a new client from the factory.
            var content = _cdmClient().ReadPack(packUniqueId);

            return content;
        }

        /// <summary>
        /// Очередь запроса контекста пользователя
        /// </summary>
        private static readonly QueueableController UserContextQueue = new QueueableController(
            "ShellController.RefreshUserContext", true, 0);

        /// <summary>
        /// Очередь чтения
        /// </summary>
        private static readonly QueueableController ReadPackQueue = new QueueableController(
            "ShellController.ReadPack", true, 0);
    }
}
