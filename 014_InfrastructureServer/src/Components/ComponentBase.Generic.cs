using System;
using Infrastructure.DataContract;
using Infrastructure.Server.Data.Interface;

namespace Infrastructure.Server.Components
{
    /// <summary>
    /// Abstract base class for business components working on one data contract type.
    /// </summary>
    /// <typeparam name="TRepository">Repository instance class.</typeparam>
    /// <typeparam name="TDataContract">The type of the data contract</typeparam>
    public abstract class ComponentBase<TRepository, TDataContract> : ComponentBase<TRepository>
        where TRepository : class, IRepository
        where TDataContract : DataContractBase, new()
    {
        protected ComponentBase(Func<TRepository> repositoryFactory)
            : base(repositoryFactory)
        {
        }
    }
}
