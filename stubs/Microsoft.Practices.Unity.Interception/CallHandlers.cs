// Stand-in for Unity 2/3 interception (Microsoft.Practices.Unity.Interception, namespace
// Microsoft.Practices.Unity.InterceptionExtension), written from the callers in this project: the
// call handler pipeline that runs around an intercepted method.
using System;
using System.Collections;
using System.Reflection;
using Unity;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>The arguments of an intercepted call, in parameter order; items may be replaced.</summary>
    public interface IParameterCollection : IList
    {
    }

    /// <summary>An intercepted call: the object called, the method and its arguments.</summary>
    public interface IMethodInvocation
    {
        /// <summary>The object the call is made on (for a virtual method interceptor, the derived proxy itself).</summary>
        object Target { get; }

        MethodBase MethodBase { get; }

        IParameterCollection Arguments { get; }
    }

    /// <summary>The outcome of an intercepted call: its return value, or the exception it ended with.</summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }

        /// <summary>The exception of the call; clearing it makes the call return normally.</summary>
        Exception Exception { get; set; }
    }

    /// <summary>Runs the next step of the pipeline (the next handler, or the method itself).</summary>
    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    /// <summary>Gives the next step of the pipeline.</summary>
    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    /// <summary>
    /// A step run around intercepted calls. Handlers run by ascending <see cref="Order"/>, those
    /// with order 0 last.
    /// </summary>
    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }

    /// <summary>
    /// Puts a call handler on a method, property, class or interface of an intercepted type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = false, Inherited = true)]
    public abstract class HandlerAttribute : Attribute
    {
        public int Order { get; set; }

        /// <summary>Makes the handler; <paramref name="container"/> is the container that built the intercepted object.</summary>
        public abstract ICallHandler CreateHandler(IUnityContainer container);
    }

    internal sealed class ParameterCollection : IParameterCollection
    {
        private readonly object[] _arguments;

        public ParameterCollection(object[] arguments)
        {
            _arguments = arguments ?? new object[0];
        }

        public object this[int index]
        {
            get { return _arguments[index]; }
            set { _arguments[index] = value; }
        }

        public int Count
        {
            get { return _arguments.Length; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return _arguments; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException("The arguments of a call are fixed.");
        }

        public void Clear()
        {
            throw new NotSupportedException("The arguments of a call are fixed.");
        }

        public bool Contains(object value)
        {
            return Array.IndexOf(_arguments, value) >= 0;
        }

        public int IndexOf(object value)
        {
            return Array.IndexOf(_arguments, value);
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException("The arguments of a call are fixed.");
        }

        public void Remove(object value)
        {
            throw new NotSupportedException("The arguments of a call are fixed.");
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException("The arguments of a call are fixed.");
        }

        public void CopyTo(Array array, int index)
        {
            _arguments.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }
    }

    internal sealed class MethodInvocation : IMethodInvocation
    {
        public MethodInvocation(object target, MethodBase methodBase, object[] arguments)
        {
            Target = target;
            MethodBase = methodBase;
            Arguments = new ParameterCollection(arguments);
        }

        public object Target { get; private set; }

        public MethodBase MethodBase { get; private set; }

        public IParameterCollection Arguments { get; private set; }
    }

    internal sealed class MethodReturn : IMethodReturn
    {
        public MethodReturn(object returnValue, Exception exception)
        {
            ReturnValue = returnValue;
            Exception = exception;
        }

        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }
    }
}
