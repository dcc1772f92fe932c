/*
 * Forwards delete, export, import, lookup and pricing calls to a remote CDM service client held in
 * `_client`, with one method per service operation. Each method first checks
 * `_userContextSensitive.IsActive`. If it is false, the method returns its type's default (a
 * default Guid, null or false) without contacting the service. Otherwise it runs
 * `ServiceRepair.AutoRepair`, wraps the argument in a `Request`, and passes the client's matching
 * operation to `ServiceRepair.Execute`. Both helpers receive `_client` by reference, so either may
 * replace it. After the call the method checks `IsActive` a second time and only then unwraps
 * `result.DataContract` for the caller.
 */
#region

using System;
using System.Collections.Generic;
using Infrastructure.Cache;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
#endregion

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region ICdmService Members

        /// <summary>
        /// Deletes by identifier. The id travels inside a `DataContractBase` whose only field set
        /// here is `UniqueId`, and the method returns the `UniqueId` carried back in the response
        /// contract. For example, a call with id X sends a request whose `DataContract.UniqueId` is
        /// X and hands back whatever id the reply carries.
        /// </summary>
        public Guid DeleteSpecialProgram(Guid uniqueId)
        {
            // When the user context is inactive, the method returns a default Guid before any
            // repair or remote call is made, so nothing is sent to the service.
            if (!_userContextSensitive.IsActive) return new Guid();

            // `AutoRepair` runs before `Execute` is called, and it takes `_client` by reference.
            // The method group `_client.DeleteSpecialProgram` in the next statement is evaluated
            // after this call returns, so the delegate binds to whatever instance `AutoRepair`
            // left in the field.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // `Execute` receives the client by reference, the container, the operation delegate
            // and the wrapped request. Its result exposes the service reply through
            // `DataContract`.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteSpecialProgram, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            // The context is checked again after the remote call. If it became inactive while the
            // call was in flight, the reply is dropped and the same default is returned as at
            // entry.
            if (!_userContextSensitive.IsActive) return new Guid();

            // The reply's contract has the `DataContractBase` shape, so the id is read from its
            // `UniqueId` property rather than returned directly.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Follows the same check, repair, execute and recheck sequence as `DeleteSpecialProgram`,
        /// only against the `DeleteSpecialProgramType` operation.
        /// </summary>
        public Guid DeleteSpecialProgramType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteSpecialProgramType, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same identifier-wrapping delete pattern, aimed at the supplier operation. The returned
        /// id comes from the reply, not from the argument.
        /// </summary>
        public Guid DeleteSupplier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteSupplier, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern. The id is wrapped in a fresh `DataContractBase` on each call, so
        /// nothing from an earlier request is reused.
        /// </summary>
        public Guid DeleteTaskProgression(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTaskProgression, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);  
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern, aimed at the `DeleteTaskProgressionData` operation.
        /// </summary>
        public Guid DeleteTaskProgressionData(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTaskProgressionData, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        public Guid DeleteTaskProgressionDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTaskProgressionDetail, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern, aimed at the tenant operation. An inactive context at either check
        /// yields a default Guid.
        /// </summary>
        public Guid DeleteTenant(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTenant, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern against `DeleteTenantThirdPartyConfiguration`.
        /// </summary>
        public Guid DeleteTenantThirdPartyConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTenantThirdPartyConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        public Guid DeleteTenantType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteTenantType, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern against `DeleteThirdParty`.
        /// </summary>
        public Guid DeleteThirdParty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteThirdParty, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);  
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        public Guid DeleteThirdPartySupplier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteThirdPartySupplier, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same delete pattern against `DeleteWarningCode`.
        /// </summary>
        public Guid DeleteWarningCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteWarningCode, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Last of the identifier-wrapping deletes. It keeps the same two context checks around the
        /// `DeleteWorkStation` call.
        /// </summary>
        public Guid DeleteWorkStation(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteWorkStation, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Passes the caller's `ExportDataContract` through unchanged as the request payload
        /// instead of building a new contract.
        /// </summary>
        public Guid Export(ExportDataContract request)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.Export, new Request<ExportDataContract>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            // The reply's `DataContract` is itself a Guid here, so it is returned without
            // unwrapping a `UniqueId`.
            return result.DataContract;
        }

        /// <summary>
        /// Returns the array from the reply. Null is returned when the context is inactive at
        /// either check.
        /// </summary>
        public CommunicationResponseCodeDataContract[] FindCommunicationResponseCodes(FindCommunicationResponseCodeParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.FindCommunicationResponseCodes, new Request<FindCommunicationResponseCodeParametersDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// The caller's parameter contract is forwarded as is, and the result contract is returned
        /// without inspection.
        /// </summary>
        public GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract GetClinicalServiceSubTypeClaimByThirdParty(GetClinicalServiceSubTypeClaimByThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.GetClinicalServiceSubTypeClaimByThirdParty, new Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Same pass-through pattern. An inactive context at either check gives null instead of a
        /// result contract.
        /// </summary>
        public GetClinicalServiceSubTypeClaimsResultDataContract GetClinicalServiceSubTypeClaims(GetClinicalServiceSubTypeClaimsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.GetClinicalServiceSubTypeClaims, new Request<GetClinicalServiceSubTypeClaimsDataContract>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }



        /// <summary>
        /// The request payload is a `CdmReferenceType` value, and the reply's `DataContract` is the
        /// list of Guids itself.
        /// </summary>
        public List<Guid> GetEventsHistoryDistinctUserUniqueIds(CdmReferenceType request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.GetEventsHistoryDistinctUserUniqueIds, new Request<CdmReferenceType>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Wraps a plain bool as the request payload. The reply's `DataContract` is returned as the
        /// server sequence.
        /// </summary>
        public IEnumerable<ServerNodeInformation> GetListOfWorkflowServers(bool request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.GetListOfWorkflowServers, new Request<bool>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Forwards the pricing request and returns the quote results contract from the reply, or
        /// null if the context is inactive at either check.
        /// </summary>
        public PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.GetQuote, new Request<PricingQuoteDataContract>
            {
                DataContract = request
            }, true);  
            
            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Mirrors `Export`: the `ImportDataContract` is forwarded unchanged, and the reply's
        /// `DataContract` is a Guid returned directly.
        /// </summary>
        public Guid Import(ImportDataContract request)
        {
            if (!_userContextSensitive.IsActive) return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.Import, new Request<ImportDataContract>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return new Guid();

            return result.DataContract;
        }

        /// <summary>
        /// The request payload is a bare Guid rather than a `DataContractBase`. The method returns
        /// the array of group packs found in the reply.
        /// </summary>
        public ProductsGroupPackDataContract[] IncreaseProductsGroupPackPriority(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.IncreaseProductsGroupPackPriority, new Request<Guid>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Unlike the other methods, the inactive-context default here is false. That value matches
        /// a genuine false answer from the service, so callers cannot tell the two apart from the
        /// return value alone.
        /// </summary>
        public bool IsRamqPpbPrice(ReadPriceForDateDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.IsRamqPpbPrice, new Request<ReadPriceForDateDataContract>
            {
                DataContract = request
            }, true); 
            
            if (!_userContextSensitive.IsActive) return false;

            return result.DataContract;
        }

        /// <summary>
        /// Takes no argument, yet still sends a request object, because `Execute` is given a
        /// `Request` in every method shown.
        /// </summary>
        public ConsentFormDataContract[] ListConsentForms()
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // A new `EmptyDataContract` fills the payload slot since there is no caller input to
            // carry.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ListConsentForms, new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }, true);

            if (!_userContextSensitive.IsActive) return null;

            // Returns the consent form array from the reply, after the second context check has
            // passed.
            return result.DataContract;
        }
        #endregion
    }
}
