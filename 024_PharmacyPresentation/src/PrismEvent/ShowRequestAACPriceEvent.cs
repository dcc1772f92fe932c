/*
 * Prism event that is its own payload, carrying one product pack contract.
 */
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Events;


namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowRequestAACPriceEvent : CompositePresentationEvent<ShowRequestAACPriceEvent>
    {
      public ProductPackDataContract ProductPack { get; set; }
    }
}
