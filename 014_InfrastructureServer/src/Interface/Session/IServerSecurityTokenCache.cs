/*
 * WCF service contract for a cache of SessionSecurityToken values keyed by endpoint id, context id
 * and key generation, with an expiry time given on each write.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens;
using System.ServiceModel;

namespace Infrastructure.Server.Interface.Session
{
    [ServiceContract]
    public interface IServerSecurityTokenCache
    {
        [OperationContract]
        void AddOrUpdate(string endpointId, string contextId, string keyGeneration, SessionSecurityToken value, DateTime expiryTime);

        [OperationContract]
        IEnumerable<SessionSecurityToken> GetAll(string endpointId, string contextId);

        [OperationContract]
        SessionSecurityToken Get(string endpointId, string contextId, string keyGeneration);

        /// <summary>
        /// The two RemoveAll overloads carry distinct Name values because WCF requires operation
        /// names to be unique within a contract.
        /// </summary>
        [OperationContract(Name = "RemoveAll")]
        void RemoveAll(string endpointId, string contextId);

        [OperationContract(Name = "RemoveAllByEndpointId")]
        void RemoveAll(string endpointId);

        [OperationContract]
        void Remove(string endpointId, string contextId, string keyGeneration);
    }
}
