using Infrastructure.DataContract.Interface;

namespace Infrastructure.Server.Data.Interface
{
    public interface IDataContractConverter<TEntity, TDataContract>
		where TEntity : class
		where TDataContract : class, IDataContract
    {
        TDataContract Convert<T>(T source) where T : class;
		TEntity Convert(TDataContract contract);
    }
}
