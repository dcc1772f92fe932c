/*
 * Adds a search operation to the CRUD facade for a component that searches with a criteria
 * contract and returns aggregated results of TSearchResultDataContract. The constructor only
 * forwards its arguments, so component resolution, tenant and user context work as in the base
 * facades.
 */
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using Infrastructure.Server.Context;

namespace Infrastructure.Server.Facades
{
    public abstract class FacadeBase<TComponent, TDataContract, TSearchCriteriaDataContract, TSearchResultDataContract> : FacadeBase<TComponent, TDataContract>
        where TComponent : class, Interface.Component.IComponent
        where TDataContract : DataContractBase, new()
        where TSearchCriteriaDataContract : SearchCriteriaDataContract
        where TSearchResultDataContract : DataContractBase
    {
        protected FacadeBase(global::Unity.IUnityContainer unityContainer, ITenant tenant, IUserContext userContext, System.Func<Interfaces.ITenantManager> tenantManagerFactory = null)
            : base(unityContainer, tenant, userContext, tenantManagerFactory)
        {
            
        }

        #region Search

        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<TSearchResultDataContract> Search(TSearchCriteriaDataContract criteria)
        {
            // The lazily resolved component must be searchable with exactly these criteria and
            // result types. If it is not, NotImplementedException is thrown with the concrete
            // facade's full type name followed by ".Search", instead of an empty result being
            // returned.
            var componentSearchable = Component as Interface.Component.ISearchable<TSearchCriteriaDataContract, TSearchResultDataContract>;
            if (componentSearchable != null)
                return componentSearchable.Search(criteria);
            throw new System.NotImplementedException(string.Format("{0}.Search", GetType().FullName));
        }

        #endregion

    }
}
