/*
 * Synchronous proxy reads for reference data held by the pharmacy CDM service, each looked up by a
 * Guid or by a typed request value. Every method takes the same path: check the shared user
 * context, let ServiceRepair prepare the shared _client, run one service call through it, check
 * the user context again, and return the response's DataContract. All methods share the _client,
 * _container and _userContextSensitive state of the partial class. Because _client is passed by
 * ref, both helpers may replace the instance that later calls use. A null result can mean an
 * inactive user context as well as a null payload from the service.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Reads one professional type by its Guid and is the template for every method below. The
        /// only per-method differences are the service operation passed to Execute and how the
        /// argument is wrapped in the Request.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalType(Guid uniqueId)
        {
            // Returning before any service work means an inactive context never opens or repairs
            // the connection. The caller gets null, not an exception.
            if (!_userContextSensitive.IsActive) { return null; }

            // AutoRepair runs first because the method group _client.ReadProfessionalType on the
            // next line binds to whatever instance _client holds when that argument is evaluated.
            // Repairing afterwards would not affect the delegate already built.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // A Guid lookup is sent as a DataContractBase with only UniqueId set, so
            // ReadProfessionalType(id) puts exactly that id in Request.DataContract and nothing
            // else.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProfessionalType, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            // The context may have been deactivated while the call was in flight. In that case the
            // response is dropped and null is returned, just as in the pre-check.
            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The StandardProfessionalType value goes into
        /// Request&lt;StandardProfessionalType&gt;.DataContract as is, with no DataContractBase
        /// wrapper, unlike the Guid lookups.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalTypeByStandardProfessionalType(StandardProfessionalType request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProfessionalTypeByStandardProfessionalType, new Request<StandardProfessionalType>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Same Guid-wrapped read as ReadProfessionalType, aimed at the province operation.
        /// </summary>
        public ProvinceDataContract ReadProvince(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProvince, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of a single report template. ReadReportTemplatesByReport below returns
        /// a sequence for a given report instead.
        /// </summary>
        public ReportTemplateDataContract ReadReportTemplate(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadReportTemplate, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The return type is IEnumerable rather than an array, but an inactive context still
        /// yields null, not an empty sequence. Callers must check for null before enumerating.
        /// </summary>
        public IEnumerable<ReportTemplateDataContract> ReadReportTemplatesByReport(RoleAccessReport request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The RoleAccessReport argument goes into the Request as is, so a null argument is
            // sent to the service without any local check.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadReportTemplatesByReport, new Request<RoleAccessReport>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one role. The response payload is passed back to the caller without
        /// change.
        /// </summary>
        public RoleDataContract ReadRole(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadRole, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one SigDataContract by its unique id.
        /// </summary>
        public SigDataContract ReadSig(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSig, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one special consideration. The two methods that follow return
        /// arrays filtered by sub type or by type.
        /// </summary>
        public SpecialConsiderationDataContract ReadSpecialConsideration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecialConsideration, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The SpecialConsiderationSubType value is the whole request payload. Null from this
        /// method may mean either an inactive context or a null array from the service.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadSpecialConsiderations(SpecialConsiderationSubType request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecialConsiderations, new Request<SpecialConsiderationSubType>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Same shape as ReadSpecialConsiderations, but keyed by SpecialConsiderationType. Each
        /// method calls its own service operation, so the two filters are not combined here.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadSpecialConsiderationsByType(SpecialConsiderationType request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecialConsiderationsByType, new Request<SpecialConsiderationType>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one special program.
        /// </summary>
        public SpecialProgramDataContract ReadSpecialProgram(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecialProgram, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one special program type.
        /// </summary>
        public SpecialProgramTypeDataContract ReadSpecialProgramType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecialProgramType, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The ReadSpecificRoleAccessDataContract argument is forwarded as is. Whatever selection
        /// it describes is applied by the service, not by this proxy.
        /// </summary>
        public RoleAccessDataContract[] ReadSpecificRoleAccessByUser(ReadSpecificRoleAccessDataContract request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSpecificRoleAccessByUser, new Request<ReadSpecificRoleAccessDataContract>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one supplier. ReadSupplierByCode below finds a supplier by string
        /// code instead.
        /// </summary>
        public SupplierDataContract ReadSupplier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSupplier, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The code string is sent as Request&lt;string&gt;.DataContract without trimming or any
        /// null or empty check. Any matching rules are left to the service.
        /// </summary>
        public SupplierDataContract ReadSupplierByCode(string request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadSupplierByCode, new Request<string>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one task progression record.
        /// </summary>
        public TaskProgressionDataContract ReadTaskProgression(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTaskProgression, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one tenant. ReadTenantById below uses a numeric id instead.
        /// </summary>
        public TenantDataContract ReadTenant(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTenant, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The long id is sent directly as the payload. For example, ReadTenantById(42) sends a
        /// Request&lt;long&gt; whose DataContract is 42, not a DataContractBase.
        /// </summary>
        public TenantDataContract ReadTenantById(long request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTenantById, new Request<long>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The Guid is still packed into DataContractBase.UniqueId, but it is passed to the
        /// ByThirdParty operation. The service therefore reads this same field as a third party's
        /// id, while ReadTenantThirdPartyConfigurationByUniqueId reads it as the configuration's
        /// own id.
        /// </summary>
        public TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByThirdParty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTenantThirdPartyConfigurationByThirdParty, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Identical wrapping to the previous method. Only the operation chosen decides how the
        /// service interprets the Guid.
        /// </summary>
        public TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByUniqueId(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTenantThirdPartyConfigurationByUniqueId, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Guid-wrapped read of one tenant type.
        /// </summary>
        public TenantTypeDataContract ReadTenantType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadTenantType, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// The ReadThirdPartiesDataContract argument is the whole request. The array that comes
        /// back is returned as the service supplied it.
        /// </summary>
        public ThirdPartyDataContract[] ReadThirdParties(ReadThirdPartiesDataContract request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadThirdParties, new Request<ReadThirdPartiesDataContract>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }

        /// <summary>
        /// Sends every card Guid in a single request, so a lookup for several cards costs one round
        /// trip rather than one per card.
        /// </summary>
        public CardThirdPartyDataContract[] ReadThirdPartiesFromCards(Guid[] request)
        {
            if (!_userContextSensitive.IsActive) { return null; }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The Guid array goes in unchanged, including null or an empty array, because nothing
            // here checks its length or contents.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadThirdPartiesFromCards, new Request<Guid[]>() { DataContract = request }, true);

            // As in every method, the second context check decides whether the fetched
            // CardThirdPartyDataContract array reaches the caller or is replaced by null.
            if (!_userContextSensitive.IsActive) { return null; }
            return response.DataContract;
        }
    }
}
