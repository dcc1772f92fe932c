/*
 * Lets business components hold their repositories as lazily created instances. Each constructor
 * wraps the supplied factory delegate in a Lazy, and each protected property calls that factory on
 * its first read and returns the same instance after that. The single-repository variant also
 * inherits the shared transaction-callback members. The three-parameter variant adds a second
 * lazily built repository and hands the first factory on to its two-parameter base.
 */
using Infrastructure.Common;
using Infrastructure.Server.Context;
using Infrastructure.Server.Common;
using Infrastructure.Server.Data.Interface;
using Infrastructure.Server.Interface.Component;
using Infrastructure.DataContract;
using System;
using System.Linq.Expressions;

namespace Infrastructure.Server.Components
{
    /// <summary>
    /// Abstract base class for any business components at BLL.
    /// </summary>
    /// <typeparam name="TRepository">Repository instance class.</typeparam> 
    public abstract class ComponentBase<TRepository> : ComponentBaseSharedResources, IComponent where TRepository : class, IRepository
    {
        private readonly Lazy<TRepository> _repositoryFactory;

        protected ComponentBase(Func<TRepository> repositoryFactory)
        {
            // Rejects a null factory at construction, reporting the name of this constructor's
            // parameter.
            if (repositoryFactory == null)
            {
                throw new ArgumentNullException("repositoryFactory");
            }
            // Lazy's default mode is thread-safe, so the factory runs at most once even when
            // several threads read Repository at the same time. An exception thrown by the factory
            // is cached and rethrown on later reads.
            _repositoryFactory = new Lazy<TRepository>(repositoryFactory);
        }

        protected TRepository Repository
        {
            get
            {
                return _repositoryFactory.Value;
            }
        }
    }

    /// <summary>
    /// Abstract base class for any business components at BLL.
    /// </summary>
    /// <typeparam name="TRepository">Repository instance class.</typeparam> 
    /// <typeparam name="TSecondRespository">Second repository instance class.</typeparam>  
    /// <typeparam name="TDataContract">The type of the data contract</typeparam>
    public abstract class ComponentBase<TRepository, TSecondRespository, TDataContract> : ComponentBase<TRepository, TDataContract>
        where TRepository : class, IRepository
        where TSecondRespository : class, IRepository
        where TDataContract : DataContractBase, new()
    {
        private readonly Lazy<TSecondRespository> _secondRespositoryFactory;

        protected TSecondRespository SecondRepository
        {
            get
            {
                return _secondRespositoryFactory.Value;
            }
        }

        protected ComponentBase(Func<TRepository> repositoryFactory, Func<TSecondRespository> secondRepositoryFactory)
            : base(repositoryFactory)
        {
            // This runs after the base constructor has stored the first factory, and neither
            // factory runs until its property is read.
            _secondRespositoryFactory = new Lazy<TSecondRespository>(secondRepositoryFactory);
        }
    }
}
