using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Unity;
using System;
using System.Linq;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Represents services are exception safe. Any internal exceptions are handled here and service communication 
    /// channel is rebuilt to keep serving further requests. User doesn't need to know anything.
    /// </summary>
    /// <remarks>
    /// Please keep in mind that Service channel is a stateful object. Service channel must be kept alive
    /// until a sequence of operation is completed. An instance of ServiceRepair object should not
    /// invoke operations inside more than one ServiceRepair.Execute method for ReferenceValue Object, Value Object and Entity. 
    /// It'll cause lost of state or duplicate entities.
    /// </remarks>
    public static class ServiceRepair<T> where T : class, IRequestResponseService
    {
        #region Public Methods

        /// <summary>
        /// Automatically repairs communication object by freeing existing communication object and resolving
        /// a new communication object.
        /// </summary>
        /// <param name="co"></param>
        /// <param name="container"></param>
        /// <param name="forceRecreate"></param>
        public static void AutoRepair(ref T co, IUnityContainer container, bool forceRecreate = false)
        {
            // A non-null instance that is not a communication object is never replaced unless
            // forceRecreate is set.
            if (forceRecreate || (co == null) || (co is ICommunicationObject))
            {
                // Only a faulted channel is discarded. An open or closed channel is kept unless
                // recreation is forced.
                if (forceRecreate || ((co != null) && (((ICommunicationObject)co).State == CommunicationState.Faulted)))
                {
                    var channel = co as ICommunicationObject;
                    if (channel != null)
                    {
                        // Abort rather than Close, because Close on a faulted channel throws.
                        channel.Abort();
                    }

                    // Setting null triggers resolution of a new instance below.
                    co = null;
                }

                if (co == null)
                {
                    //Find out the container registration for type T.
                    var reg = container.Registrations.FirstOrDefault(i => i.RegisteredType == typeof(T));

                    //Remove registered value.
                    if ((reg != null) && (reg.LifetimeManager != null))
                    {
                        // Clears any instance cached by the lifetime manager, so that Resolve
                        // builds a new channel instead of returning the aborted one.
                        reg.LifetimeManager.RemoveValue();
                    }

                    //Resolve type T.
                    co = container.Resolve<T>();
                }
            }
        }

        /// <summary>
        /// Executes a request against a service in repair mode.
        /// </summary>
        public static TResponse Execute<TRequest, TResponse>(ref T co, IUnityContainer container,
            ExecuteServiceCallDelegate<TRequest, TResponse> callServiceDelegate, TRequest parameters, bool throwException = true)
        {
            // Three attempts in total: the first uses the existing channel, the next two each run
            // on a freshly forced channel.
            const int retryCount = 3;
            Exception exception = null;
            bool exceptionOccurred;
            for (int retryNo = 0; retryNo < retryCount; retryNo++)
            {
                exceptionOccurred = false;

                //Handle exception safe process
                if (retryNo != 0)
                {
                    // Before each retry the channel is forcibly rebuilt, whatever its state.
                    AutoRepair(ref co, container, true);

                    // The old delegate still targets the discarded channel. Rebinding by method
                    // name on the new co routes the call to the new channel.
                    if (callServiceDelegate != null)
                    {
                        //Rebind the operation 
                        callServiceDelegate = System.Delegate.CreateDelegate(
                            callServiceDelegate.GetType(), co,
                            callServiceDelegate.Method.Name, true) as ExecuteServiceCallDelegate<TRequest, TResponse>;
                    }
                }

                //Main process
                try
                {
                    if (callServiceDelegate != null)
                    {
                        // A successful call returns immediately, so the loop only continues after
                        // a caught exception.
                        return callServiceDelegate(parameters);
                    }
                }
                catch (Common.Exception.ServiceCallException internalException)
                {
                    // Only ServiceCallException triggers a retry. Any other exception escapes at
                    // once without repair.
                    exception = internalException;
                    exceptionOccurred = true;
                }

                // Reached without an exception only when the delegate is null. The loop ends and
                // default is returned.
                if (!exceptionOccurred)
                {
                    exception = null;
                    break;
                }
            }

            // The last exception is rethrown only when requested. Otherwise the failure is
            // silently turned into default(TResponse), which is null for reference types and zero
            // or false for value types.
            if (throwException && exception != null)
            {
                throw exception;
            }

            //Return default TResponse object.
            return default(TResponse);
        }

        #endregion
    }
}
