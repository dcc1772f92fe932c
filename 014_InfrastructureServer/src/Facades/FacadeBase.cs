/*
 * Base facade that owns one component, resolved from a Unity container with the facade's tenant
 * and user context passed into its construction. It also validates contracts with Enterprise
 * Library validation rule sets. The component is created on first access and then cached. A
 * shared-resources component receives this facade's AddOnTransactionCompletedAction, so the
 * actions it queues run later in ExecuteActionAfterTransactionCompleted. Validate and
 * ValidateSearch throw a fault when rules fail. ValidateCreate, ValidateRead, ValidateUpdate and
 * ValidateDelete instead return an error object that merges contract rule failures with the
 * component's own rule failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.Server.Common;
using Infrastructure.Server.Data.Interface;
using Infrastructure.Server.Facades.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Unity.Resolution;

namespace Infrastructure.Server.Facades
{
    #region FacadeBase

    public abstract class FacadeBase<TComponent> : CommonFacade, IFacadeWithTenant, IFacadeWithValidation
        where TComponent : class, Interface.Component.IComponent
    {
        /// <summary>
        /// Set once and kept for the facade's lifetime. A Tenant or UserContext changed after the
        /// first access through Component does not reach the cached instance.
        /// </summary>
        private TComponent _component;
        private readonly IUnityContainer _unityContainer;

        /// <summary>
        /// Permet de faire l'overwrite du tenant et user context a la creation du component. Pertinent uniquement avec un FacadeBase heritant de CommonFacade.
        /// </summary>
        /// <returns></returns>
        protected virtual ResolverOverride[] GetComponentCreationOverride()
        {
            // When neither value is set, returning null makes ResolveComponent do a plain resolve.
            // Otherwise there is one override per non-null value; for example, a tenant without a
            // user context gives a single ITenant override.
            if (Tenant == null && UserContext == null)
            {
                return null;
            }
            List<ResolverOverride> resolverOverrideList = new List<ResolverOverride>();
            if (Tenant != null)
            {
                resolverOverrideList.Add(new DependencyOverride<ITenant>(Tenant));
            }
            if (UserContext != null)
            {
                resolverOverrideList.Add(new DependencyOverride<IUserContext>(UserContext));
            }
            return resolverOverrideList.ToArray();
        }

        /// <summary>
        /// Retourne la component pour ce Facade, il y a une component pour chaque Facade.
        /// </summary>
        protected virtual TComponent Component
        {
            get
            { 
                if (_component == null)
                {
                    _component = ResolveComponent<TComponent>();
                    // The delegate is wired right after creation so a shared-resources component
                    // can queue post-commit actions on this facade's list. Initialize clears that
                    // list before each execution.
                    if(_component is Components.ComponentBaseSharedResources sharedComponent)
                        sharedComponent.AddOnTransactionCompletedActionFacadeDelegate = AddOnTransactionCompletedAction;
                }
                return _component;
            }
        }
        
        /// <summary>
        /// Resolve le component.
        /// </summary>
        /// <typeparam name="TComp"></typeparam>
        protected TComp ResolveComponent<TComp>() where TComp : class, Server.Interface.Component.IComponent
        {
            // Because this is protected and generic, a subclass can resolve other components with
            // the same tenant and user context overrides. Each call resolves a new instance, and
            // nothing is cached here.
            var overrides = GetComponentCreationOverride();
            if (overrides != null)
                return _unityContainer.Resolve<TComp>(overrides);

            return _unityContainer.Resolve<TComp>();
        }

        /// <summary>
        /// Informations du tenant pour fonctionner.
        /// </summary>
        public ITenant Tenant { get; set; }

        /// <summary>
        /// Only replaces Tenant. It affects later resolutions and GetOverrideTenant, but not a
        /// component that is already cached.
        /// </summary>
        public override void OverrideTenant(ITenant tenant)
        {
            Tenant = tenant;
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="unityContainer">Resolver d'object.</param>
        /// <param name="tenant">Contient les informations du tenant courant.</param>
        /// <param name="userContext">User Context.</param>
        /// <param name="tenantManagerFactory">Factory du TenantManager. Null pour ne pas l'utiliser</param>
        protected FacadeBase(IUnityContainer unityContainer, ITenant tenant, IUserContext userContext, Func<ITenantManager> tenantManagerFactory = null)
            : base(tenantManagerFactory, userContext)
        {
            _unityContainer = unityContainer;
            Tenant = tenant;
        }

        public virtual void Validate<T>(T objToValidate, bool createOperation = false)
        where T : class
        {
            // A create operation checks only the default rule set. Any other operation also
            // applies the "ReadUpdateDelete" rule set, whose results are added to the same
            // ValidationResults. On failure the fault built by FaultManager is thrown.
            var results = ValidateDataContractRules(objToValidate, createOperation);
            if (!results.IsValid)
            {
                throw FaultManager.GenerateFault(results);
            }
        }

        private ValidationResults ValidateDataContractRules<T>(T objToValidate, bool createOperation = false)
        {
            var results = ValidationFactory.CreateValidator<T>().Validate(objToValidate);
            if (!createOperation)
            {
                results.AddAllResults(ValidationFactory.CreateValidator<T>("ReadUpdateDelete").Validate(objToValidate));
            }

            return results;
        }

        /// <summary>
        /// Retourne le tenant pour faire la resolution du Component.
        /// </summary>
        /// <returns></returns>
        protected override ITenant GetOverrideTenant()
        {
            // CommonFacade uses this tenant for the CurrentContext it opens around post-commit
            // actions when the current user context differs from this facade's. A null Tenant is
            // passed on unchanged.
            return Tenant;
        }

        public virtual void ValidateSearch<T>(T objToValidate)
            where T : class
        {
            // Search criteria are checked against the default rule set only, with no
            // "ReadUpdateDelete" pass.
            var results = ValidationFactory.CreateValidator<T>().Validate(objToValidate);
            if (!results.IsValid)
            {
                throw FaultManager.GenerateFault(results);
            }
        }

        #region IFacadeWithValidation interface implementation

        public Infrastructure.DataContract.Error.ValidationJalsavanError ValidateCreate<T>(T objToValidate)
        {
            // Only the create variant skips the "ReadUpdateDelete" rule set. Each variant passes a
            // lambda that selects the matching component rule method.
            return GetValidationJalsavanError<T>(ValidateDataContractRules(objToValidate, true), f => f.ValidateCreateComponentRules(objToValidate));
        }

        public Infrastructure.DataContract.Error.ValidationJalsavanError ValidateRead<T>(T objToValidate)
        {
            return GetValidationJalsavanError<T>(ValidateDataContractRules(objToValidate), f => f.ValidateReadComponentRules(objToValidate));
        }

        public Infrastructure.DataContract.Error.ValidationJalsavanError ValidateUpdate<T>(T objToValidate)
        {
            return GetValidationJalsavanError<T>(ValidateDataContractRules(objToValidate), f => f.ValidateUpdateComponentRules(objToValidate));
        }

        public Infrastructure.DataContract.Error.ValidationJalsavanError ValidateDelete<T>(T objToValidate)
        {
            return GetValidationJalsavanError<T>(ValidateDataContractRules(objToValidate), f => f.ValidateDeleteComponentRules(objToValidate));
        }

        private Infrastructure.DataContract.Error.ValidationJalsavanError GetValidationJalsavanError<T>(ValidationResults validationResults, 
            Func<Interface.Component.IComponentWithValidation<T>, Infrastructure.DataContract.Error.ValidationJalsavanError> validateComponentRulesFunc)
        {
            // Localized messages are produced only when there are contract failures, using the
            // current thread's UI culture. Otherwise the list starts empty but non-null, so the
            // AddRange below can still run.
            var validationJalsavanError = new Infrastructure.DataContract.Error.ValidationJalsavanError
            {
                ValidationsErrors = validationResults ?? new ValidationResults(),
                LocalizedValidationMessages = validationResults != null && validationResults.Any() ? ValidationHelper.GetLocalizedValidationMessages(validationResults, Thread.CurrentThread.CurrentUICulture) : new List<LocalizedValidationResult>()
            };

            // Component rules run only when the component implements validation for T. Otherwise
            // the result holds the contract failures alone.
            if (Component is Interface.Component.IComponentWithValidation<T> validationComponent)
            {
                var validationErrorResult = validateComponentRulesFunc(validationComponent);
                // Duplicates are matched on the localized text. If the contract rules produced
                // "Name required" and the component returns "Name required" and "Code too long",
                // only "Code too long" is added, to both the results and the messages. A null
                // component message list adds nothing, even when its ValidationsErrors is
                // non-empty.
                if (validationErrorResult != null && validationErrorResult.ValidationsErrors.Count > 0)
                {
                    // Messages already present in the first validation.
                    var existingMessages = validationJalsavanError.LocalizedValidationMessages.Where(vm => !string.IsNullOrEmpty(vm.LocalizedValidationMessage))
                        .Select(vm => vm.LocalizedValidationMessage).ToList();

                    // Process to remove the same messages that already exist in the first validation or not specified.
                    var remainingErrors = validationErrorResult.LocalizedValidationMessages != null ?
                        validationErrorResult.LocalizedValidationMessages.Where(vm =>
                            !string.IsNullOrEmpty(vm.LocalizedValidationMessage) && !existingMessages.Contains(vm.LocalizedValidationMessage)).ToList()
                        : new List<LocalizedValidationResult>();

                    var remainingValidationResult = remainingErrors.Select(vm => vm.ValidationResult).ToList();

                    if (remainingValidationResult.Any())
                    {
                        // ValidationsErrors is the same ValidationResults object that
                        // ValidateDataContractRules returned, so the component failures are
                        // appended to it in place.
                        validationJalsavanError.ValidationsErrors.AddAllResults(remainingValidationResult);
                    }

                    if (remainingErrors.Any())
                    {
                        validationJalsavanError.LocalizedValidationMessages.AddRange(remainingErrors);
                    }
                }
            }

            return validationJalsavanError;
        }

        #endregion
    }

    #endregion
}
