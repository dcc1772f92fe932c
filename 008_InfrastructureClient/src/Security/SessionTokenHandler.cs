using Infrastructure.Client.Notification;
using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Session;
using Infrastructure.Interface.Session;
using Unity;
using Unity.Resolution;
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.ServiceModel;

namespace Infrastructure.Client.Security
{
    /// <summary>
    /// Mécanise la génération des token d'utilisateur.
    /// </summary>
    public class SessionTokenHandler : SessionTokenHandlerBase, ISessionTokenHandler
    {
        #region Constructeurs

        /// <summary>
        /// Mécanise la génération des token d'utilisateur
        /// </summary>
        public SessionTokenHandler(IConfigurationReader configurationReader)
            : base(configurationReader)
        {
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// retourne le contexte utilisateur contenu dans le jeton donné
        /// </summary>
        protected virtual IUserContext GetUserContext(ParameterOverride p)
        {
            return GlobalContainer.Unity.Resolve<IUserContext>(p);
        }

        protected virtual IUserContext GetUserContext(UserContextToken userContextToken)
        {
            return new CurrentUserContext(userContextToken);
        }

        #endregion

        #region Interface ISessionTokenHandler

        /// <summary>
        /// Explicit interface members that only forward to the base class, so callers holding
        /// ISessionTokenHandler see the same state as the base.
        /// </summary>
        bool ISessionTokenHandler.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        FastUserAccess ISessionTokenHandler.FastUserAccessMode
        {
            get { return base.FastUserAccessMode; }
        }

        Guid ISessionTokenHandler.WorkstationId
        {
            get { return base.WorkstationId; }
        }

        TimeSpan ISessionTokenHandler.SystemRenewalTreshold
        {
            get { return base.SystemRenewalTreshold; }
        }

        void ISessionTokenHandler.StartSession(Guid applicationId, Guid workstationId)
        {
            base.StartSession(applicationId, workstationId);
        }

        void ISessionTokenHandler.RenewSession(Guid applicationId)
        {
            base.RenewSession(applicationId);
        }

        /// <summary>
        /// Only resets the fast user access mode to None; no service is called and the system token
        /// is kept.
        /// </summary>
        public void DeactivateSession()
        {
            FastUserAccessMode = FastUserAccess.Disable;
        }

        public void InitializeSessionNotification(ISessionNotificationClient sessionNotificationClient)
        {
            // Without a system token the notification client cannot authenticate, so it is left
            // untouched and not connected.
            if (SystemToken == null)
            {
                return;
            }

            // The tenant and the system token are assigned before ConnectSession so the connection
            // is opened with them.
            sessionNotificationClient.TenantId = this.TenantId;
            sessionNotificationClient.SystemCredentialToken = new CredentialToken() { Token = SystemToken };
            sessionNotificationClient.ConnectSession();
        }

        /// <summary>
        /// Valide le token relié à la demande de l'utilisateur donné
        /// </summary>
        /// <param name="applicationId">Identifiant de l'application</param>
        /// <param name="userCredential">Accréditif de l'utilisateur</param>
        /// <param name="newUserToken">Nouveau jeton de l'utilisateur</param>
        /// <returns>Si le jeton a été validé</returns>
        public bool Validate(Guid applicationId, UserCredential userCredential, out IUserContext newUserToken)
        {
            //Alimente les paramètres
            newUserToken = null;
            // On any failure the out context stays null, so callers must check the return value
            // before using it.
            GenericXmlSecurityToken genericXmlSecurityToken;

            //Valide le jeton
            bool tokenValidated = ValidateToken(applicationId, userCredential, out genericXmlSecurityToken);
            if (!tokenValidated)
            {
                return tokenValidated;
            }

            UserContextTokenParameters parameters = new UserContextTokenParameters(genericXmlSecurityToken)
            {
                InternalReference = genericXmlSecurityToken.InternalTokenReference,
                ExternalReference = genericXmlSecurityToken.ExternalTokenReference
            };

            // SkipValidation is set because the token service has just validated this token in
            // ValidateToken.
            newUserToken = GetUserContext(new UserContextToken(parameters) { SkipValidation = true });
            return tokenValidated;
        }

        /// <summary>
        /// Valide le token reliée à la demande de l'utilisateur donné
        /// </summary>
        /// <param name="applicationId">Identifiant de l'application</param>
        /// <param name="userCredential">Accréditif de l'utilisateur</param>
        /// <param name="token">Token de l'utilisateur</param>
        /// <returns>Si le jeton a été validé</returns>
        protected bool ValidateToken(Guid applicationId, UserCredential userCredential, out GenericXmlSecurityToken token)
        {
            bool tokenValidated;
            // The request goes through the unsecured issuer, while OriginalAddress names the
            // mixed-certificate endpoint the token was issued for. The software version claim is
            // added only for Cyvivex, and the current system token is sent with the request.
            TokenParameters parameters;

            //Alimente les paramètres
            parameters = new TokenParameters(Issuers[SecurityChannelType.NoSecurity], applicationId, null, userCredential)
            {
                EndPointConfiguration = GetIssuedTokenEndPointConfiguration(),
                OriginalAddress = Issuers[SecurityChannelType.MixedCertificate].EndpointAddress,
                AdditionnalContextItems = (applicationId == ApplicationType.Cyvivex) ? new ContextItem[] { new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion) } : null,
                SystemToken = SystemToken
            };

            //Valide le jeton
            token = ValidateSecurityToken(parameters, out tokenValidated);
            return tokenValidated;
        }

