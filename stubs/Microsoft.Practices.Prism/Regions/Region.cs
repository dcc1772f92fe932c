// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): Region, SingleActiveRegion, AllActiveRegion and their views, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// A view held by a region, with its name and whether it is active.
    /// </summary>
    internal class ItemMetadata
    {
        public ItemMetadata(object item, string name)
        {
            Item = item;
            Name = name;
        }

        public object Item { get; private set; }

        public string Name { get; private set; }

        public bool IsActive { get; set; }
    }

    /// <summary>
    /// A live view on the items of a region: the items that a filter keeps, in the order they were added.
    /// </summary>
    public class ViewsCollection : IViewsCollection
    {
        private readonly Func<IEnumerable<object>> _source;
        private List<object> _items = new List<object>();

        internal ViewsCollection(Func<IEnumerable<object>> source)
        {
            _source = source;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool Contains(object value)
        {
            return _items.Contains(value);
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads the source again and raises one Remove per item gone and one Add per item new (Reset when only the order moved).
        /// </summary>
        internal void Refresh()
        {
            var oldItems = _items;
            var newItems = _source().ToList();
            _items = newItems;

            var handler = CollectionChanged;
            if (handler == null)
                return;

            var removed = oldItems.Where(item => !newItems.Contains(item)).ToList();
            var added = newItems.Where(item => !oldItems.Contains(item)).ToList();

            var current = oldItems.ToList();
            foreach (var item in removed)
            {
                var index = current.IndexOf(item);
                current.RemoveAt(index);
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }

            foreach (var item in added)
            {
                var index = newItems.IndexOf(item);
                if (index > current.Count)
                    index = current.Count;
                current.Insert(index, item);
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }

            if (!current.SequenceEqual(newItems))
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>
    /// A region that holds any number of views, any number of them active.
    /// </summary>
    public class Region : IRegion
    {
        #region Fields

        private readonly List<ItemMetadata> _items = new List<ItemMetadata>();
        private readonly ViewsCollection _views;
        private readonly ViewsCollection _activeViews;
        private readonly RegionBehaviorCollection _behaviors;
        private string _name;
        private object _context;
        private IRegionManager _regionManager;
        private IRegionNavigationService _navigationService;

        #endregion

        public Region()
        {
            _behaviors = new RegionBehaviorCollection(this);
            _views = new ViewsCollection(() => _items.Select(i => i.Item));
            _activeViews = new ViewsCollection(() => _items.Where(i => i.IsActive).Select(i => i.Item));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        public IRegionBehaviorCollection Behaviors
        {
            get { return _behaviors; }
        }

        public object Context
        {
            get { return _context; }
            set
            {
                if (_context == value)
                    return;
                _context = value;
                OnPropertyChanged(nameof(Context));
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != null && _name != value)
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The region name cannot be changed once set; it is {0}.", _name));
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("The region name cannot be empty.");
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public virtual IViewsCollection Views
        {
            get { return _views; }
        }

        public virtual IViewsCollection ActiveViews
        {
            get { return _activeViews; }
        }

        public IRegionManager RegionManager
        {
            get { return _regionManager; }
            set
            {
                if (_regionManager == value)
                    return;
                _regionManager = value;
                OnPropertyChanged(nameof(RegionManager));
            }
        }

        /// <summary>
        /// The navigation service of the region, taken from the service locator the first time.
        /// </summary>
        public IRegionNavigationService NavigationService
        {
            get
            {
                if (_navigationService == null)
                {
                    _navigationService = ServiceLocator.Current.GetInstance<IRegionNavigationService>();
                    _navigationService.Region = this;
                }
                return _navigationService;
            }
            set { _navigationService = value; }
        }

        #endregion

        #region Methods

        public IRegionManager Add(object view)
        {
            return Add(view, null, false);
        }

        public IRegionManager Add(object view, string viewName)
        {
            if (string.IsNullOrEmpty(viewName))
                throw new ArgumentException("The view name cannot be empty.", nameof(viewName));
            return Add(view, viewName, false);
        }

        /// <summary>
        /// Adds the view; with createRegionManagerScope the view gets a region manager of its own, which is returned.
        /// </summary>
        public virtual IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            if (_items.Any(i => i.Item == view))
                throw new InvalidOperationException("The view is already in the region.");
            if (viewName != null && _items.Any(i => i.Name == viewName))
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "A view named {0} is already in the region.", viewName));

            var manager = createRegionManagerScope ? RegionManager?.CreateRegionManager() : RegionManager;
            if (view is DependencyObject dependencyObject && manager != null)
            {
                if (createRegionManagerScope || Regions.RegionManager.GetRegionManager(dependencyObject) == null)
                    Regions.RegionManager.SetRegionManager(dependencyObject, manager);
            }

            _items.Add(new ItemMetadata(view, viewName));
            RefreshViews();
            return manager;
        }

        public virtual void Remove(object view)
        {
            var itemMetadata = GetItemMetadataOrThrow(view);
            _items.Remove(itemMetadata);
            if (view is DependencyObject dependencyObject && Regions.RegionManager.GetRegionManager(dependencyObject) == RegionManager)
                dependencyObject.ClearValue(Regions.RegionManager.RegionManagerProperty);
            RefreshViews();
        }

        public virtual void Activate(object view)
        {
            var itemMetadata = GetItemMetadataOrThrow(view);
            if (itemMetadata.IsActive)
                return;
            itemMetadata.IsActive = true;
            _activeViews.Refresh();
        }

        public virtual void Deactivate(object view)
        {
            var itemMetadata = GetItemMetadataOrThrow(view);
            if (!itemMetadata.IsActive)
                return;
            itemMetadata.IsActive = false;
            _activeViews.Refresh();
        }

        public virtual object GetView(string viewName)
        {
            if (string.IsNullOrEmpty(viewName))
                throw new ArgumentException("The view name cannot be empty.", nameof(viewName));
            return _items.FirstOrDefault(i => i.Name == viewName)?.Item;
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            NavigationService.RequestNavigate(target, navigationCallback);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void RefreshViews()
        {
            _views.Refresh();
            _activeViews.Refresh();
        }

        private ItemMetadata GetItemMetadataOrThrow(object view)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            var itemMetadata = _items.FirstOrDefault(i => i.Item == view);
            if (itemMetadata == null)
                throw new ArgumentException("The view is not in the region.", nameof(view));
            return itemMetadata;
        }

        #endregion
    }

    /// <summary>
    /// A region with at most one active view: activating a view deactivates the other.
    /// </summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            var currentActiveView = ActiveViews.FirstOrDefault();
            if (currentActiveView != null && currentActiveView != view && Views.Contains(currentActiveView))
                base.Deactivate(currentActiveView);
            base.Activate(view);
        }
    }

    /// <summary>
    /// A region whose views are all active: they cannot be deactivated.
    /// </summary>
    public class AllActiveRegion : Region
    {
        public override IViewsCollection ActiveViews
        {
            get { return Views; }
        }

        public override IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            var manager = base.Add(view, viewName, createRegionManagerScope);
            base.Activate(view);
            return manager;
        }

        public override void Deactivate(object view)
        {
            throw new InvalidOperationException("Deactivation is not possible in this type of region.");
        }
    }
}
