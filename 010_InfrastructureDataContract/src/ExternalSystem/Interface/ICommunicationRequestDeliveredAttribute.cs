/*
 * Lets a communication request take delivery details. The time and carrier are nullable, so either
 * may be absent.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestDeliveredAttribute
    {
        void SetDeliveredAttributes(DateTime? deliveredDateTime, string trackingNumber, DeliveryCarrier? deliveryCarrier);
    }
}
