// Stand-in for UnityConfiguration (convention-based configuration of a Unity container), written
// from the callers in this project: scanning assemblies for registries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Unity;

namespace UnityConfiguration
{
    /// <summary>
    /// Chooses the assemblies to scan and the conventions to apply to their types.
    /// </summary>
    public interface IAssemblyScanner
    {
        /// <summary>
        /// Scans the .dll and .exe assemblies of the application's base directory that
        /// <paramref name="predicate"/> accepts.
        /// </summary>
        void AssembliesInBaseDirectory(Predicate<Assembly> predicate);

        /// <summary>Applies every concrete registry found in the scanned assemblies.</summary>
        void ForRegistries();
    }

    internal sealed class AssemblyScanner : IAssemblyScanner
    {
        private readonly List<Assembly> _assemblies = new List<Assembly>();
        private bool _forRegistries;

        public void AssembliesInBaseDirectory(Predicate<Assembly> predicate)
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var files = Directory.GetFiles(baseDirectory, "*.dll").Concat(Directory.GetFiles(baseDirectory, "*.exe"));
            foreach (var file in files.OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    // A native library beside the assemblies.
                    continue;
                }
                catch (FileLoadException)
                {
                    continue;
                }

                if ((predicate == null || predicate(assembly)) && !_assemblies.Contains(assembly))
                {
                    _assemblies.Add(assembly);
                }
            }
        }

        public void ForRegistries()
        {
            _forRegistries = true;
        }

        internal void Apply(IUnityContainer container, ConfigurationRun run)
        {
            if (!_forRegistries)
            {
                return;
            }

            foreach (var registryType in _assemblies.SelectMany(GetLoadableTypes).Where(IsCreatableRegistry))
            {
                var type = registryType;
                run.Apply(container, type, () => (UnityRegistry)Activator.CreateInstance(type));
            }
        }

        private static bool IsCreatableRegistry(Type type)
        {
            try
            {
                return typeof(UnityRegistry).IsAssignableFrom(type) && type != typeof(UnityRegistry)
                    && type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                    && type.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (TypeLoadException)
            {
                // A type whose base or members need a type this runtime lacks is no registry that can be built.
                return false;
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that need an assembly missing here are skipped; the others are kept.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
