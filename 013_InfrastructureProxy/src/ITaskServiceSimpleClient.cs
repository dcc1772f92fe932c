/*
 * Declares four synchronous external-system requests. Three return nothing, and SubscribeSMS
 * returns a Guid for its SMS request.
 */
using System;
using Infrastructure.DataContract.ExternalSystem;

namespace Infrastructure.Proxy
{
    public interface ITaskServiceSimpleClient
    {
        void GetPharmacyLinkPatientNotificationRecipients(GetPharmacyLinkPatientNotificationRecipientsRequestDataContract request);
        void ManagePaymentCard(ManagePaymentCardRequestDataContract request);
        void PharmacyLinkGetUserAccount(GetUserAccountRequestDataContract request);
        Guid SubscribeSMS(SmsRequestDataContract request);
    }
}
