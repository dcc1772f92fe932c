using Infrastructure.DataContract;

namespace Infrastructure.Server.Data.Interface
{
    public interface IResetableToDefault<TDataContract> where TDataContract : DataContractBase, new()
    {
        new bool CanResetToDefault(DataContractBase dataContractBase);
        new DataContractBase ResetToDefault(DataContractBase dataContractBase);
    }
}
