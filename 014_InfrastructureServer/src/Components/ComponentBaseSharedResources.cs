/*
 * Holds what all components share: a static validation helper resolved from the Unity container,
 * and an externally supplied delegate through which callbacks are queued for when the transaction
 * completes. GetChildComponent copies that delegate into lazily created child components, so their
 * callbacks reach the same registration point as the parent's.
 */
using System;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using Unity;

namespace Infrastructure.Server.Components
{
    /// <summary>
    /// Abstract base class for all components that contains AddOnTransactionCompletedActionFacadeDelegate.
    /// </summary>
    public abstract class ComponentBaseSharedResources
    {
        private static IValidationHelper _validationHelper;

        public static IValidationHelper ValidationHelper
        {
            // The helper is resolved on first read and cached in a static field shared by every
            // component. The setter can replace it, and setting null makes the next read resolve
            // it again.
            get { return _validationHelper ?? (_validationHelper = GlobalContainer.Unity.Resolve<IValidationHelper>()); }
            set { _validationHelper = value; }
        }

        /// <summary>
        /// Bounds a facade delegate method from which you can register your any call back methods.
        /// </summary>
        public Action<Action> AddOnTransactionCompletedActionFacadeDelegate { get; set; }

        protected void AddOnTransactionCompletedAction(Action action)
        {
            // A component must have the delegate assigned, either directly or through
            // GetChildComponent, before it registers callbacks, otherwise this throws.
            if (AddOnTransactionCompletedActionFacadeDelegate == null)
                throw new ArgumentNullException("AddOnTransactionCompletedActionFacadeDelegate");
            AddOnTransactionCompletedActionFacadeDelegate(action);
        }

        protected T GetChildComponent<T>(Lazy<T> componentFactory)
        {
            // The delegate is copied only when this call creates the child, so a child that
            // already exists keeps whatever delegate it had. A child that does not derive from
            // this class is returned unchanged.
            if (!componentFactory.IsValueCreated)
            {
                var compBase = componentFactory.Value as ComponentBaseSharedResources;

                if (compBase != null)
                    compBase.AddOnTransactionCompletedActionFacadeDelegate = AddOnTransactionCompletedActionFacadeDelegate;
            }

            return componentFactory.Value;
        }
    }
}
