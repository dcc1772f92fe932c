/*
 * Each method forwards one data-contract update to the ICdmService client held in _client and
 * returns the UniqueId from the reply. Every method follows the same order. It returns the default
 * Guid when _userContextSensitive is inactive, then lets ServiceRepair<ICdmService>.AutoRepair
 * work on _client through its ref parameter. It then wraps the caller's contract in a Request<T>
 * and hands the matching service member to ServiceRepair<ICdmService>.Execute. The _client,
 * _container and _userContextSensitive fields are shared with the rest of the partial class, so a
 * client replaced here is the one every other method uses next. The context is checked again after
 * the call, and the reply is read only while it is still active.
 */
using System;
using Infrastructure.Interface;
using Unity;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract;
using Infrastructure.Common.Context;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Context

        #region UpdateProductPersonalized

        /// <summary>
        /// Returns the UniqueId of the DataContract in the service's reply to a personalized
        /// product update. If the user context is inactive at entry, it returns the default Guid
        /// without touching _client or the service.
        /// </summary>
        public Guid UpdateProductPersonalized(Infrastructure.DataContract.CDM.ProductPersonalizedDataContract request)
        {
            // This check comes before AutoRepair, so an inactive context never leads to work on
            // the shared client.
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            // This runs before the delegate argument below is built, so
            // _client.UpdateProductPersonalized is bound to whatever instance AutoRepair leaves in
            // the field.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The method group becomes a delegate when the arguments are evaluated. If Execute
            // swaps _client through its ref parameter, this delegate still targets the instance
            // read here.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductPersonalized,
                new Request<Infrastructure.DataContract.CDM.ProductPersonalizedDataContract>()
                {
                    DataContract = request
                }, true);

            // The context is read a second time because it can change while the call is in flight.
            // When it is no longer active, the reply is ignored and the default Guid is returned
            // instead of result.DataContract.UniqueId.
            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductSig

        /// <summary>
        /// Same flow as UpdateProductPersonalized, but for a ProductSigDataContract: guard, repair,
        /// execute, re-check, then return the reply's UniqueId.
        /// </summary>
        public Guid UpdateProductSig(Infrastructure.DataContract.CDM.ProductSigDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The caller's request object is placed as-is into Request.DataContract. This method
            // builds only the wrapper and sets no other Request members.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductSig,
                new Request<Infrastructure.DataContract.CDM.ProductSigDataContract>()
                {
                    DataContract = request
                }, true);

            // A caller gets the same default Guid whether the context was inactive at entry or
            // became inactive during the call. The return value alone does not show whether the
            // service was reached.
            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductThirdPartyCoverage

        /// <summary>
        /// Sends a third-party coverage contract. It differs from the neighbouring methods only in
        /// the contract type and the service member passed to Execute.
        /// </summary>
        public Guid UpdateProductThirdPartyCoverage(Infrastructure.DataContract.CDM.ProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            // Both AutoRepair and Execute take _client by ref. The field may therefore hold a
            // different client after this method than before it, and later calls from any method
            // in the class use that client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductThirdPartyCoverage,
                new Request<Infrastructure.DataContract.CDM.ProductThirdPartyCoverageDataContract>()
                {
                    DataContract = request
                }, true);

            // result.DataContract is dereferenced only on the active branch; on the inactive
            // branch the reply is not read.
            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductThirdPartyProgram

        /// <summary>
        /// Updates a third-party program record and returns the reply's UniqueId, or the default
        /// Guid, under the same two context checks.
        /// </summary>
        public Guid UpdateProductThirdPartyProgram(Infrastructure.DataContract.CDM.ProductThirdPartyProgramDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Execute receives the same _container that AutoRepair just received, so both calls
            // work from one shared container.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductThirdPartyProgram,
                new Request<Infrastructure.DataContract.CDM.ProductThirdPartyProgramDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductThirdPartySpecialConsideration

        /// <summary>
        /// Sends the product third-party special-consideration update using the shared guard,
        /// repair, execute and re-check order.
        /// </summary>
        public Guid UpdateProductThirdPartySpecialConsideration(Infrastructure.DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The delegate and the request are passed separately, so the invocation of the service
            // member is left to Execute rather than made on _client here.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductThirdPartySpecialConsideration,
                new Request<Infrastructure.DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductWarningCode

        /// <summary>
        /// Sends the warning-code update. An inactive context at either check yields the default
        /// Guid.
        /// </summary>
        public Guid UpdateProductWarningCode(Infrastructure.DataContract.CDM.ProductWarningCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Trace: if the context is active both at entry and at the return, the Guid returned
            // is exactly result.DataContract.UniqueId from this reply. If the context turns
            // inactive mid-call, the same reply yields the default Guid.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductWarningCode,
                new Request<Infrastructure.DataContract.CDM.ProductWarningCodeDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductsGroup

        /// <summary>
        /// Sends the products-group update through the same shared client and container as every
        /// other method.
        /// </summary>
        public Guid UpdateProductsGroup(Infrastructure.DataContract.CDM.ProductsGroupDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            // Every method in this file passes false here and true to Execute below. Changing
            // either value in one method changes behaviour for that method only.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductsGroup,
                new Request<Infrastructure.DataContract.CDM.ProductsGroupDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProductsGroupPack

        /// <summary>
        /// Sends the group-pack update. As in the other methods, an inactive context makes it
        /// return the default Guid before doing any work.
        /// </summary>
        public Guid UpdateProductsGroupPack(Infrastructure.DataContract.CDM.ProductsGroupPackDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProductsGroupPack,
                new Request<Infrastructure.DataContract.CDM.ProductsGroupPackDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProfessionalType

        /// <summary>
        /// Sends the professional-type update. The request parameter is not checked for null here,
        /// so a null request is wrapped and passed on as it is.
        /// </summary>
        public Guid UpdateProfessionalType(Infrastructure.DataContract.CDM.ProfessionalTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProfessionalType,
                new Request<Infrastructure.DataContract.CDM.ProfessionalTypeDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateProvince

        /// <summary>
        /// Sends the province update. The returned id is read from the service's reply, not from
        /// the request object the caller passed in.
        /// </summary>
        public Guid UpdateProvince(Infrastructure.DataContract.CDM.ProvinceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateProvince,
                new Request<Infrastructure.DataContract.CDM.ProvinceDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateRole

        /// <summary>
        /// Sends the role update under the same guard, repair, execute and re-check order used by
        /// every method in this file.
        /// </summary>
        public Guid UpdateRole(Infrastructure.DataContract.CDM.RoleDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Keep this order: building this delegate before AutoRepair would bind it to the
            // client as it was before the repair.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateRole,
                new Request<Infrastructure.DataContract.CDM.RoleDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateRoleAccess

        /// <summary>
        /// Sends the role-access update. It shares _client with UpdateRole, so a repair triggered
        /// here is seen by the next role call and by every other method.
        /// </summary>
        public Guid UpdateRoleAccess(Infrastructure.DataContract.CDM.RoleAccessDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateRoleAccess,
                new Request<Infrastructure.DataContract.CDM.RoleAccessDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateSig

        /// <summary>
        /// Sends the Sig update. It is separate from UpdateProductSig, which sends a
        /// ProductSigDataContract through a different service member.
        /// </summary>
        public Guid UpdateSig(Infrastructure.DataContract.CDM.SigDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateSig,
                new Request<Infrastructure.DataContract.CDM.SigDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateSpecialConsideration

        /// <summary>
        /// Sends a special-consideration update at the general level, distinct from the product
        /// third-party variant earlier in the file.
        /// </summary>
        public Guid UpdateSpecialConsideration(Infrastructure.DataContract.CDM.SpecialConsiderationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateSpecialConsideration,
                new Request<Infrastructure.DataContract.CDM.SpecialConsiderationDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateSpecialProgram

        /// <summary>
        /// Sends the special-program update and returns the default Guid when the user context is
        /// inactive at either check.
        /// </summary>
        public Guid UpdateSpecialProgram(Infrastructure.DataContract.CDM.SpecialProgramDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateSpecialProgram,
                new Request<Infrastructure.DataContract.CDM.SpecialProgramDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateSpecialProgramType

        /// <summary>
        /// Sends the special-program-type update following the same sequence as the methods above.
        /// </summary>
        public Guid UpdateSpecialProgramType(Infrastructure.DataContract.CDM.SpecialProgramTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateSpecialProgramType,
                new Request<Infrastructure.DataContract.CDM.SpecialProgramTypeDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateSupplier

        /// <summary>
        /// Sends the supplier update. Only DataContract.UniqueId of whatever Execute returns is
        /// used; the rest of the reply is dropped.
        /// </summary>
        public Guid UpdateSupplier(Infrastructure.DataContract.CDM.SupplierDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateSupplier,
                new Request<Infrastructure.DataContract.CDM.SupplierDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTaskProgression

        /// <summary>
        /// Sends the task-progression update. The two TaskProgression methods that follow each send
        /// their own contract type to their own service member.
        /// </summary>
        public Guid UpdateTaskProgression(Infrastructure.DataContract.CDM.TaskProgressionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTaskProgression,
                new Request<Infrastructure.DataContract.CDM.TaskProgressionDataContract>()
                {
                    DataContract = request
                }, true);

            // The reply has already been received when this check runs. The service-side update
            // may therefore have taken effect even though the caller gets the default Guid.
            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTaskProgressionData

        /// <summary>
        /// Sends the update for the TaskProgressionData contract, whose type name ends in
        /// DataDataContract.
        /// </summary>
        public Guid UpdateTaskProgressionData(Infrastructure.DataContract.CDM.TaskProgressionDataDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTaskProgressionData,
                new Request<Infrastructure.DataContract.CDM.TaskProgressionDataDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTaskProgressionDetail

        /// <summary>
        /// Sends the task-progression detail update with the same two-stage context check.
        /// </summary>
        public Guid UpdateTaskProgressionDetail(Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTaskProgressionDetail,
                new Request<Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTenant

        /// <summary>
        /// Sends the tenant update. Like every method here, it returns only an id and discards the
        /// rest of the reply.
        /// </summary>
        public Guid UpdateTenant(Infrastructure.DataContract.CDM.TenantDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTenant,
                new Request<Infrastructure.DataContract.CDM.TenantDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTenantModule

        /// <summary>
        /// Sends the tenant-module update through the shared client as left by AutoRepair.
        /// </summary>
        public Guid UpdateTenantModule(Infrastructure.DataContract.CDM.TenantModuleDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTenantModule,
                new Request<Infrastructure.DataContract.CDM.TenantModuleDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTenantThirdPartyConfiguration

        /// <summary>
        /// Sends the tenant third-party configuration update. The request is wrapped in
        /// Request&lt;TenantThirdPartyConfigurationDataContract&gt; and passed with the matching
        /// service member.
        /// </summary>
        public Guid UpdateTenantThirdPartyConfiguration(Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTenantThirdPartyConfiguration,
                new Request<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract>()
                {
                    DataContract = request
                }, true);

            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion

        #region UpdateTenantType

        /// <summary>
        /// Sends the tenant-type update, the last method in the Context region. A new method added
        /// beside it needs the same guard, AutoRepair, Execute and re-check order to share the same
        /// client handling.
        /// </summary>
        public Guid UpdateTenantType(Infrastructure.DataContract.CDM.TenantTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateTenantType,
                new Request<Infrastructure.DataContract.CDM.TenantTypeDataContract>()
                {
                    DataContract = request
                }, true);

            // The second context check decides the result here too: the UniqueId when still
            // active, otherwise the default Guid.
            return _userContextSensitive.IsActive ? result.DataContract.UniqueId : default(Guid);

        }

        #endregion


        #endregion


    }
}
