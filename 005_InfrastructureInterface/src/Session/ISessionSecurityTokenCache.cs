/*
 * Declares the session service contract: reading sessions, updating or cancelling session state,
 * looking up users and their access, creating SMS tasks, resetting passwords and reading
 * configuration. Each operation takes its input wrapped in a Request, and all but the two void
 * operations return a Response.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Session;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Interface.Session
{
    [ServiceContract]
    public interface ISessionSecurityTokenCache
    {
        [OperationContract]
        Response<IList<SessionDataContract>> GetAll(Request<SessionParamDataContract> sessionParameters);
        /// <summary>
        /// This is not marked one-way, so the caller still waits for the service's reply even
        /// though nothing is returned.
        /// </summary>
        [OperationContract]
        void UpdateState(Request<SessionStateDataContract> sessionState);
        [OperationContract]
        void Cancel(Request<SessionStateDataContract> sessionState);
        [OperationContract]
        Response<IList<UserCyvivexAccessDataContract>> GetUserCyvivexAccess(Request<ReadUserCyvivexAccessDataContract> readUserCyvivexAccess);
        [OperationContract]
        Response<ApplicationUserDataContract> GetApplicationUserByLogin(Request<string> login);
        [OperationContract]
        Response<DataContractBase> CreateSmsTask(Request<SmsRequestDataContract> request);
        /// <summary>
        /// The input is typed as the base data contract, so its concrete type is settled only at
        /// run time.
        /// </summary>
        [OperationContract]
        Response<ApplicationUserResetPasswordResultDataContract> ResetPassword(Request<DataContractBase> dataContract);
        [OperationContract]
        Response<bool> IsPharmacyLinkB2BNetworkActive(Request<EmptyDataContract> request);
        [OperationContract]
        Response<ConfigurationDataContract> ReadConfiguration(Request<ReadConfigurationDataContract> dataContract);
    }
}
