// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): RegionManager with its attached properties, and its extension methods, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Keeps the regions by name. Controls become regions through the RegionName attached property, once a
    /// region manager is found on them or on an ancestor (RegionManager attached property).
    /// </summary>
    public class RegionManager : IRegionManager
    {
        #region Attached properties

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            if (regionTarget == null)
                throw new ArgumentNullException(nameof(regionTarget));
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            if (regionTarget == null)
                throw new ArgumentNullException(nameof(regionTarget));
            return regionTarget.GetValue(RegionNameProperty) as string;
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            target.SetValue(RegionManagerProperty, value);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            if (DesignerProperties.GetIsInDesignMode(element) || args.NewValue == null)
                return;

            new DelayedRegionCreation(element, (string)args.NewValue).TryCreateRegion();
        }

        /// <summary>
        /// Creates the regions still waiting for a region manager (called once the shell has its manager, and on
        /// each lookup of a manager's regions, so that a host not yet loaded, e.g. in a closed popup, gets its region).
        /// </summary>
        public static void UpdateRegions()
        {
            // Creating a region looks the regions up again: that lookup does not start another pass.
            if (_updatingRegions)
                return;
            _updatingRegions = true;
            try
            {
                List<DelayedRegionCreation> pending;
                lock (PendingCreations)
                {
                    pending = PendingCreations.ToList();
                }
                foreach (var creation in pending)
                {
                    creation.TryCreateRegion();
                }
            }
            finally
            {
                _updatingRegions = false;
            }
        }

        #endregion

        private static readonly List<DelayedRegionCreation> PendingCreations = new List<DelayedRegionCreation>();
        private static bool _updatingRegions;

        private readonly RegionCollection _regionCollection;

        public RegionManager()
        {
            _regionCollection = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return _regionCollection; }
        }

        public IRegionManager CreateRegionManager()
        {
            return new RegionManager();
        }

        /// <summary>
        /// Creates the region of a control once a region manager can be found for it (at once, or when it is loaded).
        /// </summary>
        private class DelayedRegionCreation
        {
            private readonly DependencyObject _target;
            private readonly string _regionName;
            private bool _waitingForLoad;

            public DelayedRegionCreation(DependencyObject target, string regionName)
            {
                _target = target;
                _regionName = regionName;
            }

            public void TryCreateRegion()
            {
                var regionManager = FindRegionManager(_target);
                if (regionManager != null)
                {
                    CreateRegion(regionManager);
                    return;
                }

                lock (PendingCreations)
                {
                    if (!PendingCreations.Contains(this))
                        PendingCreations.Add(this);
                }

                if (!_waitingForLoad && _target is FrameworkElement element)
                {
                    _waitingForLoad = true;
                    element.Loaded += OnTargetLoaded;
                }
            }

            private void OnTargetLoaded(object sender, RoutedEventArgs e)
            {
                var regionManager = FindRegionManager(_target);
                if (regionManager != null)
                    CreateRegion(regionManager);
            }

            private void CreateRegion(IRegionManager regionManager)
            {
                lock (PendingCreations)
                {
                    PendingCreations.Remove(this);
                }
                if (_waitingForLoad)
                {
                    _waitingForLoad = false;
                    ((FrameworkElement)_target).Loaded -= OnTargetLoaded;
                }


                if (regionManager.Regions.ContainsRegionWithName(_regionName))
                    return;

                var mappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
                var region = mappings.GetMapping(_target.GetType()).Initialize(_target, _regionName);
                regionManager.Regions.Add(region);
            }

            private static IRegionManager FindRegionManager(DependencyObject dependencyObject)
            {
                var current = dependencyObject;
                while (current != null)
                {
                    var regionManager = GetRegionManager(current);
                    if (regionManager != null)
                        return regionManager;

                    current = LogicalTreeHelper.GetParent(current)
                              ?? (current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(current) : null);
                }
                return null;
            }
        }

        /// <summary>
        /// The regions of one manager; adding a region sets its manager.
        /// </summary>
        private class RegionCollection : IRegionCollection
        {
            private readonly IRegionManager _regionManager;
            private readonly List<IRegion> _regions = new List<IRegion>();

            public RegionCollection(IRegionManager regionManager)
            {
                _regionManager = regionManager;
            }

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public IRegion this[string regionName]
            {
                get
                {
                    UpdateRegions();
                    var region = GetRegionByName(regionName);
                    if (region == null)
                        throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.RegionNotFound, regionName));
                    return region;
                }
            }

            public void Add(IRegion region)
            {
                if (region == null)
                    throw new ArgumentNullException(nameof(region));
                if (region.Name == null)
                    throw new InvalidOperationException("A region without a name cannot be added.");
                if (GetRegionByName(region.Name) != null)
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.RegionNameExistsException, region.Name));

                _regions.Add(region);
                region.RegionManager = _regionManager;
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, region, _regions.Count - 1));
            }

            public bool Remove(string regionName)
            {
                var region = GetRegionByName(regionName);
                if (region == null)
                    return false;

                var index = _regions.IndexOf(region);
                _regions.Remove(region);
                region.RegionManager = null;
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, region, index));
                return true;
            }

            public bool ContainsRegionWithName(string regionName)
            {
                UpdateRegions();
                return GetRegionByName(regionName) != null;
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return _regions.ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            private IRegion GetRegionByName(string regionName)
            {
                return _regions.FirstOrDefault(r => r.Name == regionName);
            }
        }
    }

    /// <summary>
    /// Shortcuts on region managers and regions: registering views for a region, adding them, navigating.
    /// </summary>
    public static class RegionManagerExtensions
    {
        /// <summary>
        /// Registers the view type for the region: the region gets an instance when it is created (or now, if it exists).
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            var regionViewRegistry = ServiceLocator.Current.GetInstance<IRegionViewRegistry>();
            regionViewRegistry.RegisterViewWithRegion(regionName, viewType);
            return regionManager;
        }

        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            var regionViewRegistry = ServiceLocator.Current.GetInstance<IRegionViewRegistry>();
            regionViewRegistry.RegisterViewWithRegion(regionName, getContentDelegate);
            return regionManager;
        }

        /// <summary>
        /// Navigates the named region; when no region has that name, the callback gets a failed result.
        /// </summary>
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (regionManager == null)
                throw new ArgumentNullException(nameof(regionManager));
            if (navigationCallback == null)
                throw new ArgumentNullException(nameof(navigationCallback));

            if (regionManager.Regions.ContainsRegionWithName(regionName))
                regionManager.Regions[regionName].RequestNavigate(source, navigationCallback);
            else
                navigationCallback(new NavigationResult(new NavigationContext(null, source), false));
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source)
        {
            RequestNavigate(regionManager, regionName, source, nr => { });
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source, Action<NavigationResult> navigationCallback)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            RequestNavigate(regionManager, regionName, new Uri(source, UriKind.RelativeOrAbsolute), navigationCallback);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source)
        {
            RequestNavigate(regionManager, regionName, source, nr => { });
        }

        public static void RequestNavigate(this IRegion region, Uri target)
        {
            region.RequestNavigate(target, nr => { });
        }

        public static void RequestNavigate(this IRegion region, string target, Action<NavigationResult> navigationCallback)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            region.RequestNavigate(new Uri(target, UriKind.RelativeOrAbsolute), navigationCallback);
        }

        public static void RequestNavigate(this IRegion region, string target)
        {
            RequestNavigate(region, target, nr => { });
        }
    }

    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate)
        {
            RegionName = regionName;
            GetView = getViewDelegate;
        }

        public string RegionName { get; private set; }

        public Func<object> GetView { get; private set; }
    }

    /// <summary>
    /// The views registered for each region name; types are created through the service locator.
    /// </summary>
    public class RegionViewRegistry : IRegionViewRegistry
    {
        private readonly IServiceLocator _locator;
        private readonly Dictionary<string, List<Func<object>>> _registeredContent = new Dictionary<string, List<Func<object>>>();

        public RegionViewRegistry(IServiceLocator locator)
        {
            _locator = locator;
        }

        public event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        public IEnumerable<object> GetContents(string regionName)
        {
            if (!_registeredContent.TryGetValue(regionName, out var getContentDelegates))
                return new List<object>();
            return getContentDelegates.ToList().Select(getContent => getContent()).ToList();
        }

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            RegisterViewWithRegion(regionName, () => CreateInstance(viewType));
        }

        public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            if (!_registeredContent.TryGetValue(regionName, out var getContentDelegates))
            {
                getContentDelegates = new List<Func<object>>();
                _registeredContent.Add(regionName, getContentDelegates);
            }
            getContentDelegates.Add(getContentDelegate);
            ContentRegistered?.Invoke(this, new ViewRegisteredEventArgs(regionName, getContentDelegate));
        }

        protected virtual object CreateInstance(Type type)
        {
            return _locator.GetInstance(type);
        }
    }
}
