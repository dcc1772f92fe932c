/*
 * Declares token operations: issue, renew, cancel and password change. Issue and renew each come
 * in two forms, one returning the user context and one handing it back through an out parameter.
 * Renew takes the original GenericXmlSecurityToken, the credential and extra context items. Cancel
 * takes the token and a required application identifier.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;

using Infrastructure.Common.Security;
using Infrastructure.DataContract;

namespace Infrastructure.Client.Security
{
    public interface ITokenHandler
    {
        void Issue(Guid applicationId, UserCredential userCredential, out IUserContext userContext);
        IUserContext Issue(Guid? applicationId, UserCredential userCredential);
        void ChangePassword(Guid? applicationId, UserCredential userCredential);
        IUserContext Renew(GenericXmlSecurityToken originalToken, UserCredential userCredential, IEnumerable<ContextItem> additionnalContextItems, Guid? applicationId = null);
        void Renew(GenericXmlSecurityToken originalToken, UserCredential userCredential, IEnumerable<ContextItem> additionnalContextItems, Guid? applicationId, out IUserContext userContext);
        void Cancel(GenericXmlSecurityToken originalToken, Guid applicationId);
    }
}
