/*
 * Forwards single read operations for many record kinds to a remote ICdmService, one wrapper
 * method per operation, all following the same steps. Each method first returns null when the
 * shared user context _userContextSensitive is inactive. Otherwise it calls
 * ServiceRepair.AutoRepair on the shared _client field with _container, then runs the matching
 * operation through ServiceRepair.Execute, which receives _client by ref and the operation as a
 * delegate. Keys are sent either as a Guid placed in a new DataContractBase or as the raw argument
 * placed directly in a Request<T>. The context is checked again after the call, so a result comes
 * back only if the context is active both before and after the call.
 */
namespace Infrastructure.Proxy
{
    #region Using Directives

    using System.Collections.Generic;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using Infrastructure.Common.Helper;
    using Infrastructure.Common;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Interface;
    using Infrastructure.Common.Context;
    using Infrastructure.DataContract.CDM;
    using Unity;

    #endregion Using Directives

    #region Class CdmServiceSimpleClient

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Methods -----------------------------------------------------

        #region WebServices Methods

        /// <summary>
        /// Looks up one products group by its Guid key. It returns null without any remote call
        /// when the user context is inactive, and otherwise returns whatever DataContract the
        /// service response carries.
        /// </summary>
        public ProductsGroupDataContract ReadProductsGroup(Guid uniqueId)
        {
            // This check runs before AutoRepair, so an inactive context causes no client repair
            // and no network traffic.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // _client is passed by ref, so AutoRepair may replace the field with another instance.
            // It must run before the Execute arguments are built, because
            // _client.ReadProductsGroup below is bound to whichever instance the field holds when
            // the arguments are evaluated.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The Guid travels in a fresh DataContractBase with only UniqueId set, so every other
            // property keeps its default. _client is passed by ref again, so after this call the
            // field may hold a different instance from the one the delegate was bound to.
            Response<ProductsGroupDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProductsGroup,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            // The second check drops the response if the context became inactive while the remote
            // call ran. As a result, a caller never receives data fetched for a context that is no
            // longer active.
            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Unlike the Guid lookups that use DataContractBase, this method sends the pack key as the
        /// bare DataContract of a Request&lt;Guid&gt;. The parameter named request is that Guid
        /// itself.
        /// </summary>
        public ProductsGroupDataContract ReadProductsGroupByPackUniqueId(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The delegate targets ReadProductsGroupByPackUniqueId on the instance left in _client
            // by the AutoRepair call just above.
            Response<ProductsGroupDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProductsGroupByPackUniqueId,
                new Request<Guid>()
                {
                    DataContract = request,
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Uses the same flow as ReadProductsGroup, with the Guid placed in
        /// DataContractBase.UniqueId. The response is typed as ProductsGroupPackDataContract
        /// instead of ProductsGroupDataContract.
        /// </summary>
        public ProductsGroupPackDataContract ReadProductsGroupPack(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<ProductsGroupPackDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProductsGroupPack,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// The caller's ReadProductsInformationsDataContract is placed into the request as given.
        /// No field of it is checked here, and a null argument goes out as a null DataContract.
        /// </summary>
        public ProductsInformationsDataContract ReadProductsInformations(ReadProductsInformationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<ProductsInformationsDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProductsInformations,
                new Request<ReadProductsInformationsDataContract>()
                {
                    DataContract = request,
                },
                true);

            // A null result can mean an inactive context at either check, or a response whose
            // DataContract is null; the return value alone does not tell these apart.
            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Looks up a professional type by Guid using the DataContractBase wrapper. The same type
        /// can also be read by enum through ReadProfessionalTypeByStandardProfessionalType.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<ProfessionalTypeDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProfessionalType,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// The StandardProfessionalType value goes out as-is in a
        /// Request&lt;StandardProfessionalType&gt;. A numeric value that names no enum member is
        /// not rejected here and is passed on unchanged.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalTypeByStandardProfessionalType(StandardProfessionalType request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<ProfessionalTypeDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProfessionalTypeByStandardProfessionalType,
                new Request<StandardProfessionalType>()
                {
                    DataContract = request,
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Uses the same Guid-in-DataContractBase pattern as the other single-record reads, with
        /// the result typed as ProvinceDataContract.
        /// </summary>
        public ProvinceDataContract ReadProvince(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<ProvinceDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadProvince,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Request and result types differ here: the caller sends a
        /// ReadMappingIdentifiersDataContract and receives an ApprovedMappingDataContract taken
        /// from the response.
        /// </summary>
        public ApprovedMappingDataContract ReadRelevantMappingIdentifiers(ReadMappingIdentifiersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The request object is forwarded unchanged, so any filtering it describes is applied
            // on the service side, not in this method.
            Response<ApprovedMappingDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadRelevantMappingIdentifiers,
                new Request<ReadMappingIdentifiersDataContract>()
                {
                    DataContract = request,
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one role by Guid. Roles and role accesses are separate operations, ReadRole and
        /// ReadRoleAccess, each with its own result type.
        /// </summary>
        public RoleDataContract ReadRole(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<RoleDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadRole,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one role access by its own Guid. To get the role accesses tied to a user, use
        /// ReadSpecificRoleAccessByUser, which takes a request contract instead of a key.
        /// </summary>
        public RoleAccessDataContract ReadRoleAccess(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<RoleAccessDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadRoleAccess,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads a single record by Guid. For several codes at once, ReadSigsByCodes takes a list
        /// and returns a list.
        /// </summary>
        public SigDataContract ReadSig(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SigDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSig,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// The code list is sent as the DataContract of a Request&lt;List&lt;string&gt;&gt;. A null
        /// or empty list is forwarded without a check, and the service decides what it returns for
        /// it.
        /// </summary>
        public List<SigDataContract> ReadSigsByCodes(List<string> request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<List<SigDataContract>> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSigsByCodes,
                new Request<List<string>>()
                {
                    DataContract = request,
                },
                true);

            // When the context is inactive the result is null, not an empty list, so callers must
            // test for null before iterating.
            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Follows the standard Guid lookup path, with the result typed as
        /// SpecialConsiderationDataContract.
        /// </summary>
        public SpecialConsiderationDataContract ReadSpecialConsideration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SpecialConsiderationDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSpecialConsideration,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one special program by Guid. Its type record is fetched separately through
        /// ReadSpecialProgramType.
        /// </summary>
        public SpecialProgramDataContract ReadSpecialProgram(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SpecialProgramDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSpecialProgram,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Uses the same Guid-in-DataContractBase request as ReadSpecialProgram, but calls
        /// ReadSpecialProgramType and is typed to SpecialProgramTypeDataContract.
        /// </summary>
        public SpecialProgramTypeDataContract ReadSpecialProgramType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SpecialProgramTypeDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSpecialProgramType,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Returns an array, not a List. It is null, not a zero-length array, when the context is
        /// inactive at either check.
        /// </summary>
        public RoleAccessDataContract[] ReadSpecificRoleAccessByUser(ReadSpecificRoleAccessDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The ReadSpecificRoleAccessDataContract argument goes out unchanged, and the
            // response's array is returned as given.
            Response<RoleAccessDataContract[]> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSpecificRoleAccessByUser,
                new Request<ReadSpecificRoleAccessDataContract>()
                {
                    DataContract = request,
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one supplier by Guid. ReadSupplierByType reaches the same result type through a
        /// short value.
        /// </summary>
        public SupplierDataContract ReadSupplier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SupplierDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSupplier,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// The short argument is sent raw in a Request&lt;short&gt;, with no range check, so any
        /// value from -32768 to 32767 is forwarded. The method returns a single supplier, not a
        /// collection.
        /// </summary>
        public SupplierDataContract ReadSupplierByType(short request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<SupplierDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadSupplierByType,
                new Request<short>()
                {
                    DataContract = request,
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one task progression by Guid. ReadTaskProgressionWithData returns the same type
        /// through a different service operation.
        /// </summary>
        public TaskProgressionDataContract ReadTaskProgression(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Binds _client.ReadTaskProgression, not ReadTaskProgressionWithData, so which
            // operation runs depends only on this delegate.
            Response<TaskProgressionDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTaskProgression,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Returns TaskProgressionDataDataContract, a different type from the
        /// TaskProgressionDataContract returned by ReadTaskProgression.
        /// </summary>
        public TaskProgressionDataDataContract ReadTaskProgressionData(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<TaskProgressionDataDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTaskProgressionData,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Same Guid lookup flow, with the result typed as TaskProgressionDetailDataContract and
        /// served by the ReadTaskProgressionDetail operation.
        /// </summary>
        public TaskProgressionDetailDataContract ReadTaskProgressionDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<TaskProgressionDetailDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTaskProgressionDetail,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Its signature and request shape match ReadTaskProgression; only the bound operation
        /// differs, _client.ReadTaskProgressionWithData.
        /// </summary>
        public TaskProgressionDataContract ReadTaskProgressionWithData(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Swapping this delegate for _client.ReadTaskProgression would compile unchanged,
            // because both take a Request<DataContractBase> and yield a
            // Response<TaskProgressionDataContract>.
            Response<TaskProgressionDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTaskProgressionWithData,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// Reads one tenant by its Guid. ReadTenantById reads the same result type through an int
        /// key.
        /// </summary>
        public TenantDataContract ReadTenant(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<TenantDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTenant,
                new Request<DataContractBase>()
                {
                    DataContract = new DataContractBase()
                    {
                        UniqueId = uniqueId,
                    }
                },
                true);

            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        /// <summary>
        /// The int key is sent raw as the DataContract of a Request&lt;int&gt;, not in
        /// DataContractBase. A zero or negative value is forwarded without a check.
        /// </summary>
        public TenantDataContract ReadTenantById(int request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            Response<TenantDataContract> returnValue = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadTenantById,
                new Request<int>()
                {
                    DataContract = request,
                },
                true);

            // Like every method here, the method returns null when the context is inactive after
            // the call, even if the service returned a tenant.
            return 
                !_userContextSensitive.IsActive 
                ? null 
                : returnValue.DataContract;
        }
        #endregion WebServices Methods

        #endregion Methods --------------------------------------------------
    }

    #endregion Class CdmServiceSimpleClient

}
