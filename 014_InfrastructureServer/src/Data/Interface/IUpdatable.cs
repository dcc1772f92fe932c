using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Server.Data.Interface
{
    public interface IUpdatable<TDataContract> where TDataContract : IDataContractBase
    {
        DataContractBase Update(TDataContract dataContract);
    }
}
