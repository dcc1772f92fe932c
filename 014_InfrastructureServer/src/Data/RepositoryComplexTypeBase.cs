using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Data.Interface;

namespace Infrastructure.Server.Data
{
    /// <summary>
    /// Base class for consuming Linq Complex Types.
    /// </summary>
    /// <typeparam name="TObjectContext">Object Context from  where the complex type is obtained.</typeparam>
    /// <typeparam name="TComplexType">Target complex type to be exposed.</typeparam>
    /// <typeparam name="TDataContract">Complex type exposed.</typeparam>
    public abstract class RepositoryComplexTypeBase<TObjectContext, TComplexType, TDataContract>
        : RepositoryCommonBase<TObjectContext, TComplexType, TDataContract>, IDataContractConverter<TComplexType, TDataContract>
        where TObjectContext : ObjectContext, new()
        where TComplexType : ComplexObject
        where TDataContract : class, IDataContractBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Object Context from  where the complex type is obtained.</param>
        protected RepositoryComplexTypeBase(TObjectContext context)
            : base(context)
        {
        }
    }
}
