/*
 * A Prism event that is its own payload and carries a DashboardTileCountDataContract in a property
 * named TotalCount.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DashboardTilesTotalCountEvent : CompositePresentationEvent<DashboardTilesTotalCountEvent>
    {
        public DashboardTileCountDataContract TotalCount { get; set; }
    }
}
