/*
 * Specialises PairArgument for searches: the identifier must be a DataContractBase, and Result
 * must be a non-generic IList, which a handler can assign after construction.
 */
namespace Pharmacy.Presentation.Container.Event
{
    using Infrastructure.DataContract;
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class SearchEvent<TDataContract, TDataContractResult> : PairArgument<TDataContract, TDataContractResult> where TDataContract : DataContractBase where TDataContractResult : System.Collections.IList
    {
        public SearchEvent(TDataContract identifier)
            : base(identifier)
        {
        }
    }
}
