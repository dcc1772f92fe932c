using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    // The pricing grids sent with their lines through the pricing grid meta contracts
    // (CreateUpdatePricing...GridMeta). The clients only hand them to the service.

    /// <summary>
    /// Header of a pricing grid.
    /// </summary>
    [DataContract]
    public class PricingGridGridDataContract : CdmDataContractBase
    {
    }

    /// <summary>
    /// A line of a cost pricing grid.
    /// </summary>
    [DataContract]
    public class PricingCostGridLineDataContract
    {
    }

    /// <summary>
    /// A line of a days-supply pricing grid.
    /// </summary>
    [DataContract]
    public class PricingDaysSupplyGridLineDataContract
    {
    }

    /// <summary>
    /// A line of a fixed pricing grid.
    /// </summary>
    [DataContract]
    public class PricingFixedGridLineDataContract
    {
    }

    /// <summary>
    /// A line of a mixed pricing grid.
    /// </summary>
    [DataContract]
    public class PricingMixedGridLineDataContract
    {
    }

    /// <summary>
    /// A line of a quantity pricing grid.
    /// </summary>
    [DataContract]
    public class PricingQuantityGridLineDataContract
    {
    }

    /// <summary>
    /// A line of a unit pricing grid.
    /// </summary>
    [DataContract]
    public class PricingUnitGridLineDataContract
    {
    }
}
