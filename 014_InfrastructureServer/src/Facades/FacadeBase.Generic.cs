/*
 * Exposes standard data operations for one data contract type: create, read, update, delete, reset
 * to default, read all and read a list by ids. Each one delegates to the facade's lazily resolved
 * component. Every method tests the component for its own capability interface, so a component may
 * support only some operations. An unsupported operation throws NotImplementedException rather
 * than being skipped. All methods are virtual, so a concrete facade can replace the delegation for
 * any single operation.
 */
using System;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.Server.Context;

namespace Infrastructure.Server.Facades
{
    public abstract class FacadeBase<TComponent, TDataContract> : FacadeBase<TComponent>
        where TComponent : class, Interface.Component.IComponent
        where TDataContract : DataContractBase, new()
    {
        protected FacadeBase(global::Unity.IUnityContainer unityContainer, ITenant tenant, IUserContext userContext, Func<Interfaces.ITenantManager> tenantManagerFactory = null)
            : base(unityContainer, tenant, userContext, tenantManagerFactory)
        {
        }

        #region Standard Operations

        public virtual DataContractBase Create(TDataContract dataContract)
        {
            // The exception message is the concrete facade's full type name plus the operation.
            // For example, a facade type A.B without the create capability gives "A.B.Create",
            // which shows both the facade and the missing capability.
            var componentCreatable = Component as Data.Interface.ICreatable<TDataContract>;
            if (componentCreatable != null)
                return componentCreatable.Create(dataContract);
            throw new NotImplementedException(string.Format("{0}.Create", GetType().FullName));
        }

        public virtual TDataContract Read(DataContractBase dataContractBase)
        {
            var componentReadable = Component as Data.Interface.IReadable<TDataContract>;
            if (componentReadable != null)
                return componentReadable.Read(dataContractBase);
            throw new NotImplementedException(string.Format("{0}.Read", GetType().FullName));
        }

        public virtual DataContractBase Update(TDataContract dataContract)
        {
            var componentUpdatable = Component as Data.Interface.IUpdatable<TDataContract>;
            if (componentUpdatable != null)
                return componentUpdatable.Update(dataContract);
            throw new NotImplementedException(string.Format("{0}.Update", GetType().FullName));
        }

        public virtual DataContractBase Delete(DataContractBase dataContractBase)
        {
            // Delete takes only the base contract and hands it to the component unchanged. The
            // capability is still matched on TDataContract, so the component must be deletable for
            // this facade's own contract type.
            var componentDeletable = Component as Data.Interface.IDeletable<TDataContract>;
            if (componentDeletable != null)
                return componentDeletable.Delete(dataContractBase);
            throw new NotImplementedException(string.Format("{0}.Delete", GetType().FullName));
        }

        public virtual bool CanResetToDefault(DataContractBase dataContractBase)
        {
            // CanResetToDefault and ResetToDefault depend on the same capability interface, so a
            // component that answers one always supports the other.
            var componentResetableToDefault = Component as Data.Interface.IResetableToDefault<TDataContract>;
            if (componentResetableToDefault != null)
                return componentResetableToDefault.CanResetToDefault(dataContractBase);
            throw new NotImplementedException(string.Format("{0}.CanResetToDefault", GetType().FullName));
        }

        public virtual DataContractBase ResetToDefault(DataContractBase dataContractBase)
        {
            var componentResetableToDefault = Component as Data.Interface.IResetableToDefault<TDataContract>;
            if (componentResetableToDefault != null)
                return componentResetableToDefault.ResetToDefault(dataContractBase);
            throw new NotImplementedException(string.Format("{0}.ResetToDefault", GetType().FullName));
        }

        public virtual System.Collections.Generic.IEnumerable<TDataContract> ReadAll()
        {
            var componentReadAll = Component as Data.Interface.IReadableAll<TDataContract>;
            if (componentReadAll != null)
                return componentReadAll.ReadAll();
            throw new NotImplementedException(string.Format("{0}.ReadAll", GetType().FullName));
        }

        public virtual System.Collections.Generic.IEnumerable<TDataContract> ReadList(Infrastructure.DataContract.Common.GuidListDataContract uniqueIds)
        {
            // uniqueIds must not be null, because only its Guids collection is passed to the
            // component. How an empty list is handled is left to the component.
            var componentReadAll = Component as Data.Interface.IReadableList<TDataContract>;
            if (componentReadAll != null)
                return componentReadAll.ReadList(uniqueIds.Guids);
            throw new NotImplementedException(string.Format("{0}.ReadList", GetType().FullName));
        }

        #endregion
    }
}
