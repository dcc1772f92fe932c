using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Data;
using Unity;
using Unity.Resolution;
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.Linq;
using TokenHandlerBase = Infrastructure.Common.Security.TokenHandlerBase;

namespace Infrastructure.Client.Security
{
    /// <summary>
    /// Mécanise la génération des token d'utilisateur.
    /// </summary>
    public class TokenHandler : TokenHandlerBase, ITokenHandler
    {
        #region Constructeurs

        /// <summary>
        /// Mécanise la génération des token d'utilisateur
        /// </summary>
        public TokenHandler(IConfigurationReader configurationReader)
            : base(configurationReader)
        {
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// retourne le contexte utilisateur contenu dans le jeton donné
        /// </summary>
        protected virtual IUserContext GetUserContext(UserContextToken userContextToken)
        {
            return new CurrentUserContext(userContextToken);
        }

        /// <summary>
        /// retourne le contexte utilisateur contenu dans le jeton donné
        /// </summary>
        protected virtual IUserContext GetUserContext(GenericXmlSecurityToken token)
        {
            // The override name "token" must match the constructor parameter of the IUserContext
            // type registered in Unity, or the container will not use this token.
            ParameterOverride p = new ParameterOverride("token", token);
            return GlobalContainer.Unity.Resolve<IUserContext>(p);
        }

        #endregion

        #region Interface ITokenHandler   

        /// <summary>
        /// Émet un token de sécurité SAML
        /// </summary>
        /// <param name="applicationId">Identifiant de l'application demande le jeton</param>
        /// <param name="userCredential">accréditif de l'utilisateur</param>
        /// <param name="userContext">Contexte de l'utilisateur</param>
        public void Issue(Guid applicationId, UserCredential userCredential, out IUserContext userContext)
        {
            TokenParameters parameters;
            string originalToken;

            //Alimente les paramètres
            parameters = new TokenParameters(Issuers[SecurityChannelType.MixedCertificate], applicationId, null, userCredential)
            {
                EndPointConfiguration = GetUserNameEndPointConfiguration(),
                OriginalAddress = Issuers[SecurityChannelType.MixedCertificate].EndpointAddress,
                AdditionnalContextItems = (applicationId == ApplicationType.Cyvivex) ? new ContextItem[] { new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion) } : null
            };

            // The original token returned through the out parameter is not used here. Unlike
            // Renew, no internal or external reference is copied into the parameters.
            UserContextTokenParameters tokenParameters = new UserContextTokenParameters(Issue(parameters, out originalToken))
            {
            };

            // SkipValidation is set because the token was just issued by the service.
            userContext = GetUserContext(new UserContextToken(tokenParameters) { SkipValidation = true });
        }


        /// <summary>
        /// Émet un token de sécurité SAML
        /// </summary>
        /// <returns>Token généré</returns>
        public IUserContext Issue(Guid? applicationId, UserCredential userCredential)
        {
            TokenParameters parameters;
            GenericXmlSecurityToken token;

            //Alimente les paramètres
            parameters = new TokenParameters(Issuers[SecurityChannelType.MixedCertificate], applicationId, null, userCredential)
            {
                EndPointConfiguration = GetUserNameEndPointConfiguration(),
                OriginalAddress = Issuers[SecurityChannelType.MixedCertificate].EndpointAddress,
                AdditionnalContextItems = (applicationId == ApplicationType.Cyvivex) ? new ContextItem[] { new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion) } : null
            };

            //Émet le token
            token = Issue(parameters);

            //Retourne l'instance
            return GetUserContext(token);
        }

