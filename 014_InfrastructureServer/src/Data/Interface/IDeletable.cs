using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Server.Data.Interface
{
    public interface IDeletableCascade : IDeletable
    {
        IEnumerable<ObjectQuery> GetObjectSetForDeletableCascade(ObjectContext context);
    }

    public interface IDeletable<TDataContract> where TDataContract : IDataContractBase
    {
        DataContractBase Delete(DataContractBase dataContractBase);
    }
}
