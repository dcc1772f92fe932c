using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines properties and methods to be used by the IMessageBoxBatchCommands.
    /// </summary>
    public interface IMessageBoxBatchCommands
    {
        /// <summary>
        /// Gets the apply all request data command.
        /// </summary>
        DelegateCommand<ReadOnlyObservableCollection<object>> ApplyAllRequestDataCommand { get; }

        /// <summary>
        /// Gets the apply option all request data command.
        /// </summary>
        DelegateCommand<ReadOnlyObservableCollection<object>> ApplyOptionAllRequestDataCommand { get; }

        /// <summary>
        /// Gets the cancel all request data command.
        /// </summary>
        DelegateCommand<ReadOnlyObservableCollection<object>> CancelAllRequestDataCommand { get; }

        /// <summary>
        /// Gets the create new work order all request data command.
        /// </summary>
        DelegateCommand<ReadOnlyObservableCollection<object>> CreateNewWorkOrderAllRequestDataCommand { get; }
    }
}
