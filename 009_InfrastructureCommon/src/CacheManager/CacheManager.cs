/*
 * Abstract base for the timed caches. Each instance reads two TimeSpan strings from a named
 * configuration section, obtained through the service locator: the entry timeout and the cleanup
 * interval. It then builds a DispatcherTimer that calls the subclass's CleanUp on the supplied
 * dispatcher. Subclasses decide when to start and stop that timer and what a tick evicts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Threading;
using CommonServiceLocator;

namespace Infrastructure.Common.CacheManager {
    public abstract class CacheManager
    {
        protected readonly TimeSpan TimeOut;
        protected readonly DispatcherTimer CleanUpTimer;
        public abstract bool Any();
        public abstract void Clear();

        protected abstract void CleanUp(object sender, EventArgs eventArgs);

        protected CacheManager(string sectionName, Dispatcher dispatcher)
        {
            CacheManagerConfiguration conf = ServiceLocator.Current.GetInstance<CacheManagerConfiguration>();
            // TimeSpan.Parse throws on a malformed string, so a bad config value makes
            // construction fail rather than fall back to a default.
            TimeOut = TimeSpan.Parse(conf.GetInstance(sectionName).CacheConfiguration.CacheTimeOut);
            // Ticks are raised on the given dispatcher's thread, so every subclass CleanUp runs
            // there, every CleanUpTime interval while the timer is enabled.
            CleanUpTimer = new DispatcherTimer(TimeSpan.Parse(conf.GetInstance(sectionName).CacheConfiguration.CleanUpTime), DispatcherPriority.Normal, CleanUp, dispatcher);
        }
    }

    public class CacheManagerConfiguration : ConfigurationSection
    {
        private Dictionary<string, CacheManagerConfiguration> _instance;

        /// <summary>
        /// Sections are memoized per name in a lazily created dictionary. A missing section, or one
        /// of another type, is stored as null, and callers then get null for that name.
        /// </summary>
        public virtual CacheManagerConfiguration GetInstance(string sectionName)
        {
            if (_instance == null)
                _instance = new Dictionary<string, CacheManagerConfiguration>();

            if (_instance.ContainsKey(sectionName))
                return _instance[sectionName];

            _instance[sectionName] = ConfigurationManager.GetSection(sectionName) as CacheManagerConfiguration;

            return _instance[sectionName];
        }

        [ConfigurationProperty("cacheConfiguration", IsRequired = true)]
        public CacheManagerConfigurationElement CacheConfiguration
        {
            // The getter returns a fresh element when the indexer yields null, so callers still
            // see the 24:00:00 defaults.
            get { return ((base["cacheConfiguration"] ?? (new CacheManagerConfigurationElement())) as CacheManagerConfigurationElement); }
            set { base["cacheConfiguration"] = value; }
        }
    }

    public class CacheManagerConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("cleanUpTime", DefaultValue = "24:00:00")]
        public string CleanUpTime
        {
            get { return (string)base["cleanUpTime"]; }
            set { base["cleanUpTime"] = value; }
        }

        [ConfigurationProperty("cacheTimeOut", DefaultValue = "24:00:00")]
        public string CacheTimeOut
        {
            get { return (string)base["cacheTimeOut"]; }
            set { base["cacheTimeOut"] = value; }
        }

    }
}