        /// <summary>
        /// Crée la fabrique pour la session
        /// </summary>
        /// <returns>Une fabrique</returns>
        private ChannelFactory<ISessionSecurityTokenCache> CreateSessionChannelFactory()
        {
            // A new factory is built on every service call from the configured session binding and
            // endpoint.
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = new ChannelFactory<ISessionSecurityTokenCache>(SessionBinding.Binding, SessionBinding.EndpointAddress);
            // Credentials may be null for some bindings, so interactive credential selection is
            // turned off only when they exist. With it on, WCF could try to prompt the user for a
            // credential.
            if (sessionChannelFactory.Credentials != null)
            {
                sessionChannelFactory.Credentials.SupportInteractive = false;
            }

            // The client certificate must be assigned before any channel is created from this
            // factory.
            TokenHandlerBase.AssignCertificate(sessionChannelFactory);

            return sessionChannelFactory;
        }

        /// <summary>
        /// Invoque la liste de toutes les sessions actives
        /// </summary>
        /// <param name="applicationId">Identifinat de l'application</param>
        /// <param name="tenantId">Identifiant du tenant</param>
        /// <returns>Liste des session actives</returns>
        public override IList<SessionDataContract> GetList(Guid applicationId, int? tenantId = null)
        {
            // The channel is authenticated with the system token, not with the user's token.
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Alimente les paramètres
            SessionParamDataContract sessionParameter = new SessionParamDataContract()
            {
                ContextId = applicationId.ToString("N"),
                EndpointId = Issuers[SecurityChannelType.MixedCertificate].EndpointAddress.Uri.AbsoluteUri,
                TenantId = tenantId
            };

            //Appelle le service
            Response<IList<SessionDataContract>> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.GetAll(new Request<SessionParamDataContract>(sessionParameter)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            // The channel is closed before the factory that created it.
            sessionChannelFactory.Close();

            // Sessions are matched by application and endpoint. The "N" format gives 32 hex digits
            // without hyphens, e.g. 0f8fad5bd9cb469fa16570867728950e, and the endpoint is the
            // absolute URI of the mixed-certificate issuer. A null tenant is passed as is.
            return response.DataContract;
        }

        /// <summary>
        /// Met à jour les information de la session d'un utilisateur
        /// </summary>
        /// <param name="applicationId">Identifinat de l'application</param>
        /// <param name="userUid">Identifiant de l'utilisateur</param>
        /// <param name="state">Etat de la session</param>
        /// <param name="logoutDelay">Délai d'attente avant de fermer la session</param>
        public override void UpdateState(Guid applicationId, Guid userUid, SessionState state, TimeSpan? logoutDelay)
        {
            // Uses the same system-token channel and the same application and endpoint keys as
            // GetList, so the state change applies to the session that GetList reports.
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Alimente les paramètres
            SessionStateDataContract sessionState = new SessionStateDataContract()
            {
                ContextId = applicationId.ToString("N"),
                EndpointId = Issuers[SecurityChannelType.MixedCertificate].EndpointAddress.Uri.AbsoluteUri,
                UserUid = userUid,
                State = state,
                LogoutDelay = logoutDelay
            };

            //Appelle le service
            ServiceCallManager.ExecuteWithRetry(() => sessionChannel.UpdateState(new Request<SessionStateDataContract>(sessionState)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            // A null logoutDelay is sent unchanged. The service call's response is not read, so
            // callers get no result.
            sessionChannelFactory.Close();
        }


        /// <summary>
        /// Retourne la liste des utilisateurs ayant accès à Cyvivex
        /// </summary>
        /// <param name="feature">feature</param>
        /// <returns>liste des utilisateur ayant les access</returns>
        public override IList<UserCyvivexAccessDataContract> GetUserCyvivexAccess(short feature)
        {
            // A new factory and channel are used for this single call and closed after it.
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Alimente les paramètres
            ReadUserCyvivexAccessDataContract readUserCyvivexAccess = new ReadUserCyvivexAccessDataContract()
            {
                Feature = feature
            };

            //Appelle le service
            Response<IList<UserCyvivexAccessDataContract>> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.GetUserCyvivexAccess(new Request<ReadUserCyvivexAccessDataContract>(readUserCyvivexAccess)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;
        }

        /// <summary>
        /// Retourne le dataContrat contenant les informations de l'utilisateur applicatif en fonction du login
        /// </summary>
        /// <param name="login">login de l'utilisateur applicatif</param>
        /// <returns>les informations de l'utilisateur applicatif</returns>
        public override ApplicationUserDataContract GetApplicationUserByLogin(string login)
        {
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Appelle le service
            Response<ApplicationUserDataContract> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.GetApplicationUserByLogin(new Request<string>(login)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;
        }

        /// <summary>
        /// Crée une tâche d'envoi de message SMS
        /// </summary>
        /// <param name="request">Objet contenant les informations nécessaires à l'envoi d'un SMS</param>
        /// <returns>Nouveau dataContract de l'objet SMS</returns>
        public override DataContractBase CreateSmsTask(SmsRequestDataContract request)
        {
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Appelle le service
            Response<DataContractBase> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.CreateSmsTask(new Request<SmsRequestDataContract>(request)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;
        }

        /// <summary>
        /// Same pattern as the other session calls: fresh factory, system-token channel, call with
        /// retry, then channel and factory closed in that order.
        /// </summary>
        public override ApplicationUserResetPasswordResultDataContract ResetPassword(DataContractBase dataContract)
        {
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Appelle le service
            Response<ApplicationUserResetPasswordResultDataContract> response =
                ServiceCallManager.ExecuteWithRetry(() => sessionChannel.ResetPassword(new Request<DataContractBase>(dataContract)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;

        }

        /// <summary>
        /// Takes no input; an empty request object is still sent because the service contract
        /// expects a Request wrapper.
        /// </summary>
        public override bool IsPharmacyLinkB2BNetworkActive()
        {
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Appelle le service
            Response<bool> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.IsPharmacyLinkB2BNetworkActive(new Request<EmptyDataContract>()));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;
        }

        /// <summary>
        /// The caller's request object is wrapped as is and sent without any check.
        /// </summary>
        public override ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request)
        {
            ChannelFactory<ISessionSecurityTokenCache> sessionChannelFactory = CreateSessionChannelFactory();
            ISessionSecurityTokenCache sessionChannel = sessionChannelFactory.CreateChannelWithIssuedToken(SystemToken);

            //Appelle le service
            Response<ConfigurationDataContract> response = ServiceCallManager.ExecuteWithRetry(() => sessionChannel.ReadConfiguration(new Request<ReadConfigurationDataContract>(request)));

            //Ferme le canal de communication
            ((ICommunicationObject)sessionChannel).Close();
            sessionChannelFactory.Close();

            return response.DataContract;
        }
        #endregion
    }
}
