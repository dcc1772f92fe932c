using Infrastructure.DataContract;
using Infrastructure.Server.InputContextParameters;
using System;
using System.Globalization;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// Sets the tenant, user and input parameters on the thread for the scope of a using block.
    /// Dispose clears only the values this instance actually set.
    /// </summary>
    public class CurrentContext : IDisposable
    {
        #region Fields
        /// <summary>
        /// will clear GlobalContext.CurrentInputContextParameter at Dispose
        /// keeps track of whether GlobalContext.CurrentInputContextParameter decrement/setter was called at some time in the current scope
        /// </summary>
        protected bool IsSetCurrentInputContextParameter;
        /// <summary>
        /// will clear GlobalContext.CurrentTenant at Dispose
        /// keeps track of whether GlobalContext.CurrentTenant decrement/setter was called at some time in the current scope
        /// </summary>
        protected bool IsSetCurrentTenant;
        /// <summary>
        /// will clear GlobalContext.CurrentUserContext at Dispose
        /// keeps track of whether GlobalContext.CurrentUserContext decrement/setter was called at some time in the current scope
        /// </summary>
        protected bool IsSetCurrentUserContext;
        private bool isSetCulture;
        private CultureInfo previousCulture;
        private CultureInfo previousUICulture;
        private bool isSetPrincipal;
        private IPrincipal previousPrincipal;
        #endregion

        #region Constructors

        /// <summary>
        /// Null arguments are skipped, so an outer scope's values stay in place and are not cleared
        /// by this instance.
        /// </summary>
        public CurrentContext(ITenant tenant, IUserContext context = null, IInputContextParameter inputContextParameter = null)
        {
            try
            {
                SetCurrentTenant(tenant);
                SetCurrentUserContext(context);
                SetCurrentInputContextParameter(inputContextParameter);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// ***ONLY USE IF YOU ARE SURE THE GLOBAL CONTEXT ALREADY SETS THE TENANT***
        /// </summary>
        protected CurrentContext()
        {
        }

        #endregion

        #region Public Methods

        public void SetCurrentTenant(ITenant tenant)
        {
            if (tenant == null)
            {
                return;
            }

            GlobalContext.SetCurrentTenant(tenant);
            IsSetCurrentTenant = true;
        }

        public void SetCurrentUserContext(IUserContext context)
        {
            if (context == null)
            {
                return;
            }

            // Each successful call raises the tenant or user counters once. Calling it twice on
            // one instance still clears only once at Dispose, which leaves the counter above zero.
            GlobalContext.SetCurrentUserContext(context);
            IsSetCurrentUserContext = true;

            SetCulture(context.Culture);
            SetPrincipal(context.ClaimsIdentity);
        }

        public void SetCurrentInputContextParameter(IInputContextParameter inputContextParameter)
        {
            //set the current input context only if it has data in it.
            if (inputContextParameter == null)
                return;
            GlobalContext.SetCurrentInputContextParameter(inputContextParameter);
            IsSetCurrentInputContextParameter = true;
        }

        public void SetCulture(CultureInfo culture)
        {
            if (culture == null)
            {
                return;
            }

            if (!isSetCulture)
            {
                previousUICulture = Thread.CurrentThread.CurrentUICulture;
                previousCulture = Thread.CurrentThread.CurrentCulture;
                isSetCulture = true;
            }

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        public void SetPrincipal(ClaimsIdentity claimsIdentity)
        {
            if (claimsIdentity == null)
            {
                return;
            }

            // No roles are passed, so IsInRole on this principal depends only on the identity's
            // claims handling in GenericPrincipal.
            if (!isSetPrincipal)
            {
                previousPrincipal = Thread.CurrentPrincipal;
                isSetPrincipal = true;
            }

            Thread.CurrentPrincipal = new GenericPrincipal(claimsIdentity, null);
        }

        public void Dispose()
        {
            if (IsSetCurrentTenant)
            {
                GlobalContext.ClearCurrentTenant();
            }

            if (IsSetCurrentUserContext)
            {
                GlobalContext.ClearCurrentUserContext();
            }
            
            if (IsSetCurrentInputContextParameter)
            {
                // This clears the input context unconditionally, even if an outer scope set it
                // first. The counter is reset, not decremented.
                GlobalContext.ClearCurrentInputContextParameter();
            }

            if (isSetPrincipal)
            {
                Thread.CurrentPrincipal = previousPrincipal;
                isSetPrincipal = false;
            }

            if (isSetCulture)
            {
                Thread.CurrentThread.CurrentUICulture = previousUICulture;
                Thread.CurrentThread.CurrentCulture = previousCulture;
                isSetCulture = false;
            }
            
        }

        #endregion
    }
}
