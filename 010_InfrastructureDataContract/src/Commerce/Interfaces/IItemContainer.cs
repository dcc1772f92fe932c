/*
 * Lets a type expose its items as an ItemDataContract list that can be both read and replaced.
 */
using System.ServiceModel;
using System.Collections.Generic;

namespace Infrastructure.DataContract.Commerce.Interfaces
{
    public interface IItemContainer
    {
        List<ItemDataContract> Items { set; get; }
    }
}
