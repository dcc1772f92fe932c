using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.Server.Context;
using Infrastructure.Server.Facades.Interfaces;
using Infrastructure.Server.Facades.Tenant;
using Unity;

namespace Infrastructure.Server.Facades
{
    /// <summary>
    /// Base for all facades. It holds the user context, the transaction flags and the list of
    /// actions that run only after the transaction commits.
    /// </summary>
    public abstract class CommonFacade : IFacade
    {
        private readonly Lazy<ITenantManager> _tenantManager;
        private static IValidationHelper _validationHelper;
        /// <summary>
        /// Per facade instance. Initialize empties it, so actions never carry over from one
        /// execution to the next.
        /// </summary>
        private List<Action> _actionsToExecuteAfterTransactionCompleted;

        public abstract void OverrideTenant(ITenant tenant);

        protected ITenantManager TenantManager
        {
            // Null when no factory was passed. Otherwise the manager is only created on first
            // access.
            get { return _tenantManager?.Value; }
        }

        /// <summary>
        /// User Context.
        /// </summary>
        public IUserContext UserContext { get; set; }

        /// <summary>
        /// Indique si on doit faire des processing interception.
        /// </summary>
        public bool SkipInterceptionProcessing { get; set; }

        /// <summary>
        /// Indique si on doit ouvrir une transaction. Par défaut, la transaction est ouverte.
        /// </summary>
        public bool SkipTransaction { get; set; }

        /// <summary>
        /// Indique si on doit forcer une nouvelle transaction pour l'execution de ce Facade. Par défaut, la nouvelle transaction est ouverte s'il n'y a pas de transaction.
        /// </summary>
        public bool ForceNewTransaction { get; set; }

        /// <summary>
        /// Validation helper.
        /// </summary>
        public static IValidationHelper ValidationHelper
        {
            // Resolved lazily once and shared by all facades because the field is static. The
            // setter replaces it process-wide.
            get { return _validationHelper ?? (_validationHelper = GlobalContainer.Unity.Resolve<IValidationHelper>()); }
            set { _validationHelper = value; }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="userContext">User Context</param>
        protected CommonFacade(IUserContext userContext)
            : this(() => new TenantManagerBase(), userContext)
        {
        }

        /// <summary>
        /// Constructeur de base en passant la factory.
        /// </summary>
        /// <param name="tenantManagerFactory">Tenant Manager Factory to use.</param>
        /// <param name="userContext">User Context.</param>
        protected CommonFacade(Func<ITenantManager> tenantManagerFactory, IUserContext userContext)
        {
            // Passing a null factory disables tenant management for this facade. TenantManager
            // then returns null and Initialize skips Configure.
            _tenantManager = tenantManagerFactory != null ? new Lazy<ITenantManager>(tenantManagerFactory) : null;
            UserContext = userContext;
            _actionsToExecuteAfterTransactionCompleted = new List<Action>();
        }

        #region Overridable Methods

        /// <summary>
        /// Initialize before executing an execution.
        /// </summary>
        public void Initialize()
        {
            // Must run before each execution so that deferred actions from an earlier run are not
            // executed again.
            _actionsToExecuteAfterTransactionCompleted.Clear();
            // On initialise le tenant manager a nulle part, car le Facade peut contenir des opérations a exécuter à différents tenants.
            if (TenantManager != null)
                TenantManager.Configure();
        }

        protected virtual ITenant GetOverrideTenant()
        {
            return new Infrastructure.DataContract.Tenant(UserContext);
        }

        #endregion

        #region ExecuteAfterTransactionCompleted

        /// <summary>
        /// Ajoute une action à la list d'action à executer après la commit de la transaction.
        /// </summary>
        /// <param name="action"></param>
        public void AddOnTransactionCompletedAction(Action action)
        {
            _actionsToExecuteAfterTransactionCompleted.Add(action);
        }

        /// <summary>
        /// Execute l "action apres la commit de la transaction."
        /// </summary>
        public void ExecuteActionAfterTransactionCompleted()
        {
            // With nothing queued, no token is reissued and the context is left unchanged.
            if (_actionsToExecuteAfterTransactionCompleted == null || !_actionsToExecuteAfterTransactionCompleted.Any())
                return;
            // Traitement par default si on a le CurrentUserContext.
            if (GlobalContext.CurrentUserContext != null && string.IsNullOrEmpty(GlobalContext.CurrentUserContext.CompressedToken) &&
                    GlobalContext.CurrentUserContext.ClaimsIdentity != null)
            {
                // The reissue path only applies when the current context has no compressed token
                // but does have claims. A new context is then issued from the user name and the
                // hashed credential claim.
                var claim = SecurityTokenReader.GetClaim(GlobalContext.CurrentUserContext.ClaimsIdentity.Claims, ClaimTypes.Hash);
                if (claim != null && !string.IsNullOrEmpty(claim.Value))
                {
                    var hash = StrongPasswordEncrypter.Decrypt(claim.Value);
                    var userName = GlobalContext.CurrentUserContext.UserName;
                    // The user name is suffixed with the workstation id, or with the tenant id
                    // when there is no workstation. Example: "jdoe|<tenant id>".
                    userName += GlobalContext.CurrentUserContext.WorkstationUid == Guid.Empty ? "|" + GlobalContext.CurrentUserContext.TenantId : "|" + GlobalContext.CurrentUserContext.WorkstationUid;
                    var credential = new UserCredential { Username = userName, Password = hash };
                    var tokenHandler = GlobalContainer.Unity.Resolve<ITokenHandler>();
                    IUserContext userContext;
                    tokenHandler.Issue(ApplicationType.WindowsServiceCyvivex, credential, out userContext);
                    // If issuing yields no context, the previous contexts are kept unchanged.
                    if (userContext != null)
                    {
                        GlobalContext.CurrentUserContext = userContext;
                        UserContext = userContext;
                    }
                }
            }
            // When the global context already matches this facade's tenant and user, actions run
            // directly. Otherwise they run inside a temporary context built from GetOverrideTenant
            // and UserContext.
            if (GlobalContext.CurrentUserContext != null && UserContext != null && GlobalContext.CurrentUserContext.TenantId == UserContext.TenantId && GlobalContext.CurrentUserContext.UserUid == UserContext.UserUid)
            {
                foreach (var action in _actionsToExecuteAfterTransactionCompleted)
                {
                    action.Invoke();
                }
            }
            else
            {
                // Disposing the CurrentContext ends the override. An exception from an action
                // stops the remaining actions.
                using (new CurrentContext(GetOverrideTenant(), UserContext))
                {
                    foreach (var action in _actionsToExecuteAfterTransactionCompleted)
                    {
                        action.Invoke();
                    }
                }
            }

        }


        #endregion
    }
}
