/*
 * Exposes a get-only ConcurrentList of list item data contracts for an input context.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IListItemInputContextParameter
    {
        ConcurrentList<ListItemDataContract> ListItems { get; }
    }
}
