using Infrastructure.DataContract.Attributes;
using FeeCodeScaleRes = Infrastructure.DataContract.Resources.Enum.FeeCodeScale;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Fee code scale enum.<br/>
    /// <code>Cost</code> Cost of the product (cost, unit cost, etc) with caducity.<br/>
    /// <code>Quantity</code> Quantity of units or product dispensed<br/>
    /// <code>Mixed</code> Mixed (quantity times fixed cost with variable cost)<br/>
    /// <code>Fixed</code> Fixed price<br/>
    /// <code>DaysSupply</code> Product dispense quantity by the days supply.<br/>
    /// <code>Product</code> Fixed by product count, unrelated to pack size<br/>
    /// <code>Unit</code> Number of unit quantities<br/>
    /// </summary>
    [EnumResource(typeof(FeeCodeScaleRes))]
    public enum FeeCodeScale : short
    {
        /// <summary>
        /// The values are implicit, from Cost = 0 to Unit = 6, and the underlying type is short.
        /// Reordering them would change persisted values. The meaning of each member is given in
        /// the type summary.
        /// </summary>
        Cost,
        Quantity,
        Mixed,
        Fixed,
        DaysSupply,
        Product,
        Unit,
    }
}
