using Infrastructure.Server.Enums;

namespace Infrastructure.Server.Common
{
    public interface ITransactionHandler
    {
        ITransaction GetTransactionScope(FacadeTransactionType transactionType);
        ITransaction GetInnerTransactionScope();
        void Complete(ITransaction transaction);
    }
}
