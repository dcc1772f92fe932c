/*
 * Lets a Windows service act briefly as a given user. Logon issues a token for the name and
 * password and stores the context through SecurityContext.AssignSecurityInstance, and Current
 * reads it back from SecurityContext.Current rather than from a field. InstantLogon and
 * InstantLogonAsync run a callback between Logon and Logoff. Once someone is logged on,
 * StartSession opens a server session for the workstation and renews it on a timer until
 * CloseSession. The help and central data manager URLs are read from server configuration through
 * the session token handler on each access.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common.Context;
using Infrastructure.Common.Event;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Session;
using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Converter;

namespace Infrastructure.Client.Security
{
    public class WindowsServiceUserContextManager : IWindowsServiceUserContextManager
    {
        private readonly ITokenHandler _tokenHandler;
        private readonly ISessionTokenHandler _sessionTokenHandler;
        /// <summary>
        /// Created by StartSession and disposed by CloseSession; it fires RenewSessionToken once
        /// per SystemRenewalTreshold interval.
        /// </summary>
        private Timer _renewSessionTokenTimer;
        private readonly MultiThreadEvent<SessionState> _onSessionMustChangeEvent;
        private readonly IMultiThreadEvent<LoginState> _onCriticalLogonEvent;
        /// <summary>
        /// Cached wrapper for the current token. It is cleared whenever Current is assigned and
        /// rebuilt by GetCredentialToken when the token differs.
        /// </summary>
        private CredentialToken _credentialToken;
       
        public WindowsServiceUserContextManager(ITokenHandler tokenHandler, ISessionTokenHandler sessionTokenHandler)
        {
            _tokenHandler = tokenHandler;
            _sessionTokenHandler = sessionTokenHandler;

            _onSessionMustChangeEvent = new MultiThreadEvent<SessionState>();
            _onCriticalLogonEvent = new MultiThreadEvent<LoginState>();
        }

        #region IUserContextManager Members
        
        public IMultiThreadEvent<SessionState> OnSessionMustChangeEvent { get { return _onSessionMustChangeEvent; } }
        public IMultiThreadEvent<LoginState> OnCriticalLogonEvent { get { return _onCriticalLogonEvent; } }

        public RoleAccessDataContract[] CurrentUserRoleAccesses
        {
            get { throw new NotImplementedException(); }
        }

        public IUserContext Current
        {
            get
            {
                // The identity is held in SecurityContext, not in this class, so Current reflects
                // whichever instance was last assigned there, including by other code.
                var securityInstance = Common.Context.SecurityContext.Current;
                return securityInstance != null ? securityInstance.UserContext : null;
            }
            protected set
            {
                // Null clears the security instance; otherwise the context creates its own
                // instance to assign. The cached credential token is dropped either way.
                var securityInstance = value == null
                    ? null
                    : value.CreateSecurityContextInstance();

                _credentialToken = null;
                Common.Context.SecurityContext.AssignSecurityInstance(securityInstance);
            }
        }

        public IList<IUserContext> All { get { throw new NotImplementedException(); } }
        public FastUserAccess FastAccessMode { get { return FastUserAccess.Disable; } }
        public bool IsLockModeActive { get { return false; } }

        /// <summary>
        /// The finally block calls Logoff whether Logon throws, the callback throws or both
        /// succeed, so the identity is cleared when the call ends. Logoff clears whatever context
        /// is current at that moment.
        /// </summary>
        public bool InstantLogon(string username, string password, Action callback)
        {
            try
            {
                if (!Logon(username, password))
                    return false;

                callback();
                return true;
            }
            finally
            {
                Logoff();
            }
        }

        /// <summary>
        /// Same pattern as InstantLogon, but Logoff runs only after the awaited callback task
        /// completes or faults.
        /// </summary>
        public async Task<bool> InstantLogonAsync(string username, string password, Func<Task> callback)
        {
            try
            {
                if (!Logon(username, password))
                    return false;

                await callback();
                return true;
            }
            finally
            {
                Logoff();
            }
        }

        public void StartSession()
        {
            // The session is opened for the logged-on user's workstation, so a logon must come
            // first.
            if (Current == null)
                throw new Exception("User must be logged in first");

            _sessionTokenHandler.StartSession(ApplicationType.Cyvivex, Current.WorkstationUid);
            // The renewal threshold is both the first delay and the period, so the session is
            // renewed once per threshold interval.
            _renewSessionTokenTimer = new Timer(RenewSessionToken, null, _sessionTokenHandler.SystemRenewalTreshold, _sessionTokenHandler.SystemRenewalTreshold);
        }

        /// <summary>
        /// Timer callback; the state argument is unused.
        /// </summary>
        private void RenewSessionToken(object state)
        {
            _sessionTokenHandler.RenewSession(ApplicationType.Cyvivex);
        }

        public bool LockSession(LockContext lockContext)
        {
            return true;
        }

        public IList<SessionDataContract> GetList(System.Guid applicationId, int? tenantId = null)
        {
            return _sessionTokenHandler.GetList(applicationId, tenantId);
        }

        public TimeSpan? GetLogoutInactivityDelay(LockContext lockContext)
        {
            return null;
        }

        public void CloseSession(bool isUserActive)
        {
            // Only stops renewal. The timer reference is kept after disposal, and nothing is sent
            // to the server here.
            if (_renewSessionTokenTimer != null)
                _renewSessionTokenTimer.Dispose();
        }

        public bool LogoutSession(bool requestLogon = true)
        {
            return true;
        }

        /// <summary>
        /// Always reports failure; logons go through Logon, LogonSession or InstantLogon.
        /// </summary>
        public bool LogonUser(string defaultUserName, string defaultPassword)
        {
            return false;
        }
        
        public bool LogonSession(string username, string password)
        {
            return Logon(username, password);
        }

        /// <summary>
        /// Returns true or throws: a null context from Issue raises InvalidOperationException, and
        /// exceptions from Issue propagate. The name and password are passed as given, so any
        /// workstation or tenant suffix must already be in the name.
        /// </summary>
        internal bool Logon(string defaultUserName, string defaultPassword)
        {
            var credential = new UserCredential
                {
                    Username = defaultUserName,
                    Password = defaultPassword
                };

            IUserContext currentContext;

            _tokenHandler.Issue(ApplicationType.WindowsServiceCyvivex, credential, out currentContext);

            if (currentContext == null)
                throw new InvalidOperationException();

            Current = currentContext;

            return true;
        }
        public void LogoffUser()
        {
            
        }

        public void RenewSystemSession()
        {
        }

        private void Logoff()
        {
            // When nobody is logged on, the setter is skipped, so SecurityContext and the token
            // cache are left untouched.
            if (Current == null)
                return;

            Current = null;
        }

        #endregion

        #region IServiceCredentialProvider Members

        public CredentialToken GetCredentialToken()
        {
            // Current is read once, so the null check and the token comparison use the same
            // context.
            var userContext = Current;

            // Returns null when nobody is logged on. Otherwise the wrapper stays cached while it
            // holds the token of the current identity.
            return userContext == null
                       ? null
                       : _credentialToken != null && object.Equals(_credentialToken.Token, userContext.Token)
                             ? _credentialToken
                             : (_credentialToken = new CredentialToken {Token = userContext.Token});
        }

        public string GetCompressedToken()
        {
            var userContext = Current;
            return userContext == null ? null : userContext.CompressedToken;
        }

        public void Renew(IEnumerable<System.IdentityModel.Protocols.WSTrust.ContextItem> additionnalContextItems)
        {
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
        /// Read from the server configuration through the system session on every access.
        /// </summary>
        public string CyvivexHelpUrl
        {
            get { return ReadConfigurationValue(ConfigurationProperty.CyvivexHelpUrl); }
        }

        public string CyvivexCDMUrl
        {
            get { return ReadConfigurationValue(ConfigurationProperty.CdmUrl); }
        }

        private string ReadConfigurationValue(Guid configurationProperty)
        {
            // Sends one request per access, keyed by the property's GUID. The value is converted
            // by its parameter's format type and must come back as a string, or the cast throws
            // InvalidCastException.
            var configurationDataContract = _sessionTokenHandler.ReadConfiguration(new ReadConfigurationDataContract() { UniqueId = configurationProperty });

            return (string)FormatTypeConverter.Convert(configurationDataContract.Parameter.FormatType, configurationDataContract.Value);
        }
    }
}
