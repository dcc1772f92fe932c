// Stand-in for UnityConfiguration (convention-based configuration of a Unity container), written
// from the callers in this project, on Unity 5.
using System;
using System.Collections.Generic;
using Unity;
using Unity.Extension;
using Unity.Lifetime;

namespace UnityConfiguration
{
    /// <summary>
    /// What a configuration action may ask of a registry.
    /// </summary>
    public interface IUnityRegistry
    {
        /// <summary>Configures the container with the registry <typeparamref name="TRegistry"/> as well.</summary>
        void AddRegistry<TRegistry>() where TRegistry : UnityRegistry, new();
    }

    /// <summary>
    /// A set of container configuration steps (registrations, extensions, other registries,
    /// scans), recorded by the constructor of a subclass and applied, in the order they were
    /// recorded, by <see cref="Configure"/>.
    /// </summary>
    public class UnityRegistry : IUnityRegistry
    {
        private readonly List<Action<IUnityContainer, ConfigurationRun>> _steps = new List<Action<IUnityContainer, ConfigurationRun>>();

        public void AddRegistry<TRegistry>() where TRegistry : UnityRegistry, new()
        {
            _steps.Add((container, run) => run.Apply(container, typeof(TRegistry), () => new TRegistry()));
        }

        /// <summary>
        /// Maps <typeparamref name="TFrom"/> to <typeparamref name="TTo"/>, a new instance per
        /// resolve unless the returned expression says otherwise.
        /// </summary>
        public RegistrationExpression Register<TFrom, TTo>() where TTo : TFrom
        {
            var expression = new RegistrationExpression(typeof(TFrom), typeof(TTo));
            _steps.Add((container, run) => expression.Apply(container));
            return expression;
        }

        /// <summary>Adds the extension to the container unless one of its type is already there.</summary>
        public void AddExtension<TExtension>() where TExtension : UnityContainerExtension, new()
        {
            _steps.Add((container, run) =>
            {
                if (container.Configure<TExtension>() == null)
                {
                    container.AddNewExtension<TExtension>();
                }
            });
        }

        /// <summary>
        /// Scans assemblies for types and applies the conventions the scanner is given; the scan
        /// runs when the registry is applied.
        /// </summary>
        public void Scan(Action<IAssemblyScanner> scan)
        {
            if (scan == null)
            {
                throw new ArgumentNullException("scan");
            }

            _steps.Add((container, run) =>
            {
                var scanner = new AssemblyScanner();
                scan(scanner);
                scanner.Apply(container, run);
            });
        }

        /// <summary>
        /// Applies the registry's steps to <paramref name="container"/>. Overrides add their own
        /// configuration around the base call.
        /// </summary>
        public virtual void Configure(IUnityContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            var run = ConfigurationRun.Current ?? new ConfigurationRun();
            run.Started(GetType());
            using (run.Enter())
            {
                foreach (var step in _steps)
                {
                    step(container, run);
                }
            }
        }
    }

    /// <summary>
    /// The registries applied in one configuration of a container, so a registry reached twice
    /// (a scan finding the registry that scans, or two registries adding a third) is applied once.
    /// </summary>
    internal sealed class ConfigurationRun
    {
        [ThreadStatic]
        private static ConfigurationRun _current;

        private readonly HashSet<Type> _applied = new HashSet<Type>();
        private int _depth;

        public static ConfigurationRun Current
        {
            get { return _current; }
        }

        public void Started(Type registryType)
        {
            _applied.Add(registryType);
        }

        public void Apply(IUnityContainer container, Type registryType, Func<UnityRegistry> createRegistry)
        {
            if (!_applied.Contains(registryType))
            {
                createRegistry().Configure(container);
            }
        }

        public IDisposable Enter()
        {
            _depth++;
            _current = this;
            return new Exit(this);
        }

        private sealed class Exit : IDisposable
        {
            private readonly ConfigurationRun _run;

            public Exit(ConfigurationRun run)
            {
                _run = run;
            }

            public void Dispose()
            {
                if (--_run._depth == 0)
                {
                    _current = null;
                }
            }
        }
    }

    /// <summary>
    /// One type mapping of a registry and its lifetime.
    /// </summary>
    public class RegistrationExpression
    {
        private readonly Type _from;
        private readonly Type _to;
        private bool _singleton;

        internal RegistrationExpression(Type from, Type to)
        {
            _from = from;
            _to = to;
        }

        /// <summary>One instance for the container's lifetime.</summary>
        public RegistrationExpression AsSingleton()
        {
            _singleton = true;
            return this;
        }

        internal void Apply(IUnityContainer container)
        {
            if (_singleton)
            {
                container.RegisterType(_from, _to, null, new ContainerControlledLifetimeManager());
            }
            else
            {
                container.RegisterType(_from, _to, null, null);
            }
        }
    }

    /// <summary>
    /// Configures a container through a registry built by an action.
    /// </summary>
    public static class UnityContainerExtensions
    {
        public static void Configure(this IUnityContainer container, Action<IUnityRegistry> configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            var registry = new UnityRegistry();
            configuration(registry);
            registry.Configure(container);
        }
    }
}
