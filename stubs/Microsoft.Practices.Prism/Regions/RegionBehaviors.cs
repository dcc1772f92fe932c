// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions and .Regions.Behaviors): region behaviors and their factory, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions.Behaviors;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Base of the region behaviors: attached once to one region.
    /// </summary>
    public abstract class RegionBehavior : IRegionBehavior
    {
        private IRegion _region;

        public IRegion Region
        {
            get { return _region; }
            set
            {
                if (IsAttached)
                    throw new InvalidOperationException("The region of an attached behavior cannot be changed.");
                _region = value;
            }
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            if (_region == null)
                throw new InvalidOperationException("The behavior has no region to attach to.");
            IsAttached = true;
            OnAttach();
        }

        protected abstract void OnAttach();
    }

    /// <summary>
    /// The behaviors of one region; adding one attaches it.
    /// </summary>
    public class RegionBehaviorCollection : IRegionBehaviorCollection
    {
        private readonly IRegion _region;
        private readonly Dictionary<string, IRegionBehavior> _behaviors = new Dictionary<string, IRegionBehavior>();

        public RegionBehaviorCollection(IRegion region)
        {
            _region = region;
        }

        public IRegionBehavior this[string key]
        {
            get { return _behaviors[key]; }
        }

        public void Add(string key, IRegionBehavior regionBehavior)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (regionBehavior == null)
                throw new ArgumentNullException(nameof(regionBehavior));
            if (_behaviors.ContainsKey(key))
                throw new ArgumentException("A behavior with that key is already in the region.", nameof(key));

            _behaviors.Add(key, regionBehavior);
            regionBehavior.Region = _region;
            regionBehavior.Attach();
        }

        public bool ContainsKey(string key)
        {
            return _behaviors.ContainsKey(key);
        }

        public IEnumerator<KeyValuePair<string, IRegionBehavior>> GetEnumerator()
        {
            return _behaviors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The behavior types that each new region gets, created through the service locator.
    /// </summary>
    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly Dictionary<string, Type> _registeredBehaviors = new Dictionary<string, Type>();

        public RegionBehaviorFactory(IServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (behaviorKey == null)
                throw new ArgumentNullException(nameof(behaviorKey));
            if (behaviorType == null)
                throw new ArgumentNullException(nameof(behaviorType));
            if (!typeof(IRegionBehavior).IsAssignableFrom(behaviorType))
                throw new ArgumentException("The type is not a region behavior.", nameof(behaviorType));

            if (!_registeredBehaviors.ContainsKey(behaviorKey))
                _registeredBehaviors.Add(behaviorKey, behaviorType);
        }

        public IRegionBehavior CreateFromKey(string key)
        {
            if (!ContainsKey(key))
                throw new ArgumentException("No behavior is registered under that key.", nameof(key));
            return (IRegionBehavior)_serviceLocator.GetInstance(_registeredBehaviors[key]);
        }

        public bool ContainsKey(string behaviorKey)
        {
            return _registeredBehaviors.ContainsKey(behaviorKey);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _registeredBehaviors.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    /// <summary>
    /// Fills the region with the views registered for its name, now and when more are registered.
    /// </summary>
    public class AutoPopulateRegionBehavior : RegionBehavior
    {
        public const string BehaviorKey = "AutoPopulate";

        private readonly IRegionViewRegistry _regionViewRegistry;

        public AutoPopulateRegionBehavior(IRegionViewRegistry regionViewRegistry)
        {
            _regionViewRegistry = regionViewRegistry;
        }

        protected override void OnAttach()
        {
            if (string.IsNullOrEmpty(Region.Name))
                Region.PropertyChanged += Region_PropertyChanged;
            else
                StartPopulatingContent();
        }

        private void StartPopulatingContent()
        {
            foreach (var view in _regionViewRegistry.GetContents(Region.Name))
            {
                AddViewIntoRegion(view);
            }
            _regionViewRegistry.ContentRegistered += OnViewRegistered;
        }

        protected virtual void AddViewIntoRegion(object viewToAdd)
        {
            Region.Add(viewToAdd);
        }

        private void Region_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name" && !string.IsNullOrEmpty(Region.Name))
            {
                Region.PropertyChanged -= Region_PropertyChanged;
                StartPopulatingContent();
            }
        }

        public virtual void OnViewRegistered(object sender, ViewRegisteredEventArgs e)
        {
            if (e.RegionName == Region.Name)
                AddViewIntoRegion(e.GetView());
        }
    }

    /// <summary>
    /// Removes a deactivated view from the region when it, or its data context, says KeepAlive false.
    /// </summary>
    public class RegionMemberLifetimeBehavior : RegionBehavior
    {
        public const string BehaviorKey = "RegionMemberLifetimeBehavior";

        protected override void OnAttach()
        {
            Region.ActiveViews.CollectionChanged += OnActiveViewsChanged;
        }

        private void OnActiveViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Remove)
                return;

            foreach (var oldView in e.OldItems)
            {
                if (!ShouldKeepAlive(oldView) && Region.Views.Contains(oldView))
                    Region.Remove(oldView);
            }
        }

        private static bool ShouldKeepAlive(object inactiveView)
        {
            if (inactiveView is IRegionMemberLifetime lifetime)
                return lifetime.KeepAlive;

            if (inactiveView is FrameworkElement frameworkElement && frameworkElement.DataContext is IRegionMemberLifetime dataContextLifetime)
                return dataContextLifetime.KeepAlive;

            return true;
        }
    }

    /// <summary>
    /// Keeps IsActive of the views (and their data contexts) that are IActiveAware in step with the region's active views.
    /// </summary>
    public class RegionActiveAwareBehavior : RegionBehavior
    {
        public const string BehaviorKey = "ActiveAware";

        protected override void OnAttach()
        {
            Region.ActiveViews.CollectionChanged += OnActiveViewsChanged;
        }

        private void OnActiveViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
                SetActive(e.NewItems, true);
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                SetActive(e.OldItems, false);
        }

        private static void SetActive(IList items, bool isActive)
        {
            foreach (var item in items)
            {
                if (item is IActiveAware activeAware)
                    activeAware.IsActive = isActive;
                if (item is FrameworkElement frameworkElement && frameworkElement.DataContext is IActiveAware dataContextActiveAware && !ReferenceEquals(dataContextActiveAware, item))
                    dataContextActiveAware.IsActive = isActive;
            }
        }
    }
}
