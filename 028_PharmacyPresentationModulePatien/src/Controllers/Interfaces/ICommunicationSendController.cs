/*
 * Contract for sending custom patient notifications and for reading all communication templates,
 * which are delivered through a callback rather than returned.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces {
    public interface ICommunicationSendController {
        void SendPatientNotifications(SendCustomNotificationDataContract dataContract);

        void ReadAllCommunicationTemplates(Action<IEnumerable<CommunicationTemplateDataContract>> callback);
    }
}
