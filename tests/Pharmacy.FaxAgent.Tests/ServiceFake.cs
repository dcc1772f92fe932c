using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Castle.DynamicProxy;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// A server service for the tests: answers each call with the answer set for its method name
    /// (the default value when none is set) and keeps the calls it received.
    /// </summary>
    public sealed class ServiceFake<T> : IInterceptor where T : class
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private readonly Dictionary<string, Func<object[], object>> _answers;

        public ServiceFake(Dictionary<string, Func<object[], object>> answers)
        {
            _answers = answers;
            Object = Generator.CreateInterfaceProxyWithoutTarget<T>(this);
        }

        public T Object { get; }

        private readonly List<Tuple<string, object>> _calls = new List<Tuple<string, object>>();

        public void Intercept(IInvocation invocation)
        {
            lock (_calls)
            {
                _calls.Add(Tuple.Create(invocation.Method.Name, invocation.Arguments.Length > 0 ? invocation.Arguments[0] : null));
            }

            var returnType = invocation.Method.ReturnType;
            if (_answers.TryGetValue(invocation.Method.Name, out var answer))
            {
                invocation.ReturnValue = answer(invocation.Arguments);
            }
            else if (returnType.IsValueType && returnType != typeof(void))
            {
                invocation.ReturnValue = Activator.CreateInstance(returnType);
            }
        }

        /// <summary>
        /// The argument of the first call to the method that matches, waited for up to 90 seconds.
        /// </summary>
        public TArgument WaitFor<TArgument>(string method, Func<TArgument, bool> match = null) where TArgument : class
        {
            var until = DateTime.UtcNow.AddSeconds(90);
            while (DateTime.UtcNow < until)
            {
                lock (_calls)
                {
                    var found = _calls.Where(c => c.Item1 == method).Select(c => c.Item2).OfType<TArgument>().FirstOrDefault(a => match == null || match(a));
                    if (found != null)
                    {
                        return found;
                    }
                }

                Thread.Sleep(100);
            }

            throw new TimeoutException(method + " was not called");
        }
    }
}
