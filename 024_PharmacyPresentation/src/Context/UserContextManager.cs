/*
 * Manages the signed-in user of the pharmacy client: it gets tokens through the token and session
 * handlers, keeps the current security context, role accesses and responsible pharmacist, and
 * drives the logon, lock, unlock and logout windows through the logon manager. RequestLogon is the
 * central loop. It prompts, issues a token, checks role accesses, resolves a pharmacist and an
 * establishment, and prompts again after a handled error. Server session notifications and timer
 * callbacks arrive on other threads. They lock the client through StartLockSession, renew tokens,
 * and log out expired locked sessions at checkpoints kept in a sorted list. StartSession opens the
 * server session and starts its renewal timer, and IssueToken captures the dispatcher that later
 * UI work is posted to.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Event;
using Infrastructure.Common.ExternalSystem.UsbHub;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.Common.Thread;
using Infrastructure.Client;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Session;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Controller;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Views;
using RoleAccessApplication = Infrastructure.DataContract.Enum.RoleAccessApplication;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Serves two roles from the same current context: the user context manager, and the credential
    /// provider through GetCredentialToken and GetCompressedToken.
    /// </summary>
    public class UserContextManager : IUserContextManager, IServiceCredentialProvider
    {
        /// <summary>
        /// IssueToken adds every context it issues to this list. Logout and LogoffUser remove the
        /// current one, and an ExitEvent clears the list. All exposes this list itself, not a copy.
        /// </summary>
        private readonly List<IUserContext> _contexts;
        private readonly ISessionTokenHandler _sessionTokenHandler;
        private readonly ISessionNotificationClient _sessionNotificationClient;
        private readonly ITokenHandler _tokenHandler;
        /// <summary>
        /// StartSession and the logon check in LogonUser both lock this object, so a server session
        /// start and a logon prompt cannot run at the same time on different threads.
        /// </summary>
        private readonly object _logonMutex = new object();
        /// <summary>
        /// The logger comes from the factory passed to the constructor and is created on first use,
        /// not during construction.
        /// </summary>
        protected IApplicationLogger ApplicationLogger
        {
            get
            {
                return _applicationLogger.Value;
                
            }
        }

        private readonly ILogonManager _logonManager;
        private readonly IEventManager _eventManager;
        private readonly IUserContextSensitive _userContextSensitive;
        /// <summary>
        /// StartLockSession hands the lock request and the list refresh to this controller instead
        /// of running them inside the notification handler.
        /// </summary>
        private readonly QueueableController _sessionEventWorker;
        private readonly ProgressViewModel _progressViewModel = new ProgressViewModel();
        private readonly MultiThreadEvent<SessionState> _onSessionMustChangeEvent;
        private readonly MultiThreadEvent<LoginState> _onCriticalLogonEvent;
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        /// <summary>
        /// Starts signaled. IssueToken resets it and the UI work in SetCurrentUserContext sets it
        /// again, so OnSessionUpdateEvent waits while a new user context is being installed.
        /// </summary>
        private readonly ManualResetEvent _lockCurrent = new ManualResetEvent(true);
        private Guid _workstationId;
        private readonly ProgressView _progressView;
        private Timer _userRenewalTimer;
        private Timer _logoutTimer;
        /// <summary>
        /// 30000 ms, that is 30 seconds, is the longest OnSessionUpdateEvent waits on _lockCurrent.
        /// The WaitOne result is ignored, so after a timeout the handler carries on anyway.
        /// </summary>
        private const int _lockTimeOut = 30000;
        private Timer _renewSessionTokenTimer;
        private readonly SecurityContextInstanceProvider _securityContextProvider;
        private ISecurityContextInstance _securityContextInstance;
        /// <summary>
        /// Caches the value returned by GetCredentialToken. SetCurrentUserContext clears it so that
        /// the next call wraps the new token.
        /// </summary>
        private CredentialToken _credentialToken;
        /// <summary>
        /// The dispatcher of the thread that last ran IssueToken. SetCurrentUserContext and
        /// ProcessNextLogoutDelay post their work to it.
        /// </summary>
        private Dispatcher _uiDispatcher;
        private object _currentUserRoleAccessesLock = new object();
        private RoleAccessDataContract[] _currentUserRoleAccesses;
        /// <summary>
        /// Caches role accesses per user id. Nothing shown here removes entries, so switching back
        /// to a user already seen skips the server read in SetCurrentUserContext.
        /// </summary>
        private Dictionary<Guid, RoleAccessDataContract[]> _userRoles = new Dictionary<Guid, RoleAccessDataContract[]>();
        private readonly object _logoutDateTimesLock = new object();
        /// <summary>
        /// Added to the lock delay sent by LockSession and to the time from GetLogoutDateTime, and
        /// used as the whole delay sent by OnFastUserAccessLogoutEvent.
        /// </summary>
        private readonly TimeSpan _delayBuffer = TimeSpan.FromSeconds(5);
        /// <summary>
        /// UTC checkpoints, truncated to whole seconds, at which ProcessNextLogoutDelay checks for
        /// expired locked sessions. They are guarded by _logoutDateTimesLock, and UpdateLogoutTimer
        /// keeps them free of duplicates.
        /// </summary>
        private readonly ConcurrentList<DateTime> _logoutDateTimes = new ConcurrentList<DateTime>();
        /// <summary>
        /// True only for the first logon window this manager shows. RequestLogon clears it after
        /// that prompt.
        /// </summary>
        private bool _isFirstLogon = true;
        /// <summary>
        /// Caches the pharmacist list per tenant id. GetAvailablePharmacists refreshes an entry
        /// when the requested health professional is not in it.
        /// </summary>
        private Dictionary<short, List<ApplicationUserDataContract>> _availablePharmacists = new Dictionary<short, List<ApplicationUserDataContract>>();

        /// <summary>
        /// Wires the manager before any logon. It registers itself as the logon manager's
        /// UserContextManager, which FoundPharmacistId reads back, and hooks the logon manager's
        /// session list and validation events. It also subscribes to exit, fast user access logout
        /// and user logout events. The progress window follows main window state changes through
        /// WindowStateChangedEvent.
        /// </summary>
        public UserContextManager(IEventManager eventManager, IUserContextSensitive userContextSensitive, ISessionTokenHandler sessionTokenHandler, ISessionNotificationClient sessionNotificationClient, ITokenHandler tokenHandler, ILogonManager logonManager, Func<IApplicationLogger> applicationLogger)
        {
            // The provider comes from the configuration section. SetCurrentUserContext pushes each
            // new security context item into it.
            _securityContextProvider = SecurityContextProviderSection.Instance.GetProviderInstance();
             _sessionEventWorker = new QueueableController("UserContextManager.StartLockSession", false);

            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);

            _eventManager = eventManager;
            _userContextSensitive = userContextSensitive;
            _eventManager.Subscribe<ExitEvent>(OnExitEvent);
            _eventManager.Subscribe<FastUserAccessLogoutEvent>(OnFastUserAccessLogoutEvent);
            _eventManager.Subscribe<UserLogoutEvent>(OnUserLogout);

            _contexts = new List<IUserContext>();
            _tokenHandler = tokenHandler;

            _sessionTokenHandler = sessionTokenHandler;
            _sessionNotificationClient = sessionNotificationClient;
            _logonManager = logonManager;
            _logonManager.UserContextManager = this;
            _logonManager.ActiveSessionListEvent.Event += OnActiveSessionListEventOnEvent;
            _logonManager.ValidateSessionEvent.Event += OnValidateSessionEventOnEvent;
            _onSessionMustChangeEvent = new MultiThreadEvent<SessionState>();
            _onCriticalLogonEvent = new MultiThreadEvent<LoginState>();
            _progressView = new ProgressView(_progressViewModel);

            _eventManager.Subscribe<WindowStateChangedEvent>((e) => _progressView.WindowState = e.WindowState);
        }

        /// <summary>
        /// Validates a credential on the logon manager's request. Valid is set, and the context
        /// installed, only when validation produced a context. A cancelled token raises
        /// SessionInvalid, and any other failure leaves Valid as it was. Unlike IssueToken, this
        /// path neither adds the context to All nor resets _lockCurrent.
        /// </summary>
        private void OnValidateSessionEventOnEvent(object sender, ValidateUserCredential validateUserCredential)
        {
            IUserContext currentContext = null;

            try
            {
                IssueBySystemToken(validateUserCredential.UserCredential, out currentContext);
            }
            catch (Exception ex)
            {
                if (ex.HandleException(ApplicationLogger, _logonManager) == eErrorCodes.TOKEN_HAS_BEEN_CANCELLED)
                    _onCriticalLogonEvent.RaiseEvent(this, LoginState.SessionInvalid);
            }

            if (currentContext == null)
                return ;

            validateUserCredential.Valid = true;
            SetCurrentUserContext(currentContext);
        }

        /// <summary>
        /// OnValidateSessionEventOnEvent uses this validation, and so does IssueToken for
        /// credentials that carry a UserUid. Neither calls _tokenHandler.Issue on this path.
        /// </summary>
        private void IssueBySystemToken(UserCredential userCredential, out IUserContext userContext)
        {
            _sessionTokenHandler.Validate(ApplicationType.Cyvivex, userCredential, out userContext);
        }

        /// <summary>
        /// Appends the server's sessions to the list the logon manager passes in, but only while
        /// fast user access is enabled; otherwise the list is left as given. A
        /// ServerTooBusyException ends the process, and any other exception is swallowed.
        /// </summary>
        private void OnActiveSessionListEventOnEvent(object sender, List<SessionDataContract> list)
        {
            try
            {
                if (_sessionTokenHandler.FastUserAccessMode != FastUserAccess.Disable)
                {
                    list.AddRange(_sessionTokenHandler.GetList(ApplicationType.Cyvivex));
                }
            }
            catch (Exception e)
            {
                CloseApplicationIfServerInInstallationState(e);
            }
        }

        #region IUserContextManager Members

        public IMultiThreadEvent<SessionState> OnSessionMustChangeEvent
        {
            get
            {
                return _onSessionMustChangeEvent;
            }
        }

        #region OnCriticalLogonEvent

        public IMultiThreadEvent<LoginState> OnCriticalLogonEvent
        {
            get
            {
                return _onCriticalLogonEvent;
            }
        }

        #endregion

        #region CurrentUserRoleAccesses
        /// <summary>
        /// Gets the current user role accesses.
        /// </summary>
        /// <value>
        /// The current user role accesses.
        /// </value>
        public RoleAccessDataContract[] CurrentUserRoleAccesses
        {
            get
            {
                // The getter returns a fresh array on each call because ToArray copies, so callers
                // cannot alter the stored accesses. A null store yields an empty array rather than
                // null.
                lock (_currentUserRoleAccessesLock)
                {
                    if (_currentUserRoleAccesses == null)
                    {
                        return new RoleAccessDataContract[] { };
                    }

                    return _currentUserRoleAccesses.ToArray();
                }
            }
            private set
            {
                lock (_currentUserRoleAccessesLock)
                {
                    _currentUserRoleAccesses = value;
                }
            }
        }

        /// <summary>
        /// Each public overload maps its enum to the owning application and passes the enum value
        /// as a short feature id.
        /// </summary>
        public bool HasCurrentUserRoleAccess(RoleAccessAdminTools role)
        {
            return HasCurrentUserRoleAccess(RoleAccessApplication.AdminTools, (short)role);
        }

        public bool HasCurrentUserRoleAccess(RoleAccessMobile role)
        {
            return HasCurrentUserRoleAccess(RoleAccessApplication.Mobile, (short)role);
        }

        public bool HasCurrentUserRoleAccess(RoleAccessCyvivex role)
        {
            return HasCurrentUserRoleAccess(RoleAccessApplication.Cyvivex, (short)role);
        }

        public bool HasCurrentUserRoleAccess(RoleAccessSignoff role)
        {
            return HasCurrentUserRoleAccess(RoleAccessApplication.Signoff, (short)role);
        }

        public bool HasCurrentUserRoleAccess(RoleAccessReport role)
        {
            return HasCurrentUserRoleAccess(RoleAccessApplication.Report, (short)role);
        }

        /// <summary>
        /// Only RoleAccessLevel.Full counts. For example, an entry for the same application and
        /// feature at a lower access level does not grant access.
        /// </summary>
        private bool HasCurrentUserRoleAccess(RoleAccessApplication application, short feature)
        {
            return CurrentUserRoleAccesses.Any(x => x.Application == application && x.Feature == feature && x.AccessLevel == RoleAccessLevel.Full);
        }

        public bool HasPharmacistRole()
        {
            Guid[] AllowedRoles = new Guid[]{RolesUniqueIds.StaffPharmacist,RolesUniqueIds.PharmacistAdministrator, RolesUniqueIds.SyrafenSuperUser,
                    RolesUniqueIds.SyrafenSystemAdministrator, RolesUniqueIds.TrainingLessonsAdministrator};
            // A user passes when any role access belongs to an allowed role. Entries with an
            // empty role id never match.
            return CurrentUserRoleAccesses.Any(ura => AllowedRoles.Contains(ura.RoleUniqueId));
        }
        #endregion

        #region Session

        #region CurrentContext

        /// <summary>
        /// Installs or clears the current user. The dispatcher part clears the cached credential
        /// token and, for a new context, restarts the renewal timer. It then replaces the security
        /// context here and in the provider, each from its own CreateSecurityContextInstance call,
        /// signals _lockCurrent and notifies the sensitive component. Afterwards, role accesses for
        /// a non-null context come from the per-user cache, or from the server the first time a
        /// user is seen.
        /// </summary>
        private void SetCurrentUserContext(IUserContext currentContext)
        {
            _uiDispatcher.RunInUiThread(() =>
            {
                _credentialToken = null;

                if (currentContext == null)
                {
                    CurrentUserRoleAccesses = null;
                }

                if (currentContext != null)
                {
                    // Timers are stopped only when a new context arrives. Clearing with null
                    // leaves them running, and Renew then returns early because Current is null.
                    StopTimer(_userRenewalTimer);
                    StopTimer(_logoutTimer);
                }

                _securityContextInstance = currentContext != null ? currentContext.CreateSecurityContextInstance() : null;
                _securityContextProvider.SetSecurityContextItem(currentContext != null ? currentContext.CreateSecurityContextInstance() : null);
                if (currentContext != null)
                {
                    // The cast requires a CurrentUserContext. The timer then calls Renew(object)
                    // at every GetTresholdToRenew interval of the new context's lifetime.
                    _userRenewalTimer = StartTimer(Renew, (currentContext as CurrentUserContext).Lifetime.GetTresholdToRenew());
                }

                // Releases OnSessionUpdateEvent waiters once the context switch begun in
                // IssueToken is complete.
                _lockCurrent.Set();

                _userContextSensitive.UserContextAssigned();

            }, DispatcherPriority.Normal);

            if (currentContext != null)
            {
                // Current is read after the dispatcher call, so the lookup uses whatever security
                // context is installed by then. A user with an empty id is never cached.
                if (_userRoles != null && Current != null && Current.UserUid != Guid.Empty && _userRoles.ContainsKey(Current.UserUid))
                {
                    CurrentUserRoleAccesses = _userRoles[Current.UserUid];
                }
                else
                {
                    var ipharmacyCdmServiceSimpleClient = ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>();
                    // The read takes no arguments. Its result is cached under Current.UserUid for
                    // later switches back to the same user.
                    CurrentUserRoleAccesses = ipharmacyCdmServiceSimpleClient.ReadAllRoleAccessByCurrentApplicationUser();

                    if (_userRoles != null && Current != null && Current.UserUid != Guid.Empty && _userRoles.ContainsKey(Current.UserUid) == false)
                    {
                        _userRoles.Add(Current.UserUid, CurrentUserRoleAccesses);
                    }
                }
            }
        }

        /// <summary>
        /// Derived from the security context instance, so it becomes null whenever
        /// SetCurrentUserContext receives null.
        /// </summary>
        public IUserContext Current
        {
            get
            {
                return _securityContextInstance == null ? null : _securityContextInstance.UserContext;
            }
        }

        #endregion

        #region All

        public IList<IUserContext> All
        {
            get
            {
                return _contexts;
            }
        }

        #endregion

        #region FastAccessMode

        /// <summary>
        /// Reports Disable when no session token handler was supplied. IsLockModeActive below has
        /// no such null check.
        /// </summary>
        public FastUserAccess FastAccessMode
        {
            get
            {
                if (_sessionTokenHandler == null)
                    return FastUserAccess.Disable;

                return _sessionTokenHandler.FastUserAccessMode;
            }
        }

        #endregion

        #region IsLockModeActive

        public bool IsLockModeActive
        {
            get
            {
                return _sessionTokenHandler.FastUserAccessMode != FastUserAccess.Disable;
            }
        }
        #endregion




        #region StartSession

        /// <summary>
        /// Opens the server session for this workstation under the logon mutex, attaches session
        /// notifications, and starts the repeating session renewal timer. Any failure, including
        /// one during notification setup, goes to OnSessionException, and the renewal timer is then
        /// not started.
        /// </summary>
        void StartSession(Guid workstationId)
        {
            lock (_logonMutex)
            {
                try
                {

                    _sessionTokenHandler.StartSession(ApplicationType.Cyvivex, workstationId);

                    ConnectSessionNotification();

                    _renewSessionTokenTimer = StartTimer(RenewSessionToken, _sessionTokenHandler.SystemRenewalTreshold);
                }

                catch (Exception exception)
                {
                    OnSessionException(exception);
                }
            }
        }

        private void ConnectSessionNotification()
        {
            // Returns before attaching when fast user access is disabled, so in that mode none of
            // the three notification handlers below runs for this manager.
            if (_sessionTokenHandler.FastUserAccessMode == FastUserAccess.Disable)
                return;

            _sessionNotificationClient.OnSessionException.Event += OnSessionExceptionEvent;
            _sessionNotificationClient.OnSessionRefreshList.Event += OnSessionRefreshListEvent;
            _sessionNotificationClient.OnSessionUpdate.Event += OnSessionUpdateEvent;

            _sessionTokenHandler.InitializeSessionNotification(_sessionNotificationClient);
        }

        private void OnSessionExceptionEvent(object sender, NotificationError notificationError)
        {
            // Notification failures are only logged against the current user; the session itself
            // is not changed.
            ApplicationLogger.LogError(notificationError.Exception, ErrorCode.SessionNotificationError_NotificationClient_OnSessionExecuted, Current);
        }

        private void OnSessionRefreshListEvent(object sender, SessionRefreshListDataContract sessionRefreshListDataContract)
        {
            RefreshActiveSessionList();
        }

        /// <summary>
        /// Decides whether a server session update must lock this client. It first waits up to 30
        /// seconds for any context switch, ignores other applications and refreshes the list for
        /// non-active states. It locks only when exactly one of user and workstation matches. For
        /// example, the current user activating elsewhere gives isCurrentUser true and
        /// isCurrentWorkstation false, so the client locks. An update about this user on this
        /// workstation, or about another user elsewhere, only refreshes the list.
        /// </summary>
        private void OnSessionUpdateEvent(object sender, SessionUpdateDataContract sessionUpdateDataContract)
        {
            _lockCurrent.WaitOne(_lockTimeOut, true);

            if (sessionUpdateDataContract.ContextId != ApplicationType.Cyvivex)
            {
                return;
            }

            var isCurrentWorkstation = sessionUpdateDataContract.Workstationid == _workstationId;
            var isCurrentUser = Current != null && sessionUpdateDataContract.UserUid == Current.UserUid;

            if (sessionUpdateDataContract.State != SessionState.Active)
            {
                RefreshActiveSessionList();
                return;
            }

            // Not a relative lock-session notification, ignored
            if (sessionUpdateDataContract.State == SessionState.Logout || Current == null || _userContextSensitive.IsLocking || _userContextSensitive.IsLocked || (isCurrentWorkstation == isCurrentUser))
            {
                RefreshActiveSessionList();
                return;
            }

            if (isCurrentUser && isCurrentWorkstation == false)
            {
                ShowLockInformation(eErrorCodes.LockInformation, sessionUpdateDataContract.UserLogin, sessionUpdateDataContract.WorkstationName);

                ApplicationLogger.LogTrace(string.Format("Lock session (same user [{0}] connecting on another workstation [{1}]).", sessionUpdateDataContract.UserUid, sessionUpdateDataContract.Workstationid), ErrorCode.SessionLocked, Current);
            }

            else if (isCurrentUser == false && isCurrentWorkstation)
            {
                ShowLockInformation(eErrorCodes.LockInformation, sessionUpdateDataContract.UserLogin, sessionUpdateDataContract.WorkstationName);

                ApplicationLogger.LogTrace(string.Format("Lock session (another user [{0}] connecting on same workstation [{1}]).", sessionUpdateDataContract.UserUid, sessionUpdateDataContract.Workstationid), ErrorCode.SessionLocked, Current);
            }

            StartLockSession();
        }

        /// <summary>
        /// Builds the lock notice in French and English from the same resource, filled with the
        /// login, the workstation name and the current local time formatted for each culture. Both
        /// texts are stored on the logon manager as a warning under the given error code.
        /// </summary>
        private void ShowLockInformation(eErrorCodes errorCode, string userLogin, string workstation)
        {
            var dateTimeNow = DateTime.Now;
            var lockInformationFr = string.Format(Infrastructure.Common.Resources.Global.ResourceManager.GetString("LockInformation", LanguageHelper.CultureConstant.CiFr), userLogin, workstation, dateTimeNow.GetLocalizedDateTime(LanguageHelper.CultureConstant.CiFr));
            var lockInformationEn = string.Format(Infrastructure.Common.Resources.Global.ResourceManager.GetString("LockInformation", LanguageHelper.CultureConstant.CiEn), userLogin, workstation, dateTimeNow.GetLocalizedDateTime(LanguageHelper.CultureConstant.CiEn));
            _logonManager.SetLastMessageError(MessageType.Warning, new StringDataContract(lockInformationEn, lockInformationFr), errorCode);
        }

        /// <summary>
        /// Queues the lock request and then a session list refresh on the worker, in that order.
        /// </summary>
        private void StartLockSession()
        {
            _sessionEventWorker.Enqueue(() => _onSessionMustChangeEvent.RaiseEvent(this, SessionState.Lock));
            _sessionEventWorker.Enqueue(RefreshActiveSessionList);
        }

        /// <summary>
        /// Maps a session failure to a critical logon event. A message security exception without
        /// an inner FaultException is logged and stored as information, with no event. Otherwise
        /// HandleException classifies it: TOKEN_HAS_BEEN_CANCELLED raises SessionInvalid, NO_ERROR
        /// raises SessionInError, and any other code raises nothing.
        /// </summary>
        private void OnSessionException(Exception ex)
        {
            if (ex is MessageSecurityException && !(ex.InnerException is FaultException))
            {
                ApplicationLogger.LogError(new Exception(ex.Message, ex), ErrorCode.SessionNotificationError_NotificationClient_OnSessionExecuted, Current);
                _logonManager.SetLastMessageError(MessageType.Information, new StringDataContract(ex.Message), eErrorCodes.InvalidOperation);
                return;
            }

            var errorCode = ex.HandleException(ApplicationLogger, _logonManager);

            if (errorCode == eErrorCodes.NO_ERROR || errorCode == eErrorCodes.TOKEN_HAS_BEEN_CANCELLED)
                _onCriticalLogonEvent.RaiseEvent(this, (errorCode == eErrorCodes.TOKEN_HAS_BEEN_CANCELLED) ? LoginState.SessionInvalid : LoginState.SessionInError);
        }

        #endregion

        #region StartSession

        public void StartSession()
        {
            // Guid.Parse throws FormatException for a value that is not a GUID. That throw happens
            // here, outside the try in the private overload.
            _workstationId = Guid.Parse(ConfigurationHelper.GetWorkstationUid());
            StartSession(_workstationId);
        }

        #endregion

        #region RefreshActiveSessionList

        /// <summary>
        /// Skips the refresh while the client sleeps. Each session's remaining LogoutDelay becomes
        /// an absolute UTC time: at 12:00:00Z a delay of 10 minutes gives 12:10:00Z, which
        /// UpdateLogoutTimer then schedules.
        /// </summary>
        private void RefreshActiveSessionList()
        {
            if (_userContextSensitive.IsSleep)
                return;

            List<SessionDataContract> sessionDataContracts = _logonManager.RefreshActiveSessionList();

            var nowUtc = DateTime.UtcNow;
            if (sessionDataContracts != null)
                UpdateLogoutTimer(sessionDataContracts.Select(v => nowUtc.Add(v.LogoutDelay)).ToList());
        }

        #endregion

        #region UpdateLogoutTimer

        /// <summary>
        /// Drops the sub-second part so instants that differ by milliseconds compare equal; for
        /// example, 10:00:01.730 becomes 10:00:01. The rebuilt value has DateTimeKind.Unspecified,
        /// and since DateTime comparison uses ticks only, comparing it with UtcNow still works.
        /// </summary>
        private static DateTime GetComparableDateTime(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        /// <summary>
        /// Adds two checkpoints per logout time, one second after it and fifteen minutes after it,
        /// both truncated to whole seconds and skipped when already present. It then reschedules.
        /// For example, 12:10:00.400 adds 12:10:01 and 12:25:00. Repeating the same input therefore
        /// adds nothing new.
        /// </summary>
        public void UpdateLogoutTimer(List<DateTime> logoutDateTimes)
        {
            lock (_logoutDateTimesLock)
            {
                foreach (var logoutDateTime in logoutDateTimes)
                {
                    var offsetLogoutDateTime = GetComparableDateTime(logoutDateTime.AddSeconds(1));
                    var warningLogoutDateTime = GetComparableDateTime(logoutDateTime.AddMinutes(15));

                    if (!_logoutDateTimes.Contains(offsetLogoutDateTime))
                    {
                        _logoutDateTimes.Add(offsetLogoutDateTime);
                    }

                    if (!_logoutDateTimes.Contains(warningLogoutDateTime))
                    {
                        _logoutDateTimes.Add(warningLogoutDateTime);
                    }
                }
            }

            // Called after the lock is released; ProcessLogoutDelay takes it again.
            ProcessLogoutDelay();
        }

        /// <summary>
        /// Aims one pending logout timer at the earliest checkpoint. The old timer is disposed
        /// first, and an empty list leaves no timer. A checkpoint that is already due runs at once
        /// on this thread and re-enters this method. Monitor locks are reentrant, so that nested
        /// lock does not block.
        /// </summary>
        private void ProcessLogoutDelay()
        {
            lock (_logoutDateTimesLock)
            {
                StopTimer(_logoutTimer);

                if (!_logoutDateTimes.Any())
                    return;

                var nextLogoutDateTime = _logoutDateTimes.OrderBy(dt => dt).First();
                var delayInTimeSpan = nextLogoutDateTime - DateTime.UtcNow;

                if (delayInTimeSpan <= TimeSpan.Zero)
                {
                    ProcessNextLogoutDelay(nextLogoutDateTime);

                    return;
                }

                // The callback captures this checkpoint and reaches ProcessLogoutDelay, which
                // disposes this timer before creating any new one.
                _logoutTimer = StartTimer(s => ProcessNextLogoutDelay(nextLogoutDateTime), delayInTimeSpan);
            }
        }

        /// <summary>
        /// Runs at a checkpoint. It drops every checkpoint already past, reads the current sessions
        /// and posts a fast user access logout to the UI dispatcher for each qualifying session. It
        /// then removes this checkpoint and schedules the next one.
        /// </summary>
        private void ProcessNextLogoutDelay(DateTime nextLogoutDateTime)
        {
            CleanExpiredLogoutDateTimes();
            // The list returned here is not fed back into UpdateLogoutTimer, so this refresh adds
            // no new logout times. Another user's locked session whose delay has run out logs out
            // (fast user access): its own session only.
            var sessions = _logonManager.RefreshActiveSessionList();
            var current = Current;
            if (sessions != null)
            {
                // The current user's own session is excluded even when locked. With no current
                // user, every locked session whose delay has run out qualifies.
                foreach (var session in sessions.Where(s => s.IsLocked && s.UserUid.HasValue && s.LogoutDelay <= TimeSpan.Zero && (current == null || s.UserUid != current.UserUid)))
                {
                    _uiDispatcher.LaunchInUiThread(() => _eventManager.Publish(new FastUserAccessLogoutEvent { UserUid = session.UserUid.Value }), DispatcherPriority.Normal);
                }
            }

            // Removes the checkpoint explicitly in case the cleanup above did not count it as past
            // yet.
            if (_logoutDateTimes.Contains(nextLogoutDateTime))
            {
                _logoutDateTimes.Remove(nextLogoutDateTime);
            }
            ProcessLogoutDelay();
        }

        private void CleanExpiredLogoutDateTimes()
        {
            DateTime now = DateTime.UtcNow;

            // ToList materializes the expired entries before removal, so the collection is not
            // modified while it is being enumerated.
            foreach (var logoutDateTime in _logoutDateTimes.Where(logoutDateTime => logoutDateTime <= now).ToList())
            {
                _logoutDateTimes.Remove(logoutDateTime);
            }
        }

        #endregion


        #region GetLogoutDateTime

        /// <summary>
        /// Turns the inactivity delay into an absolute UTC logout time and adds the 5-second
        /// buffer. The result is null when no delay can be derived, for example with both delays
        /// unset and no current user.
        /// </summary>
        public DateTime? GetLogoutDateTime(LockContext lockContext)
        {
            var inactivityDelay = GetLogoutInactivityDelay(lockContext);

            if (inactivityDelay.HasValue == false)
                return null;

            return DateTime.UtcNow + inactivityDelay + _delayBuffer;
        }

        #endregion

        #region GetLogoutInactivityDelay

        /// <summary>
        /// Gets the logout inactivity delay.
        /// </summary>
        /// <param name="lockContext">The lock context.</param>
        /// <returns></returns>
        public TimeSpan? GetLogoutInactivityDelay(LockContext lockContext)
        {
            // Delays are in minutes, and 0 means unset. With both unset, or only the logout delay
            // unset, the remaining token lifetime is used; with only the lock delay unset, the
            // logout delay is used. With both set, a lock the user or sleep started keeps the full
            // logout delay, and other locks subtract the lock delay, floored at zero. Examples:
            // logout 30 and lock 10 give 20 minutes, logout 5 and lock 10 give zero, and 30 and 10
            // with UserInitiated give 30.
            if (lockContext.LogoutInactivityDelay == 0 && lockContext.LockInactivityDelay == 0)
                return TokenExpirationDelay;

            if (lockContext.LockInactivityDelay == 0)
                return TimeSpan.FromMinutes(lockContext.LogoutInactivityDelay);

            if (lockContext.LogoutInactivityDelay == 0)
                return TokenExpirationDelay;

            var logoutDelay = TimeSpan.FromMinutes(lockContext.LogoutInactivityDelay - lockContext.LockInactivityDelay);

            return (lockContext.UserInitiated || lockContext.SleepInitiated) ? TimeSpan.FromMinutes(lockContext.LogoutInactivityDelay) : (logoutDelay < TimeSpan.Zero ? TimeSpan.Zero : logoutDelay);
        }

        #endregion
        #region TokenExpirationDelay

        /// <summary>
        /// Gets the token expiration delay.
        /// </summary>
        /// <value>
        /// The token expiration delay.
        /// </value>
        protected virtual TimeSpan? TokenExpirationDelay
        {
            get
            {
                // Remaining lifetime of the current token, measured against UtcNow. It is negative
                // once ValidTo has passed and null without a current user or token.
                if (Current != null && Current.Token != null)
                {

                    return Current.Token.ValidTo - DateTime.UtcNow;

                }

                return null;
            }
        }

        #endregion

        #region CloseApplicationIfServerInInstallationState

        public void CloseApplicationIfServerInInstallationState(Exception ex)
        {
            // Only ServerTooBusyException is acted on: it is logged, the calling thread sleeps 10
            // seconds and the process exits with code 0. Any other exception returns here with no
            // effect, so callers that rely on this method alone swallow those errors.
            if (ex is ServerTooBusyException)
            {
                ApplicationLogger.LogError(new Exception("Cyvivex will close, probably because server is on installation state."), ErrorCode.CloseApplicationIfServerInInstallationState, Current);
                Thread.Sleep(10000);
                Environment.Exit(0);
            }
        }

        #endregion
        #region LockSession

        /// <summary>
        /// Locks the client. It stops token renewal, reports the Lock state with the logout delay
        /// plus the buffer, shows the splash, hides the main window, announces the lock, closes
        /// popups and runs the logon loop in Lock mode. When no delay can be derived, the lifted
        /// sum is null. Current must be non-null. A failed state update other than ServerTooBusy is
        /// ignored and the lock goes ahead. The return value is RequestLogon's.
        /// </summary>
        public bool LockSession(LockContext lockContext)
        {
            StopTimer(_userRenewalTimer);
            try
            {
                _sessionTokenHandler.UpdateState(ApplicationType.Cyvivex, Current.UserUid, SessionState.Lock, GetLogoutInactivityDelay(lockContext) + _delayBuffer);
            }
            catch (Exception exception)
            {
                CloseApplicationIfServerInInstallationState(exception);
            }

            LoadSplashScreen();
            _logonManager.HideMainWindow();

            _eventManager.Publish(new ApplicationLockEvent());
            EoWebBrowserExtension.CloseAllPopup();

            return RequestLogon(LogonMode.Lock);
        }

        #endregion

        #region ResetSession

        /// <summary>
        /// Detaches the exception and update handlers and disconnects the notification client.
        /// CloseSession calls this, and so does LogonUser when a logon attempt returns false.
        /// </summary>
        private void ResetSession()
        {
            _sessionNotificationClient.OnSessionException.Event -= OnSessionExceptionEvent;
            _sessionNotificationClient.OnSessionUpdate.Event -= OnSessionUpdateEvent;

            _sessionNotificationClient.Disconnect();
        }

        #endregion

        #region CleanUpSession

        public void CloseSession(bool isUserActive)
        {
            ResetSession();
            // The single & evaluates both operands, which for these plain boolean operands gives
            // the same outcome as &&. The logout here never shows the logon prompt.
            if (Current != null & isUserActive) { LogoutSession(false); }
        }

        #endregion

        #region LogoutSession

        /// <summary>
        /// Logs out. By default it then shows the splash, hides the main window, clears the
        /// splash's Topmost flag and runs the logon loop in Logout mode. With requestLogon false it
        /// returns true right after the logout.
        /// </summary>
        public bool LogoutSession(bool requestLogon = true)
        {
            Logout();

            if (requestLogon)
            {
                LoadSplashScreen();
                _logonManager.HideMainWindow();
                _progressView.Topmost = false;
                return RequestLogon(LogonMode.Logout);
            }

            return true;
        }

        #endregion

        #region LoadSplashScreen

        /// <summary>
        /// LockSession and LogoutSession both call this before hiding the main window.
        /// </summary>
        private void LoadSplashScreen()
        {
            _progressView.Show();
            _progressViewModel.Title = Global.LoadProgress;
        }

        #endregion

        #region LogonUser

        /// <summary>
        /// Returns true at once when a user is already current. Otherwise, under the logon mutex,
        /// it returns false when the session handler is not open, unless the logon manager holds an
        /// error; in that case RequestLogon starts by surfacing the error. Current is checked again
        /// inside the lock because another thread may have logged on in the meantime. A false
        /// result from RequestLogon also disconnects session notifications.
        /// </summary>
        public bool LogonUser(string defaultUserName, string defaultPassword)
        {
            if (Current == null)
            {
                lock (_logonMutex)
                {
                    if (!_sessionTokenHandler.IsOpen)
                    {
                        if (_logonManager == null || !_logonManager.IsInError())
                        {
                            return false;
                        }
                    }

                    if (Current == null)
                    {
                        var connectionIssue = RequestLogon();

                        if (connectionIssue == false)
                            ResetSession();

                        return connectionIssue;
                    }
                }
            }

            return true;
        }
        #endregion

        public bool IsLogonModeCreateUserOrResetPassword
        {
            get
            {
                return _logonManager.IsLogonModeCreateUser || _logonManager.IsLogonModeResetPassword;
            }
        }

        /// <summary>
        /// After a successful logon, Startup publishes only UserLoginEvent, Lock publishes only
        /// ApplicationUnlockEvent, and Logout publishes both.
        /// </summary>
        private enum LogonMode
        {
            Startup,
            Lock,
            Logout
        }

        #region RequestLogon

        /// <summary>
        /// Shows logon prompts until a user is fully logged on, no credential comes back, no
        /// application exists, or no pharmacist is chosen. Each pass shows the change-password
        /// window when the last error demanded it, and the logon window otherwise. It then issues a
        /// token, checks accesses, resolves the pharmacist and establishment, and shows the main
        /// window. Handled errors set flags for the next prompt and loop again. The result is true
        /// when the loop ends holding a credential.
        /// </summary>
        private bool RequestLogon(LogonMode logonMode = LogonMode.Startup)
        {
            var mustChangePwd = false;
            var userMustChangePwdAtFirstLogin = false;
            var passwordExpired = false;
            var userMustProvideTwoFactorAuthCode = false;
            var userMustAcceptTermsAndConditionsDisclaimer = false;
            UserCredential userCredential = null;

            // An error already stored on the logon manager is thrown on the first pass, so it goes
            // through the same catch handling as a new failure.
            var promptError = _logonManager.IsInError();

            while (true)
            {
                try
                {
                    if (promptError)
                    {

                        promptError = false;

                        throw _logonManager.GetErrorException();
                    }

                    var isLockMode = logonMode == LogonMode.Lock;

                    if (isLockMode)
                    {
                        // In Lock mode, IsLocking is set at the start of every pass, before the
                        // window is shown.
                        _userContextSensitive.IsLocking = true;
                    }

                    // Without a WPF application no window can be shown, so the loop ends. The
                    // result then depends on whether an earlier pass left a credential.
                    if (Application.Current == null)
                    {
                        break;
                    }


                    // The change-password window gets the rejected user name and password. The
                    // logon window gets the one-shot flags and the previous password as its
                    // default.
                    userCredential = mustChangePwd && userCredential != null
                        ? _logonManager.ShowChangePwdWindow(userCredential.Username, userCredential.Password)
                        : _logonManager.ShowLogonWindow(isLockMode, _isFirstLogon, userMustProvideTwoFactorAuthCode, userMustAcceptTermsAndConditionsDisclaimer, userCredential != null ? userCredential.Password : null);
                    // The one-shot flags are cleared right after each prompt, so each one applies
                    // only to the next window.
                    _isFirstLogon = false;
                    userMustChangePwdAtFirstLogin = false;
                    passwordExpired = false;
                    userMustProvideTwoFactorAuthCode = false;
                    userMustAcceptTermsAndConditionsDisclaimer = false;

                    // When no credential comes back, the loop ends and the method returns false.
                    if (userCredential == null)
                    {
                        break;
                    }

                    if (isLockMode)
                    {
                        MetricsLogger.StartMetricsLog(MetricsType.UnlockUser);
                    }

                    // After a successful password change the loop prompts again. Because
                    // mustChangePwd is now false, the logon window is shown with the password of
                    // the credential the change window returned.
                    if (mustChangePwd)
                    {
                        _eventManager.Publish(new BootEvent { Title = Global.LoadProgress, Message = Global.ChangingPassword, IsModuleInit = false });
                        _tokenHandler.ChangePassword(ApplicationType.Cyvivex, userCredential);
                        mustChangePwd = false;
                        continue;
                    }

                    _eventManager.Publish(new BootEvent { Title = Global.LoadProgress, Message = Global.IssuingToken, IsModuleInit = false });
                    IssueToken(userCredential);

                    // These checks run after the token is issued because they read
                    // CurrentUserRoleAccesses, which SetCurrentUserContext fills. Each refusal
                    // stores an alert, logs out and loops back to the prompt. The create-user and
                    // reset-password checks come before the general logon check.
                    if (_logonManager.IsLogonModeCreateUser && !this.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreateUser))
                    {
                        _logonManager.SetLastMessageError(MessageType.Alert, Utility.GetErrorAllLanguagesString("NoCreateUserRoleAccess"), eErrorCodes.NoCreateUserRoleAccess);
                        Logout();
                    }

                    else if (_logonManager.IsLogonModeResetPassword && !this.HasCurrentUserRoleAccess(RoleAccessCyvivex.ResetPassword))
                    {
                        _logonManager.SetLastMessageError(MessageType.Alert, Utility.GetErrorAllLanguagesString("NoResetPasswordRoleAccess"), eErrorCodes.NoResetPasswordRoleAccess);
                        Logout();
                    }

                    else if (!this.HasCurrentUserRoleAccess(RoleAccessCyvivex.CyvivexLogIn))
                    {
                        _logonManager.SetLastMessageError(MessageType.Alert, Utility.GetErrorAllLanguagesString("CyvivexLogInPermissionDenied"), eErrorCodes.CyvivexLogInPermissionDenied);
                        Logout();
                    }

                    else if (_logonManager.TryShowCreateUserWindow())
                    {
                        Logout();
                    }

                    else if (_logonManager.TryShowResetPasswordWindow())
                    {
                        Logout();
                    }

                    else
                    {
                        // A cancelled pharmacist choice logs out and prompts again. A tenant with
                        // no pharmacists logs out and throws a fault that the catch below handles.
                        // A pharmacist that cannot be found logs out and returns false.
                        LogonResponseDataContract response = FoundPharmacistId(userCredential);

                        if (response.IsCancel)
                        {
                            Logout();
                        }
                        else if (response.NoPharmacistForTenant)
                        {
                            Logout();
                            throw new FaultException(new FaultReason(@"Pharmacist not found"), new FaultCode(eErrorCodes.NoPharmacistAssociated.ToString()));
                        }
                        else if (response.FoundPharmacist == false)
                        {
                            Logout();
                            return false;
                        }
                        else
                        {

                            // The token is renewed with the chosen pharmacist before the
                            // establishment is read. Either step may throw into the catch below,
                            // and the loop then runs again.
                            UpdateResponsiblePharmacist(userCredential);
                            UpdateActiveEstablishment();

                            // The main window is shown and the splash hidden only when the main
                            // window is currently hidden, and the unlock metric completes only in
                            // that case.
                            if (Application.Current != null && Application.Current.MainWindow != null && !Application.Current.MainWindow.IsVisible)
                            {
                                Application.Current.MainWindow.Show();
                                _progressView.Hide();
                                if (isLockMode)
                                {
                                    //Log boucle d’authentification
                                    MetricsLogger.CompleteMetricsLog(MetricsType.UnlockUser, true);
                                }
                            }

                            if (logonMode != LogonMode.Startup)
                            {
                                _eventManager.Publish(new ApplicationUnlockEvent());
                            }

                            if (logonMode != LogonMode.Lock)
                            {
                                _eventManager.Publish(new UserLoginEvent());
                            }

                            // The client is resolved on this thread and passed in as task data.
                            // The task reads the three USB hub settings and calls DisconnectAll
                            // with them. First throws when a setting is missing, and an activation
                            // value that does not parse leaves isActive false.
                            var cdmServiceClient = ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>();
                            TaskManager.StartNew(tp => {
                                var ipharmacyCdmServiceSimpleClient = tp.Data;
                                var requestDataContract = new ReadConfigurationsDataContract()
                                {
                                        new ReadConfigurationDataContract()
                                        {
                                            UniqueId = ConfigurationProperty.UsbNetworkHubActivate
                                        },
                                        new ReadConfigurationDataContract()
                                        {
                                            UniqueId = ConfigurationProperty.UsbNetworkHubIp
                                        },
                                        new ReadConfigurationDataContract()
                                        {
                                            UniqueId = ConfigurationProperty.UsbNetworkHubVId
                                        }};
                                var configurationsDataContract = ipharmacyCdmServiceSimpleClient.ReadConfigurations(requestDataContract);
                                var hubPort = configurationsDataContract.First(i => i.Parameter.UniqueId == ConfigurationProperty.UsbNetworkHubIp).Value;
                                var factory = configurationsDataContract.First(i => i.Parameter.UniqueId == ConfigurationProperty.UsbNetworkHubVId).Value;
                                var isActive = false;
                                bool.TryParse(configurationsDataContract.First(i => i.Parameter.UniqueId == ConfigurationProperty.UsbNetworkHubActivate).Value, out isActive);
                                SilexUsbHub.DisconnectAll(factory, hubPort, isActive);
                            }, new TaskParameter<IPharmacyCdmServiceSimpleClient>(cdmServiceClient));
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {

                    // A NO_ERROR result is rethrown and ends the logon loop with an exception.
                    // Every other code falls through to the flag setting below and another pass.
                    eErrorCodes error = ex.HandleException(ApplicationLogger, _logonManager);
                    if (error == eErrorCodes.NO_ERROR)
                    {
                        throw;
                    }

                    if (error == eErrorCodes.TOKEN_HAS_BEEN_CANCELLED)
                    {
                        _onCriticalLogonEvent.RaiseEvent(this, LoginState.SessionInvalid);
                    }

                    // These two codes make the next prompt the change-password window.
                    if (error == eErrorCodes.AccountMustChangePassword || error == eErrorCodes.OutsideEffectiveDate)
                    {
                        mustChangePwd = true;
                    }

                    userMustChangePwdAtFirstLogin = error == eErrorCodes.USER_MUST_CHANGE_PASSWORD_AT_FIRST_LOGON;
                    passwordExpired = error == eErrorCodes.PasswordIsExpired;
                    // The next logon window asks for the verification code or the disclaimer.
                    userMustProvideTwoFactorAuthCode = error == eErrorCodes.UserMustProvideTwoFactorAuthCode;
                    userMustAcceptTermsAndConditionsDisclaimer = error == eErrorCodes.TermsAndConditionsDisclaimerRequired;

                    // The logon window is shown again. If the rejected credential carried a
                    // confirmed new password, it becomes the default password for that prompt.
                    if (userMustChangePwdAtFirstLogin || passwordExpired)
                    {
                        // mustChangePwd can still be true here from an earlier error if the
                        // change-password call itself failed. The new password is reused only when
                        // it is non-empty and matches its confirmation.
                        if (mustChangePwd && !string.IsNullOrEmpty(userCredential.NewPassword) && userCredential.NewPassword == userCredential.NewPasswordConfirmation)
                        {
                            userCredential.Password = userCredential.NewPassword;
                        }
                        mustChangePwd = false;
                    }
                }
            }

            return (userCredential != null);
        }

        #endregion

        #region ChangePassword

        /// <summary>
        /// Shows the change-password window for the current user until it returns no credential or
        /// the change succeeds. Each handled failure shows the window again. Current must be
        /// non-null.
        /// </summary>
        public void ChangePassword()
        {
            var isChangingPassword = true;

            while (isChangingPassword)
            {
                try
                {
                    var userCredential = _logonManager.ShowChangePwdWindow(Current.UserName);

                    if (userCredential != null)
                    {
                        _tokenHandler.ChangePassword(ApplicationType.Cyvivex, userCredential);
                    }

                    isChangingPassword = false;
                }
                catch (Exception ex)
                {
                    ex.HandleException(ApplicationLogger, _logonManager);
                }
            }
        }

        #endregion
        #endregion

        public DisCredential UserDisCredential { get; set; }

        #endregion

        #region FoundPharmacistId

        /// <summary>
        /// Returns the cached list for the current tenant when the requested health professional id
        /// is empty or is in that list. Otherwise it reads the list again and stores it under the
        /// tenant. For example, a cached list without the user's id causes one server read, and the
        /// new list replaces the cached one.
        /// </summary>
        private List<ApplicationUserDataContract> GetAvailablePharmacists(Guid currentHealthProfessionalUniqueId)
        {
            if (_availablePharmacists != null && Current != null && _availablePharmacists.ContainsKey(Current.TenantId))
            {
                var availablePharmacists = _availablePharmacists[Current.TenantId];
                if (availablePharmacists != null)
                {
                    if (currentHealthProfessionalUniqueId == Guid.Empty)
                        return availablePharmacists;

                    if (availablePharmacists.Any(i => i.HealthProfessionalUniqueId == currentHealthProfessionalUniqueId))
                    {
                        return availablePharmacists;
                    }

                }
            }
            var ipharmacyCdmServiceSimpleClient = ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>();
            var newAvailablePharmacists = ApplicationUserDataContractHelper.GetAvailablePharmacists(Current.TenantId, ipharmacyCdmServiceSimpleClient);

            if (_availablePharmacists != null && Current != null && !_availablePharmacists.ContainsKey(Current.TenantId))
            {
                _availablePharmacists.Add(Current.TenantId, newAvailablePharmacists);
            }
            else if (_availablePharmacists != null && Current != null && _availablePharmacists.ContainsKey(Current.TenantId))
            {
                _availablePharmacists[Current.TenantId] = newAvailablePharmacists;
            }

            return newAvailablePharmacists;
        }

        /// <summary>
        /// Picks the responsible pharmacist in three steps: the user, when the user is in the list;
        /// then the pharmacist recorded in the token; then a choice made in the supervisor window.
        /// The first two steps fill only HealthProfessional and Pharmacyst. The window step also
        /// fills UserUniqueId and UserFullName and sets FoundPharmacist. An empty list returns
        /// NoPharmacistForTenant without showing a window.
        /// </summary>
        private LogonResponseDataContract FoundPharmacistId(UserCredential userCredential)
        {
            var applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();

            var availablePharmacists = GetAvailablePharmacists(Current.HealthProfessionalUid);
            if (availablePharmacists.Any() == false)
            {
                return new LogonResponseDataContract { NoPharmacistForTenant = true };
            }

            if (applicationContext.PharmacystResponsible == null)
            {
                applicationContext.PharmacystResponsible = new PharmacystResponsible();
            }

            var currentPharmacists = ApplicationUserDataContractHelper.FindPharmacistForUser(Current.HealthProfessionalUid, availablePharmacists);

            if (currentPharmacists != null)
            {
                applicationContext.PharmacystResponsible.HealthProfessional = currentPharmacists.HealthProfessional;
                applicationContext.PharmacystResponsible.Pharmacyst = currentPharmacists.HealthProfessional.UniqueId;

                return new LogonResponseDataContract { FoundPharmacist = true };
            }

            if (Current.ResponsiblePharmacist != Guid.Empty)
            {
                var currentResponsiblePharmacist = availablePharmacists.FirstOrDefault(a => a.HealthProfessional.UniqueId == Current.ResponsiblePharmacist);

                if (currentResponsiblePharmacist != null)
                {
                    applicationContext.PharmacystResponsible.HealthProfessional = currentResponsiblePharmacist.HealthProfessional;
                    applicationContext.PharmacystResponsible.Pharmacyst = currentResponsiblePharmacist.HealthProfessional.UniqueId;

                    return new LogonResponseDataContract { FoundPharmacist = true };
                }
            }

            // bool.Parse throws FormatException when the configured value is not a boolean string,
            // and RequestLogon's catch then handles it.
            var pharmacistSupervisorPinRequired = (bool.Parse(ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>().ReadConfiguration(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.PharmacistSupervisorPinRequired }).Value));

            // The PIN rule is relaxed only when role accesses are loaded and non-empty. The check
            // goes through the logon manager's back-reference, which the constructor set to this
            // manager.
            if (pharmacistSupervisorPinRequired && _logonManager != null && _logonManager.UserContextManager != null && _logonManager.UserContextManager.CurrentUserRoleAccesses != null && _logonManager.UserContextManager.CurrentUserRoleAccesses.Any())
            {
                // Only the first role access is checked. A user whose first role is in
                // SyrafenUsers is not asked for the supervisor PIN.
                var roleUniqueId = _logonManager.UserContextManager.CurrentUserRoleAccesses.First().RoleUniqueId;

                if (RolesUniqueIds.SyrafenUsers.Contains(roleUniqueId))
                {
                    pharmacistSupervisorPinRequired = false;
                }
            }

            var logonResponseDataContract = _logonManager.ShowPharmacistSupervisorRequestWindow(userCredential, availablePharmacists, pharmacistSupervisorPinRequired);

            if (logonResponseDataContract != null && logonResponseDataContract.ApplicationUserDataContract != null)
            {
                applicationContext.PharmacystResponsible.HealthProfessional = logonResponseDataContract.ApplicationUserDataContract.HealthProfessional;
                applicationContext.PharmacystResponsible.Pharmacyst = logonResponseDataContract.ApplicationUserDataContract.HealthProfessional.UniqueId;
                applicationContext.PharmacystResponsible.UserUniqueId = logonResponseDataContract.ApplicationUserDataContract.UniqueId;
                applicationContext.PharmacystResponsible.UserFullName = logonResponseDataContract.ApplicationUserDataContract.FullName;

                logonResponseDataContract.FoundPharmacist = true;
            }

            return logonResponseDataContract;
        }
        #endregion
        #region UpdateResponsiblePharmacist

        /// <summary>
        /// Renews the token only when the chosen pharmacist differs from the one in the token,
        /// adding claims for the pharmacist, the user id and the full name. Guid format N writes 32
        /// hex digits without hyphens. The renewed context replaces the current one, and a
        /// UserContextChangedEvent follows. A null renewal throws InvalidOperationException into
        /// RequestLogon's catch.
        /// </summary>
        private void UpdateResponsiblePharmacist(UserCredential userCredential)
        {
            var applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();

            if (Current.ResponsiblePharmacist != applicationContext.PharmacystResponsible.Pharmacyst)
            {
                IUserContext userContext;

                _tokenHandler.Renew(
                    Current.Token,
                    userCredential,
                    new[]
                    {
                        new ContextItem(new Uri(ClaimType.ResponsiblePharmacist), applicationContext.PharmacystResponsible.Pharmacyst.ToString("N")),
                        new ContextItem(new Uri(ClaimType.ResponsibleUserUniqueId), applicationContext.PharmacystResponsible.UserUniqueId.ToString("N")),
                        new ContextItem(new Uri(ClaimType.ResponsibleUserFullName), applicationContext.PharmacystResponsible.UserFullName)
                    },
                    ApplicationType.Cyvivex,
                    out userContext);

                if (userContext == null)
                {
                    throw new InvalidOperationException();
                }

                SetCurrentUserContext(userContext);
                _eventManager.Publish(new UserContextChangedEvent(Current));
            }
        }
        #endregion
        #region UpdateActiveEstablishment

        private void UpdateActiveEstablishment()
        {
            var applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();

            // With no user, or a user without an establishment id, the active establishment is
            // cleared and nothing is read.
            if (Current == null || Current.EstablishmentUniqueId == Guid.Empty)
            {
                applicationContext.ActiveEstablishment = null;
                return;
            }

            // The establishment is read again only when it is missing or has changed. A tenant
            // whose establishment cannot be read fails the logon with
            // TenantWithoutEstablishment.
            if ((applicationContext.ActiveEstablishment == null) || applicationContext.ActiveEstablishment.UniqueId != Current.EstablishmentUniqueId)
            {
                var ipharmacyCdmServiceSimpleClient = ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>();
                applicationContext.ActiveEstablishment = ipharmacyCdmServiceSimpleClient.ReadEstablishment(Current.EstablishmentUniqueId);

                if (applicationContext.ActiveEstablishment == null)
                {
                    // The error code is carried in the fault detail, the reason and the fault
                    // code, for the handler in RequestLogon's catch.
                    throw new FaultException<JalsavanError>(new JalsavanError
                    {
                        Type = eErrorCodes.TenantWithoutEstablishment,
                        Description = Enum.GetName(typeof(eErrorCodes), eErrorCodes.TenantWithoutEstablishment),
                        InternalDescription = Infrastructure.Common.Resources.Global.TenantWithoutEstablishment,
                    },
                                                    new FaultReason(Infrastructure.Common.Resources.Global.TenantWithoutEstablishment),
                                                    new FaultCode(eErrorCodes.TenantWithoutEstablishment.ToString()));
                }

            }
        }
        #endregion

        #region IssueToken

        /// <summary>
        /// A credential with a UserUid goes through system token validation, and any other
        /// credential is issued from its user name and password. On success, this thread's
        /// dispatcher becomes the UI dispatcher and the context joins All. _lockCurrent stays reset
        /// until SetCurrentUserContext's UI work sets it, the sensitive component is marked active
        /// and awake, and UserContextChangedEvent is published. A null context throws
        /// InvalidOperationException.
        /// </summary>
        private void IssueToken(UserCredential userCredential)
        {
            IUserContext userContext;

            if (userCredential.UserUid != null)
            {
                IssueBySystemToken(userCredential, out userContext);
            }
            else
            {
                _tokenHandler.Issue(ApplicationType.Cyvivex, userCredential, out userContext);
            }

            if (userContext == null)
            {
                throw new InvalidOperationException();
            }

            _uiDispatcher = Dispatcher.CurrentDispatcher;
            _contexts.Add(userContext);

            _lockCurrent.Reset();
            _userContextSensitive.Active();
            _userContextSensitive.IsSleep = false;
            SetCurrentUserContext(userContext);

            _eventManager.Publish(new UserContextChangedEvent(Current));
        }

        #endregion
        #region LogoffUser

        /// <summary>
        /// Clears the current user locally without cancelling the token on the server, unlike
        /// Logout, and publishes the same two events. The sensitive component is logged out only if
        /// it is not already.
        /// </summary>
        public void LogoffUser()
        {
            if (!_userContextSensitive.IsLogout)
            {
                _userContextSensitive.Logout();
            }
            _contexts.Remove(Current);
            SetCurrentUserContext(null);

            _eventManager.Publish(new UserContextChangedEvent());
            _eventManager.Publish(new UserLogoutEvent());
        }

        #endregion

        #region EventHandling 

        private void OnExitEvent(ExitEvent exitEvent)
        {
            // A null event is ignored. Otherwise all tracked contexts are dropped without
            // cancelling their tokens.
            if (exitEvent == null)
                return;

            _contexts.Clear();
        }

        private void OnFastUserAccessLogoutEvent(FastUserAccessLogoutEvent logoutEvent)
        {
            // Marks that user's session as logged out on the server, with the 5-second buffer as
            // the delay. ProcessNextLogoutDelay publishes this event for expired locked sessions.
            _sessionTokenHandler.UpdateState(ApplicationType.Cyvivex, logoutEvent.UserUid, SessionState.Logout, _delayBuffer);
            EoWebBrowserExtension.CloseAllPopup();
        }

        private void OnUserLogout(UserLogoutEvent e)
        {
            // Clears the current role accesses but not the per-user cache in _userRoles, so a
            // later logon by the same user reuses the cached accesses.
            CurrentUserRoleAccesses = null;
            EoWebBrowserExtension.CloseAllPopup();
        }
        #endregion


        /// <summary>
        /// Wraps the current token once and returns the same instance until SetCurrentUserContext
        /// clears the cache. Returns null when there is no user.
        /// </summary>
        public CredentialToken GetCredentialToken()
        {
            IUserContext currentContext = Current;
            if (currentContext == null)
                return null;

            return _credentialToken = _credentialToken ?? new CredentialToken { Token = currentContext.Token };
        }
        public string GetCompressedToken()
        {
            return Current == null ? null : Current.CompressedToken;
        }

        #region Timer
        private static Timer StartTimer(TimerCallback callback, TimeSpan timeSpan)
        {
            // The period equals the due time, so the timer fires first after timeSpan and then
            // every timeSpan until it is disposed.
            return new Timer(callback, null, timeSpan, timeSpan);
        }

        private static void StopTimer(Timer timer)
        {
            // Dispose stops further scheduling, and a callback that is already running is not
            // interrupted. The field keeps the disposed instance until it is replaced.
            if (timer != null)
                timer.Dispose();
        }

        /// <summary>
        /// Renews the server session, then the user token, then reports the user as active with no
        /// delay. The first two calls catch their own failures, so only state update errors,
        /// including those from a null Current, reach the catch here.
        /// </summary>
        public void RenewSystemSession()
        {
            try
            {
                RenewSessionToken(null);
                Renew(null);
                _sessionTokenHandler.UpdateState(ApplicationType.Cyvivex, Current.UserUid, SessionState.Active, null);
            }
            catch (Exception exception)
            {
                OnSessionException(exception);
            }
        }
        #endregion

        #region Session

        /// <summary>
        /// Timer callback for the session renewal started in StartSession. Notifications are
        /// initialized again after each renewal, and failures go to OnSessionException.
        /// </summary>
        void RenewSessionToken(object state)
        {
            try
            {
                _sessionTokenHandler.RenewSession(ApplicationType.Cyvivex);
                _sessionTokenHandler.InitializeSessionNotification(_sessionNotificationClient);
            }
            catch (Exception exception)
            {
                OnSessionException(exception);
            }
        }

        /// <summary>
        /// Renew the token of your current active session.
        /// </summary>
        /// <param name="state"></param>
        void Renew(object state)
        {
            // Does nothing without a current user. An expired token raises NeedLogin, and the
            // renewal is still attempted right after.
            if (Current == null)
                return;

            try
            {
                if (Current.Token != null && Current.Token.ValidTo < DateTime.UtcNow)
                {
                    _onCriticalLogonEvent.RaiseEvent(this, LoginState.NeedLogin);
                }

                Renew(new ContextItem[] { });
            }
            catch (Exception exception)
            {
                OnSessionException(exception);
            }
        }
        #endregion

        /// <summary>
        /// Renews the current token with no credential and the given extra claims. The result
        /// replaces the current context, which restarts the renewal timer, and a null result clears
        /// the current user. Current must be non-null.
        /// </summary>
        public void Renew(IEnumerable<ContextItem> additionnalContextItems)
        {
            IUserContext userContext;
            _tokenHandler.Renew(Current.Token, null, additionnalContextItems, ApplicationType.Cyvivex, out userContext);

            SetCurrentUserContext(userContext);
        }

        /// <summary>
        /// Logs the sensitive component out if it is not already, cancels the token on the server,
        /// removes the context from All, clears the current user and publishes the changed and
        /// logout events. A failure goes to OnSessionException and skips the remaining steps; for
        /// example, a failed cancel leaves the user current.
        /// </summary>
        void Logout()
        {
            if (Current == null)
                return;

            try
            {
                if (!_userContextSensitive.IsLogout)
                {
                    _userContextSensitive.Logout();
                }
                _tokenHandler.Cancel(Current.Token, ApplicationType.Cyvivex);

                _contexts.Remove(Current);
                SetCurrentUserContext(null);

                _eventManager.Publish(new UserContextChangedEvent());
                _eventManager.Publish(new UserLogoutEvent());
            }
            catch (Exception exception)
            {
                OnSessionException(exception);
            }
        }

        #region Session-related


        public bool IsActiveLoginUser(Guid userUniqueId)
        {
            // Reads the full session list from the server on each call, and returns true only for
            // an Active session of that user.
            return _sessionTokenHandler.GetList(ApplicationType.Cyvivex).Any(s => s.UserUid == userUniqueId && s.State == SessionState.Active);
        }

        /// <summary>
        /// This and the following members pass their arguments straight to the session token
        /// handler and return its result.
        /// </summary>
        public IList<UserCyvivexAccessDataContract> GetUserCyvivexAccess(short feature)
        {
            return _sessionTokenHandler.GetUserCyvivexAccess(feature);
        }

        public ApplicationUserDataContract GetApplicationUserByLogin(string login)
        {
            return _sessionTokenHandler.GetApplicationUserByLogin(login);
        }


        public DataContractBase CreateSmsTask(SmsRequestDataContract request)
        {
            return _sessionTokenHandler.CreateSmsTask(request);
        }

        public ApplicationUserResetPasswordResultDataContract ResetPassword(DataContractBase dataContract)
        {
            return _sessionTokenHandler.ResetPassword(dataContract);
        }

        public bool IsPharmacyLinkB2BNetworkActive()
        {
            return _sessionTokenHandler.IsPharmacyLinkB2BNetworkActive();
        }

        #endregion

        public string CyvivexHelpUrl
        {
            get
            {
                // Read from the server configuration on every access and converted by the
                // parameter's format type. The cast requires the converted value to be a string or
                // null.
                var configurationDataContract = ReadConfiguration(new ReadConfigurationDataContract() { UniqueId = ConfigurationProperty.CyvivexHelpUrl });

                return (string)FormatTypeConverter.Convert(configurationDataContract.Parameter.FormatType, configurationDataContract.Value);
            }
        }

        public string CyvivexCDMUrl
        {
            get
            {
                // Same path as the help URL, reading the CDM URL setting.
                var configurationDataContract = ReadConfiguration(new ReadConfigurationDataContract() { UniqueId = ConfigurationProperty.CdmUrl });

                return (string)FormatTypeConverter.Convert(configurationDataContract.Parameter.FormatType, configurationDataContract.Value);
            }
        }

        public ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request)
        {
            return _sessionTokenHandler.ReadConfiguration(request);
        }
    }
}
