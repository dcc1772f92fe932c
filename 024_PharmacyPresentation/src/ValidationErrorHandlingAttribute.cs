/*
 * Unity interception handler that turns a ValidationJalsavanError fault from an intercepted call
 * into a ValidationErrorEvent for the target object. The attribute marks classes, methods or
 * interfaces and creates the handler with its Order. After the call returns, the event is
 * published through the target's event manager if it has one, or else handed to the target's
 * ValidationError method. In both cases the exception is cleared so the caller gets a normal
 * return.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.Error;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.WPF.ViewModelService.Validation;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation
{
    public class ValidationErrorHandler : ICallHandler
    {
        public ValidationErrorHandler(int order)
        {
            Order = order;
        }

        public int Order { get; set; }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            // The rest of the pipeline runs first, so this handler only ever sees the outcome of
            // the call.
            var e = getNext()(input, getNext);
            if (e.Exception != null)
            {
                var faultException = e.Exception as FaultException<ValidationJalsavanError>;
                if (faultException != null)
                {
                    IEventManagerProvider eventManagerProvider = input.Target as IEventManagerProvider;
                    IValidationErrorAware iValidationError = input.Target as IValidationErrorAware;
                    // When the target offers neither route, or the exception is of another type,
                    // the exception stays on the return and reaches the caller.
                    if ((eventManagerProvider != null) && (eventManagerProvider.EventManager != null))
                    {
                        eventManagerProvider.EventManager.Publish<ValidationErrorEvent>(CreateValidationError(faultException, input));
                        e.Exception = null;
                    }
                    else if(iValidationError != null)
                    {
                        iValidationError.ValidationError(CreateValidationError(faultException, input));
                        e.Exception = null;
                    }   
                }
            }

            return e;
        }

        private ValidationErrorEvent CreateValidationError(FaultException<ValidationJalsavanError> faultException, IMethodInvocation input)
        {
            var targetName = string.Empty;
            var methodName = string.Empty;

            // The name recorded is that of the base type of the target's runtime type. It and the
            // method name stay empty strings when unavailable.
            var targetType = input.Target.GetType().BaseType;
            if (null != targetType)
            {
                targetName = targetType.ToString();
            }

            var targetMethod = input.MethodBase;
            if (null != targetMethod)
            {
                methodName = targetMethod.ToString();
            }

            return new ValidationErrorEvent()
            {
                Error = faultException,
                TargetName = targetName,
                MethodName = methodName,
                MessageCollection = faultException.Detail.LocalizedValidationMessages,
            };
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface)]
    public class ValidationErrorHandlingAttribute : HandlerAttribute
    {
        public override ICallHandler CreateHandler(IUnityContainer container)
        {
            return new ValidationErrorHandler(Order);
        }
    }
}
