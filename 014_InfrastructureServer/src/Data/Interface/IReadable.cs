using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Server.Data.Interface
{
    public interface IReadableAll<TDataContract> : IReadable<TDataContract> where TDataContract : IDataContractBase
    {
        IEnumerable<TDataContract> ReadAll();
    }

    public interface IReadableList<TDataContract> : IReadable<TDataContract> where TDataContract : IDataContractBase
    {
        IEnumerable<TDataContract> ReadList(IEnumerable<System.Guid> uniqueIds);
    }

    public interface IReadable<TDataContract> where TDataContract : IDataContractBase
    {
        TDataContract Read(DataContractBase dataContractBase);
    }
}
