using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ITransactionService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ITransactionServiceClientChannel : ITransactionService, IClientChannel
    {
    }
}
