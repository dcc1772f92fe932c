/*
 * Lets a communication request take shipping details. The shipped time and carrier are nullable;
 * the tracking number is a string.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestShippedAttribute
    {
        void SetShippedAttributes(DateTime? shippedDateTime, string trackingNumber, DeliveryCarrier? deliveryCarrier);
    }
}