        /// <summary>
        /// Renouvelle un token de sécurité SAML
        /// </summary>
        /// <param name="originalToken">Jeton original</param>
        /// <param name="userCredential">accréditif de l'utilisateur</param>
        /// <param name="additionnalContextItems">Infomation supplémentaires</param>
        /// <param name="applicationId">Identifiant de l'application</param>
        /// <param name="userContext">Contexte de l'utilisateur</param>
        public void Renew(GenericXmlSecurityToken originalToken, UserCredential userCredential, IEnumerable<ContextItem> additionnalContextItems, Guid? applicationId, out IUserContext userContext)
        {
            // Shares RenewToken with the other overload, so both send the same context items.
            GenericXmlSecurityToken newToken = RenewToken(originalToken, userCredential, additionnalContextItems, applicationId);

            // The internal and external references of the renewed token are copied so the new
            // context keeps them.
            UserContextTokenParameters tokenParameters = new UserContextTokenParameters(newToken)
            {
                InternalReference = newToken.InternalTokenReference,
                ExternalReference = newToken.ExternalTokenReference
            };
            userContext = GetUserContext(new UserContextToken(tokenParameters) { SkipValidation = true });
        }

        /// <summary>
        /// Renouvelle un token de sécurité SAML
        /// </summary>
        /// <param name="originalToken">Jeton original</param>
        /// <param name="userCredential">accréditif de l'utilisateur</param>
        /// <param name="additionnalContextItems">Infomation supplémentaires</param>
        /// <param name="applicationId">Identifiant de l'application</param>
        /// <returns>Token généré</returns>
        public IUserContext Renew(GenericXmlSecurityToken originalToken, UserCredential userCredential, IEnumerable<ContextItem> additionnalContextItems, Guid? applicationId = null)
        {
            GenericXmlSecurityToken token = RenewToken(originalToken, userCredential, additionnalContextItems, applicationId);

            //Retourne l'instance
            return GetUserContext(token);
        }

        private GenericXmlSecurityToken RenewToken(GenericXmlSecurityToken originalToken, UserCredential userCredential, IEnumerable<ContextItem> additionnalContextItems, Guid? applicationId)
        {
            // Renewal is made with the original token through the issued-token endpoint rather
            // than with a user name.
            TokenParameters parameters = new TokenParameters(originalToken, userCredential, applicationId)
            {
                EndPointConfiguration = GetIssuedTokenEndPointConfiguration()
            };

            // For any application other than Cyvivex, the caller's extra context items are ignored
            // and none are sent.
            if (applicationId == ApplicationType.Cyvivex)
            {
                List<ContextItem> contextItems = new List<ContextItem>();
                // Null or empty caller items are allowed; only the software version is then sent.
                if ((additionnalContextItems != null) && additionnalContextItems.Any())
                {
                    contextItems.AddRange(additionnalContextItems);
                }

                // The version is appended after the caller's items, so a caller item of the same
                // type also stays in the list.
                contextItems.Add(new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion));

                parameters.AdditionnalContextItems = contextItems;
            }

            //Émet le token
            return Renew(parameters);
        }

        /// <summary>
        /// Change le mot de passe de l'utilisateur
        /// </summary>
        /// <param name="applicationId">Identifiant de l'application</param>
        /// <param name="userCredential">accréditif de l'utilisateur</param>
        public void ChangePassword(Guid? applicationId, UserCredential userCredential)
        {
            //Vérifie si on doit changer le mot de passe
            if (string.IsNullOrEmpty(userCredential.NewPassword) || string.IsNullOrEmpty(userCredential.NewPasswordConfirmation))
            {
                return;
            }

            //Émet un jeton avec le nouveau mot de passe
            Issue(applicationId, userCredential);
        }

        /// <summary>
        /// Annule un token de sécurité SAML
        /// </summary>
        /// <param name="originalToken">Jeton original à annuler</param>
        /// <param name="applicationId">Identifiant de l'application</param>
        public void Cancel(GenericXmlSecurityToken originalToken, Guid applicationId)
        {
            // No credential is passed: the original token alone identifies what to cancel.
            TokenParameters parameters = new TokenParameters(originalToken, null, applicationId)
            {
                EndPointConfiguration = GetIssuedTokenEndPointConfiguration()
            };

            Cancel(parameters);
        }

        #endregion
    }
}
