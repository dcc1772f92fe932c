namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Ordered from on site to shipped. Code that compares these with &lt; or &gt; depends on that
    /// numeric order.
    /// </summary>
    public enum ShippingState : int
    {
        OnSite = 1,       // The product is onsite
        PickUp = 2,       // The product is ready for pickup
        ForDelivery = 3,  // The product is ready for delivery
        InTransit = 4,    // The product is in transit
        Shipped = 5,      // The product has been shipped
    };
}
