// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity): modules, the module catalog and the module manager, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Logging;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// A module of the application: initialized once, after the modules it depends on.
    /// </summary>
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>
    /// When a module is initialized: with the application, or when asked.
    /// </summary>
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    /// <summary>
    /// Where a module is in its loading.
    /// </summary>
    public enum ModuleState
    {
        NotStarted,
        LoadingTypes,
        ReadyForInitialization,
        Initializing,
        Initialized
    }

    /// <summary>
    /// The description of a module: its name, its type (assembly-qualified), its dependencies and its mode.
    /// </summary>
    public class ModuleInfo
    {
        public ModuleInfo()
            : this(null, null, new string[0])
        {
        }

        public ModuleInfo(string name, string type, params string[] dependsOn)
        {
            ModuleName = name;
            ModuleType = type;
            DependsOn = new Collection<string>();
            foreach (var dependency in dependsOn ?? new string[0])
            {
                DependsOn.Add(dependency);
            }
        }

        public ModuleInfo(string name, string type)
            : this(name, type, new string[0])
        {
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }

        public Collection<string> DependsOn { get; set; }

        public InitializationMode InitializationMode { get; set; }

        /// <summary>
        /// Where the module's assembly is (a file address); empty when it is already loaded or beside the program.
        /// </summary>
        public string Ref { get; set; }

        public ModuleState State { get; set; }
    }

    /// <summary>
    /// A named group of modules in a catalog; the group's mode and reference apply to its modules.
    /// </summary>
    [ContentProperty("Items")]
    public class ModuleInfoGroup : Collection<ModuleInfo>
    {
        public InitializationMode InitializationMode { get; set; }

        public string Ref { get; set; }

        public Collection<ModuleInfo> Items
        {
            get { return this; }
        }
    }

    /// <summary>
    /// The modules the application knows of.
    /// </summary>
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        IEnumerable<ModuleInfo> GetDependentModules(ModuleInfo moduleInfo);

        IEnumerable<ModuleInfo> CompleteListWithDependencies(IEnumerable<ModuleInfo> modules);

        void Initialize();

        void AddModule(ModuleInfo moduleInfo);
    }

    /// <summary>
    /// A catalog of modules, filled in code or read from XAML; its modules are ordered so that
    /// each comes after those it depends on.
    /// </summary>
    [ContentProperty("Items")]
    public class ModuleCatalog : IModuleCatalog
    {
        private readonly Collection<object> _items = new Collection<object>();
        private bool _isLoaded;

        public ModuleCatalog()
        {
        }

        public ModuleCatalog(IEnumerable<ModuleInfo> modules)
        {
            if (modules == null)
                throw new ArgumentNullException(nameof(modules));
            foreach (var moduleInfo in modules)
            {
                _items.Add(moduleInfo);
            }
        }

        /// <summary>
        /// The ModuleInfo and ModuleInfoGroup items of the catalog (the XAML content).
        /// </summary>
        public Collection<object> Items
        {
            get { return _items; }
        }

        public virtual IEnumerable<ModuleInfo> Modules
        {
            get
            {
                foreach (var item in _items)
                {
                    if (item is ModuleInfo moduleInfo)
                    {
                        yield return moduleInfo;
                    }
                    else if (item is ModuleInfoGroup group)
                    {
                        foreach (var groupModule in group)
                        {
                            if (!string.IsNullOrEmpty(group.Ref) && string.IsNullOrEmpty(groupModule.Ref))
                                groupModule.Ref = group.Ref;
                            if (group.InitializationMode != InitializationMode.WhenAvailable)
                                groupModule.InitializationMode = group.InitializationMode;
                            yield return groupModule;
                        }
                    }
                }
            }
        }

        public static ModuleCatalog CreateFromXaml(Stream xamlStream)
        {
            if (xamlStream == null)
                throw new ArgumentNullException(nameof(xamlStream));
            return XamlReader.Load(xamlStream) as ModuleCatalog;
        }

        /// <summary>
        /// Reads the catalog from a XAML resource of the application (a pack address).
        /// </summary>
        public static ModuleCatalog CreateFromXaml(Uri builderResourceUri)
        {
            var streamInfo = System.Windows.Application.GetResourceStream(builderResourceUri);
            if (streamInfo?.Stream == null)
                return null;
            using (var stream = streamInfo.Stream)
            {
                return CreateFromXaml(stream);
            }
        }

        public virtual void Initialize()
        {
            if (!_isLoaded)
                Load();
            Validate();
        }

        public void Load()
        {
            _isLoaded = true;
            InnerLoad();
        }

        protected virtual void InnerLoad()
        {
        }

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
                throw new ArgumentNullException(nameof(moduleInfo));
            _items.Add(moduleInfo);
        }

        public ModuleCatalog AddModule(Type moduleType, params string[] dependsOn)
        {
            return AddModule(moduleType, InitializationMode.WhenAvailable, dependsOn);
        }

        public ModuleCatalog AddModule(Type moduleType, InitializationMode initializationMode, params string[] dependsOn)
        {
            if (moduleType == null)
                throw new ArgumentNullException(nameof(moduleType));
            AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName, dependsOn) { InitializationMode = initializationMode });
            return this;
        }

        public virtual IEnumerable<ModuleInfo> GetDependentModules(ModuleInfo moduleInfo)
        {
            var modules = Modules.ToList();
            return modules.Where(m => moduleInfo.DependsOn.Contains(m.ModuleName));
        }

        /// <summary>
        /// The given modules with all that they depend on, each after its dependencies.
        /// </summary>
        public virtual IEnumerable<ModuleInfo> CompleteListWithDependencies(IEnumerable<ModuleInfo> modules)
        {
            if (modules == null)
                throw new ArgumentNullException(nameof(modules));

            var complete = new List<ModuleInfo>();
            var visiting = new HashSet<ModuleInfo>();
            foreach (var moduleInfo in modules)
            {
                AddWithDependencies(moduleInfo, complete, visiting);
            }
            return complete;
        }

        /// <summary>
        /// Checks that names are unique, that every dependency is in the catalog and that there is no cycle.
        /// </summary>
        protected virtual void Validate()
        {
            var modules = Modules.ToList();
            var duplicate = modules.GroupBy(m => m.ModuleName).FirstOrDefault(g => g.Count() > 1);
            if (duplicate != null)
                throw new DuplicateModuleException(duplicate.Key, string.Format(CultureInfo.CurrentCulture, "A module named {0} is in the catalog twice.", duplicate.Key));

            foreach (var moduleInfo in modules)
            {
                foreach (var dependency in moduleInfo.DependsOn)
                {
                    if (modules.All(m => m.ModuleName != dependency))
                        throw new ModularityException(moduleInfo.ModuleName, string.Format(CultureInfo.CurrentCulture, "Module {0} depends on {1}, which is not in the catalog.", moduleInfo.ModuleName, dependency));
                    var dependencyModule = modules.First(m => m.ModuleName == dependency);
                    if (moduleInfo.InitializationMode == InitializationMode.WhenAvailable && dependencyModule.InitializationMode == InitializationMode.OnDemand)
                        throw new ModularityException(moduleInfo.ModuleName, string.Format(CultureInfo.CurrentCulture, "Module {0} is loaded at startup but depends on {1}, which is loaded on demand.", moduleInfo.ModuleName, dependency));
                }
            }

            CompleteListWithDependencies(modules);
        }

        private void AddWithDependencies(ModuleInfo moduleInfo, List<ModuleInfo> complete, HashSet<ModuleInfo> visiting)
        {
            if (complete.Contains(moduleInfo))
                return;
            if (!visiting.Add(moduleInfo))
                throw new CyclicDependencyFoundException(Properties.Resources.CyclicDependencyFound);

            foreach (var dependency in GetDependentModules(moduleInfo))
            {
                AddWithDependencies(dependency, complete, visiting);
            }

            visiting.Remove(moduleInfo);
            complete.Add(moduleInfo);
        }
    }

    /// <summary>
    /// Initializes modules: loads the module type and builds it through the service locator.
    /// </summary>
    public interface IModuleInitializer
    {
        void Initialize(ModuleInfo moduleInfo);
    }

    public class ModuleInitializer : IModuleInitializer
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly ILoggerFacade _loggerFacade;

        public ModuleInitializer(IServiceLocator serviceLocator, ILoggerFacade loggerFacade)
        {
            _serviceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
            _loggerFacade = loggerFacade ?? throw new ArgumentNullException(nameof(loggerFacade));
        }

        public void Initialize(ModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
                throw new ArgumentNullException(nameof(moduleInfo));

            IModule moduleInstance = null;
            try
            {
                moduleInstance = CreateModule(moduleInfo);
                moduleInstance.Initialize();
            }
            catch (Exception ex)
            {
                HandleModuleInitializationError(moduleInfo, moduleInstance?.GetType().Assembly.FullName, ex);
            }
        }

        public virtual void HandleModuleInitializationError(ModuleInfo moduleInfo, string assemblyName, Exception exception)
        {
            var moduleException = exception as ModuleInitializeException
                                  ?? new ModuleInitializeException(moduleInfo.ModuleName, assemblyName, exception.Message, exception);
            _loggerFacade.Log(moduleException.ToString(), Category.Exception, Priority.High);
            throw moduleException;
        }

        protected virtual IModule CreateModule(ModuleInfo moduleInfo)
        {
            var moduleType = Type.GetType(moduleInfo.ModuleType);
            if (moduleType == null && !string.IsNullOrEmpty(moduleInfo.Ref))
            {
                var assemblyPath = new Uri(moduleInfo.Ref, UriKind.RelativeOrAbsolute);
                var path = assemblyPath.IsAbsoluteUri && assemblyPath.IsFile ? assemblyPath.LocalPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, moduleInfo.Ref);
                var assembly = Assembly.LoadFrom(path);
                moduleType = assembly.GetType(moduleInfo.ModuleType.Split(',')[0].Trim());
            }

            if (moduleType == null)
                throw new ModuleInitializeException(moduleInfo.ModuleName, null, string.Format(CultureInfo.CurrentCulture, "The type {0} of module {1} cannot be loaded.", moduleInfo.ModuleType, moduleInfo.ModuleName), null);

            return (IModule)_serviceLocator.GetInstance(moduleType);
        }
    }

    /// <summary>
    /// Starts the modules of the catalog that are WhenAvailable, each after those it depends on.
    /// </summary>
    public interface IModuleManager
    {
        void Run();
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleInitializer _moduleInitializer;
        private readonly IModuleCatalog _moduleCatalog;
        private readonly ILoggerFacade _loggerFacade;

        public ModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog, ILoggerFacade loggerFacade)
        {
            _moduleInitializer = moduleInitializer ?? throw new ArgumentNullException(nameof(moduleInitializer));
            _moduleCatalog = moduleCatalog ?? throw new ArgumentNullException(nameof(moduleCatalog));
            _loggerFacade = loggerFacade ?? throw new ArgumentNullException(nameof(loggerFacade));
        }

        protected IModuleCatalog ModuleCatalog
        {
            get { return _moduleCatalog; }
        }

        public void Run()
        {
            _moduleCatalog.Initialize();
            LoadModules(_moduleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable));
        }

        private void LoadModules(IEnumerable<ModuleInfo> modules)
        {
            foreach (var moduleInfo in _moduleCatalog.CompleteListWithDependencies(modules.ToList()))
            {
                if (moduleInfo.State != ModuleState.NotStarted && moduleInfo.State != ModuleState.ReadyForInitialization)
                    continue;

                try
                {
                    moduleInfo.State = ModuleState.Initializing;
                    _moduleInitializer.Initialize(moduleInfo);
                    moduleInfo.State = ModuleState.Initialized;
                }
                catch (Exception ex)
                {
                    moduleInfo.State = ModuleState.ReadyForInitialization;
                    _loggerFacade.Log(ex.Message, Category.Exception, Priority.High);
                    throw;
                }
            }
        }
    }

    #region Exceptions

    [Serializable]
    public class ModularityException : Exception
    {
        public ModularityException()
        {
        }

        public ModularityException(string message)
            : base(message)
        {
        }

        public ModularityException(string moduleName, string message)
            : this(moduleName, message, null)
        {
        }

        public ModularityException(string moduleName, string message, Exception innerException)
            : base(message, innerException)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; set; }
    }

    [Serializable]
    public class ModuleInitializeException : ModularityException
    {
        public ModuleInitializeException(string moduleName, string moduleAssembly, string message, Exception innerException)
            : base(moduleName, string.Format(CultureInfo.CurrentCulture, "An exception occurred while initializing module '{0}' ({1}): {2}", moduleName, moduleAssembly, message), innerException)
        {
        }
    }

    [Serializable]
    public class DuplicateModuleException : ModularityException
    {
        public DuplicateModuleException(string moduleName, string message)
            : base(moduleName, message)
        {
        }
    }

    [Serializable]
    public class CyclicDependencyFoundException : ModularityException
    {
        public CyclicDependencyFoundException(string message)
            : base(message)
        {
        }
    }

    #endregion
}
