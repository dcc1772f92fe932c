// Stand-in for Unity 2/3 interception (Microsoft.Practices.Unity.Interception, namespace
// Microsoft.Practices.Unity.InterceptionExtension), written from the callers in this project: runs
// the call handlers of an intercepted method around the method, through Castle DynamicProxy.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;
using Unity;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// The interceptor of one proxy: finds each method's handlers once (from the handler
    /// attributes) and runs them as a pipeline ending in the method itself. An exception left in
    /// the outcome is thrown to the caller; a cleared one makes the call return normally.
    /// </summary>
    internal sealed class HandlerPipelineInterceptor : Castle.DynamicProxy.IInterceptor
    {
        private readonly IUnityContainer _container;
        private readonly bool _targetIsWrapped;
        private readonly ConcurrentDictionary<MethodInfo, ICallHandler[]> _handlers = new ConcurrentDictionary<MethodInfo, ICallHandler[]>();

        /// <param name="container">The container that the handler attributes make their handlers with.</param>
        /// <param name="targetIsWrapped">True for an interface proxy, whose handlers see the wrapped object as target.</param>
        public HandlerPipelineInterceptor(IUnityContainer container, bool targetIsWrapped)
        {
            _container = container;
            _targetIsWrapped = targetIsWrapped;
        }

        public void Intercept(IInvocation invocation)
        {
            var handlers = _handlers.GetOrAdd(invocation.Method, m => CreateHandlers(invocation));
            if (handlers.Length == 0)
            {
                invocation.Proceed();
                return;
            }

            var input = new MethodInvocation(_targetIsWrapped ? invocation.InvocationTarget : invocation.Proxy,
                invocation.MethodInvocationTarget ?? invocation.Method, invocation.Arguments);
            var index = 0;
            GetNextHandlerDelegate getNext = null;
            getNext = () =>
            {
                if (index < handlers.Length)
                {
                    return handlers[index++].Invoke;
                }

                return (methodInput, next) =>
                {
                    try
                    {
                        invocation.Proceed();
                        return new MethodReturn(invocation.ReturnValue, null);
                    }
                    catch (Exception exception)
                    {
                        return new MethodReturn(null, exception);
                    }
                };
            };

            var result = getNext()(input, getNext);
            if (result.Exception != null)
            {
                ExceptionDispatchInfo.Capture(result.Exception).Throw();
            }

            var returnType = invocation.Method.ReturnType;
            invocation.ReturnValue = result.ReturnValue == null && returnType.IsValueType && returnType != typeof(void)
                ? Activator.CreateInstance(returnType)
                : result.ReturnValue;
        }

        private ICallHandler[] CreateHandlers(IInvocation invocation)
        {
            var attributes = new List<HandlerAttribute>();
            var implementation = invocation.MethodInvocationTarget ?? invocation.Method;
            AddAttributes(attributes, implementation);
            var targetType = _targetIsWrapped ? invocation.TargetType : implementation.DeclaringType;
            if (targetType != null)
            {
                attributes.AddRange(targetType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                foreach (var interfaceType in targetType.GetInterfaces())
                {
                    var map = targetType.GetInterfaceMap(interfaceType);
                    var position = Array.IndexOf(map.TargetMethods, implementation);
                    if (position >= 0)
                    {
                        AddAttributes(attributes, map.InterfaceMethods[position]);
                        attributes.AddRange(interfaceType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                    }
                }
            }

            // Ordered handlers first, by order; those of order 0 after them, as found.
            var handlers = attributes.Select(a =>
            {
                var handler = a.CreateHandler(_container);
                if (handler.Order == 0 && a.Order != 0)
                {
                    handler.Order = a.Order;
                }

                return handler;
            }).ToList();
            return handlers.Where(h => h.Order != 0).OrderBy(h => h.Order).Concat(handlers.Where(h => h.Order == 0)).ToArray();
        }

        private static void AddAttributes(List<HandlerAttribute> attributes, MethodInfo method)
        {
            attributes.AddRange(method.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());

            // An accessor also takes the handlers put on its property.
            if (method.IsSpecialName && (method.Name.StartsWith("get_", StringComparison.Ordinal) || method.Name.StartsWith("set_", StringComparison.Ordinal)))
            {
                var property = method.DeclaringType.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(p => p.GetGetMethod(true) == method || p.GetSetMethod(true) == method);
                if (property != null)
                {
                    attributes.AddRange(property.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                }
            }
        }
    }
}
