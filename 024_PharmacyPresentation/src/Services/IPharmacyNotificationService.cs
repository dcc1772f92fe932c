/*
 * Declares a notification service with a general Subscribe and a callback subscription for card
 * changes.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.Services
{
    public interface IPharmacyNotificationService
    {
        void Subscribe();

        void SubscribeCdmCardChanged(Action<CardChanged> publishCdmCardChangedCallback);
    }

}
