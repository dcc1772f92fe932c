/*
 * Keeps one service identity logged on from stored, encrypted credentials and keeps its token
 * fresh on a timer. LogonUser reads the credentials, issues a token through the token handler and
 * passes the resulting context to SetCurrentUserContext. That method stops the renewal timer,
 * clears the cached credential token, replaces the security context instance and restarts the
 * timer with Renew as its callback. Each tick either logs on again when the token has expired or
 * renews it. Both paths pass back through SetCurrentUserContext, so the timer is rearmed after
 * every change of identity. Errors during a tick are logged and reported on the critical logon
 * event rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Event;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Session;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Client.Security
{
    public class ClientWindowsServiceUserContextManager : IClientWindowsServiceUserContextManager
    {
        /// <summary>
        /// Null while nobody is logged on. Current reads the user context from it, and
        /// SetCurrentUserContext is its only writer.
        /// </summary>
        private ISecurityContextInstance _securityContextInstance;
        private readonly ITokenHandler _tokenHandler;
        private readonly ICredentialManager _credentialManager;
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly MultiThreadEvent<SessionState> _onSessionMustChangeEvent;
        private readonly MultiThreadEvent<LoginState> _onCriticalLogonEvent;
        private IServiceTimer _tokenRenewalTimer;
        /// <summary>
        /// Cached wrapper for the current token. It is reset to null on every context change, so
        /// GetCredentialToken builds a new one for the new token.
        /// </summary>
        private CredentialToken _credentialToken;

        protected IApplicationLogger ApplicationLogger
        {
            get { return _applicationLogger.Value; }
        }

        public ClientWindowsServiceUserContextManager(
            ITokenHandler tokenHandler, 
            ICredentialManager credentialManager,
            Func<IApplicationLogger> applicationLogger)
        {
            _tokenHandler = tokenHandler;
            _credentialManager = credentialManager;
            // The factory runs only on the first ApplicationLogger access, so the logger is not
            // resolved until an error has to be logged.
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            
            _onSessionMustChangeEvent = new MultiThreadEvent<SessionState>();
            _onCriticalLogonEvent = new MultiThreadEvent<LoginState>();
        }

        public IServiceTimer TokenRenewalTimer 
        { 
            // Created on first use unless a subclass has assigned its own timer through the
            // protected setter, which lets SetCurrentUserContext call Stop before any Start.
            get { return _tokenRenewalTimer ?? (_tokenRenewalTimer = new ServiceTimer()); }
            protected set { _tokenRenewalTimer = value; }
        }

        public IMultiThreadEvent<SessionState> OnSessionMustChangeEvent { get { return _onSessionMustChangeEvent; } }
        public IMultiThreadEvent<LoginState> OnCriticalLogonEvent { get { return _onCriticalLogonEvent; } }

        public RoleAccessDataContract[] CurrentUserRoleAccesses
        {
            get { throw new NotImplementedException(); }
        }

        public IUserContext Current
        {
            get { return _securityContextInstance != null ? _securityContextInstance.UserContext : null; }
        }

        protected void SetCurrentUserContext(IUserContext currentContext)
        {
            // Stopping first ends the schedule built for the old token before the context changes;
            // on logoff (null context) the timer stays stopped.
            TokenRenewalTimer.Stop();
            _credentialToken = null;

            _securityContextInstance = currentContext != null ? currentContext.CreateSecurityContextInstance() : null;

            if (currentContext != null)
            {
                // The value is in days and goes with the context's lifetime into
                // GetTresholdToRenew; the default ServiceTimer uses the returned span as both the
                // first delay and the repeat interval.
                var tokeReadTimeInDays = 0.020833333333333332; // 1/2 hour
                // The cast requires the context to be a CurrentUserContext; any other IUserContext
                // throws InvalidCastException here.
                var tokenRenewalTime = SecurityTokenReader.GetTresholdToRenew(((CurrentUserContext)currentContext).Lifetime, tokeReadTimeInDays);
                
                TokenRenewalTimer.Start(Renew, tokenRenewalTime);
            }
        }

        #region IUserContextManager Members

        public Credentials CurrentCredentials { get; private set; }
        public IList<IUserContext> All { get { throw new NotImplementedException(); }}
        public FastUserAccess FastAccessMode { get { return FastUserAccess.Disable; } }
        public bool IsLockModeActive { get { return false; } }

        public void StartSession()
        {
        }

        public bool LockSession(LockContext lockContext)
        {
            return true;
        }

        public TimeSpan? GetLogoutInactivityDelay(LockContext lockContext)
        {
            return null;
        }

        public void CloseSession(bool isUserActive)
        {
        }

        public bool LogoutSession(bool requestLogon = true)
        {
            return true;
        }

        public bool LogonUser(string defaultUserName = null, string defaultPassword = null)
        {
            // A missing credential record throws a configuration exception, so the token handler
            // is never called without credentials.
            CurrentCredentials = _credentialManager.Retrieve();

            if (CurrentCredentials == null)
                throw new ConfigurationJalsavanException(232,
                    "Pharmacy Windows Service Credentials Not Found.");

            // The user name joins the stored name and the workstation GUID with a pipe, the GUID
            // written as 32 uppercase hex digits without hyphens: name svc gives svc| followed by
            // those 32 characters. The stored password is decrypted only for this request.
            var credential = new UserCredential
                {
                    Username = string.Format("{0}|{1}", CurrentCredentials.Username,
                        CurrentCredentials.WorkstationUid.ToString("N").ToUpper()),
                    Password = StrongPasswordEncrypter.Decrypt(CurrentCredentials.Password)
                };
            
            IUserContext currentContext;

            // Issue returns the context through the out parameter; a null result is treated as a
            // failed logon and throws.
            _tokenHandler.Issue(ApplicationType.WindowsServiceCyvivex, credential, out currentContext);

            if (currentContext == null)
                throw new InvalidOperationException();

            // Must run before the lines below, because Current reads the security instance this
            // call creates.
            SetCurrentUserContext(currentContext);

            // Copies the tenant, establishment and health professional identifiers of the issued
            // context back onto the stored credentials, so readers of CurrentCredentials see the
            // values of the logged-on identity.
            CurrentCredentials.TenantId = Current.TenantId;
            CurrentCredentials.TenantName = Current.TenantName;
            CurrentCredentials.EstablishmentUniqueId = Current.EstablishmentUniqueId;
            CurrentCredentials.PharmacistUid = Current.HealthProfessionalUid;
            
            return true;
        }

        public void LogoffUser()
        {
            // Stops renewal and drops the context and the token cache before the credentials are
            // cleared.
            SetCurrentUserContext(null);
            CurrentCredentials = null;
        }

        public void RenewSystemSession()
        {
            // LogoffUser runs first, so if LogonUser then throws, the manager stays logged off and
            // the error is only logged.
            try
            {
                LogoffUser();
                LogonUser();
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError(ex, ErrorCode.LogonFail, null);
            }
        }

        #endregion

        #region IServiceCredentialProvider Members

        public CredentialToken GetCredentialToken()
        {
            if(Current == null)
                return null;

            // The wrapper is reused until the next SetCurrentUserContext call clears
            // _credentialToken.
            return _credentialToken != null ? _credentialToken : (_credentialToken = new CredentialToken { Token = Current.Token });
        }

        public string GetCompressedToken()
        {
            return Current == null ? null : Current.CompressedToken;
        }

        /// <summary>
        /// Timer callback; the state argument is ignored, and nothing happens while nobody is
        /// logged on.
        /// </summary>
        public void Renew(object state)
        {
            if (Current == null)
                return;

            try
            {
                if (Current.Token == null)
                    throw new SecurityTokenException("Cannot renew when token is NULL.");

                // An expired token is replaced by a fresh logon from the stored credentials. A
                // token that is still valid is renewed with no extra context items.
                if (Current.Token.ValidTo < DateTime.UtcNow)
                {
                    LogoffUser();
                    LogonUser();
                }
                else
                {
                    Renew(new ContextItem[0]);
                }
            }
            catch (Exception ex)
            {
                // Current may already be null here if LogoffUser ran and LogonUser then failed.
                // Listeners on the critical logon event are told ServerNotReachable whatever the
                // exception was.
                ApplicationLogger.LogError(ex, ErrorCode.LogonFail, Current);
                _onCriticalLogonEvent.RaiseEvent(this, LoginState.ServerNotReachable);
            }
        }

        public void Renew(IEnumerable<ContextItem> additionnalContextItems)
        {
            IUserContext renewedContext;

            // Requires a logged-on user, because Current.Token is read without a null check. The
            // renewed context replaces the current one, which also restarts the timer for the
            // renewed lifetime.
            _tokenHandler.Renew(Current.Token, null, additionnalContextItems, ApplicationType.WindowsServiceCyvivex, out renewedContext);

            SetCurrentUserContext(renewedContext);
        }

        #endregion

        public void ChangePassword()
        {
            throw new NotImplementedException();
        }

        public DisCredential UserDisCredential { get; set; }
        public bool IsLogonModeCreateUserOrResetPassword { get { return false; } }

        public bool HasCurrentUserRoleAccess(RoleAccessAdminTools role)
        {
            throw new NotImplementedException();
        }

        public bool HasCurrentUserRoleAccess(RoleAccessMobile role)
        {
            throw new NotImplementedException();
        }

        public bool HasCurrentUserRoleAccess(RoleAccessCyvivex role)
        {
            throw new NotImplementedException();
        }

        public bool HasCurrentUserRoleAccess(RoleAccessSignoff role)
        {
            throw new NotImplementedException();
        }
        public bool HasCurrentUserRoleAccess(RoleAccessReport role)
        {
            throw new NotImplementedException();
        }
        public bool IsActiveLoginUser(Guid userUniqueId)
        {
            throw new NotImplementedException();
        }
        public bool HasPharmacistRole()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An agent's manager holds no session to read the server configuration with, and agents
        /// open no help or central data manager page.
        /// </summary>
        public string CyvivexHelpUrl
        {
            get { throw new NotSupportedException("A Windows service agent opens no help page."); }
        }

        public string CyvivexCDMUrl
        {
            get { throw new NotSupportedException("A Windows service agent opens no central data manager page."); }
        }
    }
}
