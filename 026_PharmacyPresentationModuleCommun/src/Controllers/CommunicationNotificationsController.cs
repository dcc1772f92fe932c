using System;
using System.Collections.Generic;
using Infrastructure.Common.Properties;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Patient;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Communications.Controllers
{
    /// <summary>
    /// Reads the patients' communication notifications and the internal service user for the
    /// notifications view.
    /// </summary>
    public class CommunicationNotificationsController : ICommunicationNotificationsController
    {
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private readonly Func<ICdmServiceSimpleClient> _cdmClientFactory;
        /// <summary>
        /// One queue, so a new read waits for the one in progress.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("CommunicationNotificationsController.ReadCommunicationNotifications");

        public CommunicationNotificationsController(Func<IPatientServiceSimpleClient> patientClientFactory, Func<ICdmServiceSimpleClient> cdmClientFactory)
        {
            _patientClientFactory = patientClientFactory;
            _cdmClientFactory = cdmClientFactory;
        }

        public void ReadCommunicationNotifications(ReadCommunicationNotificationsDataContract readCommunicationNotifications, Action<CommunicationNotificationsDataContract> callback)
        {
            QueueableControllers[0].Enqueue(readCommunicationNotifications, ReadCommunicationNotificationsFromService, callback);
        }

        /// <summary>
        /// The user whose login is the internal service user of the settings.
        /// </summary>
        public ApplicationUserDataContract GetInternalServiceUser()
        {
            return _cdmClientFactory().ReadApplicationUserByLogin(Settings.Default.InternalServiceUser);
        }

        private CommunicationNotificationsDataContract ReadCommunicationNotificationsFromService(ReadCommunicationNotificationsDataContract request)
        {
            return _patientClientFactory().ReadCommunicationNotifications(request);
        }
    }
}
