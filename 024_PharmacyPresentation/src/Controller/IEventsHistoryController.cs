/*
 * Declares a single events history read whose result is handed to the callback instead of being
 * returned.
 */
using Infrastructure.DataContract.EventsHistory;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IEventsHistoryController
    {
        void ReadEventsHistory(ReadEventsHistoriesDataContract readEventsHistories, Action<EventsHistoriesDataContract> callback);
    }
}
