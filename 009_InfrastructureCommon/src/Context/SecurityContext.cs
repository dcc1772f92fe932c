/*
 * Keeps a per-thread security context, holding a tenant and a user context, that callers reach
 * through SecurityContext.Current. Creating a SecurityContext installs an injected holder for the
 * thread, and disposing it restores the previous one, so scopes can nest. When nothing was
 * injected, Current creates a default holder that asks the provider named in configuration for the
 * context on every read.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using System.ServiceModel;
using SecurityContextHolder = Infrastructure.Common.Context.SecurityContextHolder;

namespace Infrastructure.Common.Context
{
    /// <summary>
    /// Security context wrapper which is equivalent of <see cref="SecurityContextInstance"/>.
    /// </summary>
    public class SecurityContext : System.IDisposable
    {
        #region Fileds

        /// <summary>
        /// ThreadStatic gives every thread its own holder, null until first assigned or read there;
        /// work continuing on another thread does not see it.
        /// </summary>
        [System.ThreadStatic]
        private static SecurityContextHolder _securityContextHolder;

        private readonly SecurityContextHolder _previousHolder;
        private readonly SecurityContextHolder _holder;

        #endregion


        public SecurityContext(ISecurityContextInstance securityContextInstance)
        {
            // Replaces any holder already on this thread; disposing the instance restores the holder
            // that was there before this scope.
            _previousHolder = _securityContextHolder;
            AssignSecurityInstance(securityContextInstance);
            _holder = _securityContextHolder;
        }

        /// <summary>
        /// Unlike the constructor, this replaces the thread's holder without remembering the old
        /// one, so nothing restores it later.
        /// </summary>
        public static void AssignSecurityInstance(ISecurityContextInstance securityContextInstance)
        {
            _securityContextHolder = new SecurityContextHolder(securityContextInstance);
        }

        public static bool IsCurrentInstanciated()
        {
            // True only for an injected holder that has not been disposed; a provider-backed
            // holder never sets _context, so it reports false.
            return _securityContextHolder != null && _securityContextHolder.IsContextExists();
        }

        public static ISecurityContextInstance Current
        {
            get
            {
                // Lazily installs a provider-backed holder when none exists; its Context is null
                // if no provider is configured.
                _securityContextHolder = (_securityContextHolder ?? new SecurityContextHolder());
                return _securityContextHolder?.Context;
            }
        }

        public void Dispose()
        {
            if (_holder == null)
            {
                return;
            }

            // The holder is disposed first, so code still holding it sees a null Context; the
            // previous holder is restored only if this scope's holder is still current, so a later
            // assignment on the thread is not overwritten.
            _holder.Dispose();
            if (_securityContextHolder == _holder)
            {
                _securityContextHolder = _previousHolder;
            }
        }
    }

    internal class SecurityContextHolder : System.IDisposable
    {
        private readonly bool _useInjectedContext;
        private ISecurityContextInstance _context;
        private readonly SecurityContextInstanceProvider _securityContextInstanceProvider;

        #region Constructor

        public SecurityContextHolder()
        {
            // Resolves the provider once, when the holder is created; it stays null when the
            // configuration section or its providerType is absent.
            _useInjectedContext = false;
            if (SecurityContextProviderSection.Instance != null)
            {
                _securityContextInstanceProvider = SecurityContextProviderSection.Instance.GetProviderInstance();
            }
        }

        public SecurityContextHolder(ISecurityContextInstance securityContextInstance)
        {
            _useInjectedContext = true;
            _context = securityContextInstance;
        }

        #endregion

        #region Properties

        public bool IsContextExists()
        {
            return _context != null;
        }

        public ISecurityContextInstance Context
        {
            get
            {
                return GetSecurityContextInstance();
            }
        }

        #endregion

        private ISecurityContextInstance GetSecurityContextInstance()
        {
            if (_useInjectedContext)
            {
                return _context;
            }

            ISecurityContextInstance result = null;

            if (_securityContextInstanceProvider != null)
            {
                // The provider is asked on every read, so it alone decides where the instance is
                // stored.
                result = _securityContextInstanceProvider.GetSecurityContextItem();
            }
            return result;
        }


        public void Dispose()
        {
            // Clears the injected instance; an injected holder never consults the provider, so its
            // Context is null afterward.
            _context = null;
        }
    }

    /// <summary>
    /// Holds a tenant and a user context and can be attached as a WCF OperationContext extension;
    /// Attach and Detach do nothing.
    /// </summary>
    public class SecurityContextInstance : IExtension<OperationContext>, ISecurityContextInstance
    {

        #region Constructor

        public SecurityContextInstance(ITenant tenant, IUserContext userContext)
        {
            Tenant = tenant;
            UserContext = userContext;
        }

        #endregion

        #region Implementation of IExtension<OperationContext>

        public void Attach(OperationContext owner)
        {
        }

        public void Detach(OperationContext owner)
        {
        }

        #endregion


        #region Implementation of ISecurityContextInstance

        public ITenant Tenant { get; private set; }
        public IUserContext UserContext { get; private set; }

        #endregion
    }

}
