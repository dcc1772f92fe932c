// Stand-in for WPFLocalizeExtension (WPFLocalizeExtension.Engine, WPFLocalizeExtension.Extensions): the localize
// dictionary and the Loc markup extension, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Markup;
using System.Windows.Threading;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]

namespace WPFLocalizeExtension.Engine
{
    /// <summary>
    /// The culture of the localized texts, and the lookup of a resource by assembly, dictionary (the .resx name) and key.
    /// </summary>
    public class LocalizeDictionary : INotifyPropertyChanged
    {
        private static readonly Lazy<LocalizeDictionary> LazyInstance = new Lazy<LocalizeDictionary>(() => new LocalizeDictionary(), true);

        private readonly Dictionary<string, ResourceManager> _resourceManagers = new Dictionary<string, ResourceManager>();
        private CultureInfo _culture;

        private LocalizeDictionary()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        public static LocalizeDictionary Instance
        {
            get { return LazyInstance.Value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The dispatcher of the thread that made the dictionary.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// The culture of the texts; the current UI culture until set.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture ?? Thread.CurrentThread.CurrentUICulture; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (Equals(_culture, value))
                    return;
                _culture = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Culture)));
            }
        }

        /// <summary>
        /// The resource of that key in the dictionary's .resx of the assembly, in the culture; null when there is none.
        /// </summary>
        public object GetLocalizedObject(string assemblyName, string dictionaryName, string key, CultureInfo culture)
        {
            var resourceManager = GetResourceManager(assemblyName, dictionaryName);
            return resourceManager?.GetObject(key, culture ?? Culture);
        }

        private ResourceManager GetResourceManager(string assemblyName, string dictionaryName)
        {
            var cacheKey = assemblyName + ":" + dictionaryName;
            lock (_resourceManagers)
            {
                if (_resourceManagers.TryGetValue(cacheKey, out var cached))
                    return cached;

                var assembly = FindAssembly(assemblyName);
                var suffix = "." + dictionaryName + ".resources";
                var resourceName = assembly?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) || n == dictionaryName + ".resources");
                var resourceManager = resourceName == null ? null : new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly);
                _resourceManagers[cacheKey] = resourceManager;
                return resourceManager;
            }
        }

        private static Assembly FindAssembly(string assemblyName)
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
                return loaded;
            try
            {
                return Assembly.Load(new AssemblyName(assemblyName));
            }
            catch (System.IO.IOException)
            {
                return null;
            }
        }
    }
}

namespace WPFLocalizeExtension.Extensions
{
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// A markup extension giving the localized resource of a key written "Assembly:Dictionary:Key".
    /// </summary>
    public class LocExtension : MarkupExtension
    {
        public LocExtension()
        {
        }

        public LocExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var parts = (Key ?? string.Empty).Split(':');
            if (parts.Length != 3)
                return Key;
            return LocalizeDictionary.Instance.GetLocalizedObject(parts[0], parts[1], parts[2], LocalizeDictionary.Instance.Culture) ?? Key;
        }
    }
}
