/*
 * Contract for reading communication notifications, whose result arrives through a callback rather
 * than a return value, and for fetching the internal service user's data.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Patient;
using System;

namespace Pharmacy.Presentation.Module.Communications.Controllers.Interfaces
{
    public interface ICommunicationNotificationsController
    {
        void ReadCommunicationNotifications(ReadCommunicationNotificationsDataContract readCommunicationNotifications, Action<CommunicationNotificationsDataContract> callback);
        ApplicationUserDataContract GetInternalServiceUser();
    }
}
