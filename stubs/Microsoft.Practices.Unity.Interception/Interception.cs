// Stand-in for Unity 2/3 interception (Microsoft.Practices.Unity.Interception, namespace
// Microsoft.Practices.Unity.InterceptionExtension), written from the callers in this project, on
// Unity 5; the proxies are made with Castle DynamicProxy.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Castle.DynamicProxy;
using Unity;
using Unity.Builder;
using Unity.Extension;
using Unity.Injection;
using Unity.Resolution;
using Unity.Strategies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>A way of intercepting the objects of a type.</summary>
    public interface IInterceptor
    {
    }

    /// <summary>Intercepts by building a derived type instead of the type itself.</summary>
    public interface ITypeInterceptor : IInterceptor
    {
    }

    /// <summary>Intercepts by wrapping a built object in a proxy.</summary>
    public interface IInstanceInterceptor : IInterceptor
    {
    }

    /// <summary>
    /// Builds a class derived from the intercepted type whose virtual methods run the handlers;
    /// calls the object makes on itself are intercepted too.
    /// </summary>
    public class VirtualMethodInterceptor : ITypeInterceptor
    {
    }

    /// <summary>
    /// Wraps the built object in a proxy of the intercepted interface; only calls through that
    /// interface are intercepted.
    /// </summary>
    public class InterfaceInterceptor : IInstanceInterceptor
    {
    }

    /// <summary>
    /// The container extension that intercepts the types given an interceptor: each call of an
    /// intercepted method runs the call handlers of the <see cref="HandlerAttribute"/>s on the
    /// method, its property, its class and the interface methods it implements.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        private readonly ConcurrentDictionary<Type, ITypeInterceptor> _typeInterceptors = new ConcurrentDictionary<Type, ITypeInterceptor>();
        private readonly ConcurrentDictionary<Type, IInstanceInterceptor> _instanceInterceptors = new ConcurrentDictionary<Type, IInstanceInterceptor>();
        private readonly ConcurrentDictionary<Tuple<IUnityContainer, Type>, bool> _registeredProxies = new ConcurrentDictionary<Tuple<IUnityContainer, Type>, bool>();

        protected override void Initialize()
        {
            Context.Strategies.Add(new TypeInterceptionStrategy(this), UnityBuildStage.PreCreation);
            Context.Strategies.Add(new InstanceInterceptionStrategy(this), UnityBuildStage.PostInitialization);
        }

        /// <summary>Every object built as <typeparamref name="TTypeToIntercept"/> is built intercepted.</summary>
        public Interception SetDefaultInterceptorFor<TTypeToIntercept>(ITypeInterceptor interceptor)
        {
            var typeToIntercept = typeof(TTypeToIntercept);
            if (interceptor == null)
            {
                throw new ArgumentNullException("interceptor");
            }

            if (!typeToIntercept.IsClass || typeToIntercept.IsSealed)
            {
                throw new ArgumentException(string.Format("The type {0} cannot be intercepted by deriving from it.", typeToIntercept), "typeToIntercept");
            }

            _typeInterceptors[typeToIntercept] = interceptor;
            return this;
        }

        /// <summary>Every object resolved as <paramref name="typeToIntercept"/> (an interface) comes wrapped in a proxy.</summary>
        public Interception SetDefaultInterceptorFor(Type typeToIntercept, IInstanceInterceptor interceptor)
        {
            if (typeToIntercept == null)
            {
                throw new ArgumentNullException("typeToIntercept");
            }

            if (interceptor == null)
            {
                throw new ArgumentNullException("interceptor");
            }

            if (!typeToIntercept.IsInterface)
            {
                throw new ArgumentException(string.Format("The type {0} is not an interface.", typeToIntercept), "typeToIntercept");
            }

            _instanceInterceptors[typeToIntercept] = interceptor;
            return this;
        }

        /// <summary>
        /// The proxy type is registered, once per container, with the proxy constructor matching
        /// the intercepted type's constructor that Unity would use (the one marked for injection,
        /// else the longest); the proxy's other constructors (one without interceptors) stay unused.
        /// </summary>
        private void RegisterProxyConstructor(IUnityContainer container, Type interceptedType, Type proxyType)
        {
            if (!_registeredProxies.TryAdd(Tuple.Create(container, proxyType), true))
            {
                return;
            }

            var constructors = interceptedType.GetConstructors();
            var selected = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), true))
                           ?? constructors.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (selected == null)
            {
                throw new InvalidOperationException(string.Format("The type {0} has no public constructor to intercept.", interceptedType));
            }

            var parameterTypes = new[] { typeof(Castle.DynamicProxy.IInterceptor[]) }
                .Concat(selected.GetParameters().Select(p => p.ParameterType));
            container.RegisterType(proxyType, proxyType, null, null, new InjectionConstructor(parameterTypes.Cast<object>().ToArray()));
        }

        #region Strategies

        private sealed class TypeInterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _owner;

            public TypeInterceptionStrategy(Interception owner)
            {
                _owner = owner;
            }

            public override void PreBuildUp(ref BuilderContext context)
            {
                if (context.Existing != null || context.Type == null || !_owner._typeInterceptors.ContainsKey(context.Type))
                {
                    return;
                }

                // The derived proxy type is resolved instead, with the same overrides; its extra
                // first constructor parameter takes the interceptor that runs the handlers.
                var proxyType = ProxyFactory.GetClassProxyType(context.Type);
                _owner.RegisterProxyConstructor(context.Container, context.Type, proxyType);
                var interceptors = new Castle.DynamicProxy.IInterceptor[] { new HandlerPipelineInterceptor(context.Container, false) };
                var overrides = (context.Overrides ?? new ResolverOverride[0])
                    .Concat(new ResolverOverride[] { new DependencyOverride(typeof(Castle.DynamicProxy.IInterceptor[]), interceptors) })
                    .ToArray();
                context.Existing = context.Container.Resolve(proxyType, null, overrides);
                context.BuildComplete = true;
            }
        }

        private sealed class InstanceInterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _owner;

            public InstanceInterceptionStrategy(Interception owner)
            {
                _owner = owner;
            }

            public override void PostBuildUp(ref BuilderContext context)
            {
                var interfaceType = context.RegistrationType;
                if (context.Existing == null || interfaceType == null || !_owner._instanceInterceptors.ContainsKey(interfaceType)
                    || context.Existing is IProxyTargetAccessor || !interfaceType.IsInstanceOfType(context.Existing))
                {
                    return;
                }

                context.Existing = ProxyFactory.Generator.CreateInterfaceProxyWithTarget(interfaceType, context.Existing,
                    new HandlerPipelineInterceptor(context.Container, true));
            }
        }

        #endregion
    }

    /// <summary>The proxy generator shared by every container, and its proxy types.</summary>
    internal static class ProxyFactory
    {
        public static readonly ProxyGenerator Generator = new ProxyGenerator();

        private static readonly ConcurrentDictionary<Type, Type> ClassProxyTypes = new ConcurrentDictionary<Type, Type>();

        public static Type GetClassProxyType(Type classType)
        {
            return ClassProxyTypes.GetOrAdd(classType,
                t => Generator.ProxyBuilder.CreateClassProxyType(t, Type.EmptyTypes, ProxyGenerationOptions.Default));
        }
    }
}
