using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Server.Data.Interface
{
    public interface ICreatable<TDataContract> where TDataContract : IDataContractBase
    {
        DataContractBase Create(TDataContract dataContract);
    }
}
