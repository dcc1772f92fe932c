/*
 * Sends patient notifications and reads communication templates by queuing each request on a
 * shared QueueableController, so the public methods return before the patient service is called.
 * Sends pass no result back, while template reads hand their result to the caller's callback.
 * Every queued call gets its client from the injected factory at run time.
 */
using System;
using System.Collections.Generic;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.DataContract.Patient;
using Infrastructure.Proxy;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class CommunicationSendController : ICommunicationSendController
    {
        /// <summary>
        /// Static, so every instance shares these queues; the code uses index 0 for sends and index
        /// 1 for template reads.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(new string[] { "CommunicationSendController.SendPatientNotification", "CommunicationSendController.ReadAllCommunicationTemplates" });
        /// <summary>
        /// The factory is called inside each queued method rather than once in the constructor.
        /// </summary>
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;

        public CommunicationSendController(Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _patientClientFactory = patientClientFactory;
        }

        public void SendPatientNotifications(SendCustomNotificationDataContract dataContract)
        {
            // The caller gets no result or completion signal from the send.
            QueueableControllers[0].Enqueue(() => SendPatientNotificationsAsync(dataContract), false);
        }

        private void SendPatientNotificationsAsync(SendCustomNotificationDataContract dataContract)
        {
            _patientClientFactory().SendPatientNotifications(dataContract);
        }

        public void ReadAllCommunicationTemplates(Action<IEnumerable<CommunicationTemplateDataContract>> callback)
        {
            // The template read needs no input, so null fills the queue's parameter slot and the
            // list goes to callback.
            QueueableControllers[1].Enqueue<object, IEnumerable<CommunicationTemplateDataContract>>(null, ReadAllCommunicationTemplatesAsync, callback);
        }

        /// <summary>
        /// The parameter only fits the queue's one-argument signature and is ignored.
        /// </summary>
        private IEnumerable<CommunicationTemplateDataContract> ReadAllCommunicationTemplatesAsync(object nullObject)
        {
            return _patientClientFactory().ReadAllCommunicationTemplates();
        }
    }
}
