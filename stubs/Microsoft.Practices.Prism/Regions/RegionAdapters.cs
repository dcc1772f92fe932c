// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): region adapters and their mappings, written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// The adapter to use for each control type (a base type's adapter serves its subclasses).
    /// </summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> _mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            if (controlType == null)
                throw new ArgumentNullException(nameof(controlType));
            if (adapter == null)
                throw new ArgumentNullException(nameof(adapter));
            if (_mappings.ContainsKey(controlType))
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "A region adapter is already registered for {0}.", controlType.Name));

            _mappings.Add(controlType, adapter);
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            var currentType = controlType;
            while (currentType != null)
            {
                if (_mappings.TryGetValue(currentType, out var adapter))
                    return adapter;
                currentType = currentType.BaseType;
            }
            throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoRegionAdapter, controlType));
        }
    }

    /// <summary>
    /// Base of the adapters: creates the region, binds it to the control and attaches the default behaviors.
    /// </summary>
    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            RegionBehaviorFactory = regionBehaviorFactory;
        }

        protected IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

        public IRegion Initialize(T regionTarget, string regionName)
        {
            if (regionName == null)
                throw new ArgumentNullException(nameof(regionName));

            var region = CreateRegion();
            region.Name = regionName;

            Adapt(region, regionTarget);
            AttachBehaviors(region, regionTarget);
            AttachDefaultBehaviors(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            return Initialize(GetCastedObject(regionTarget), regionName);
        }

        protected virtual void AttachDefaultBehaviors(IRegion region, T regionTarget)
        {
            if (RegionBehaviorFactory == null)
                return;

            foreach (var behaviorKey in RegionBehaviorFactory)
            {
                if (!region.Behaviors.ContainsKey(behaviorKey))
                    region.Behaviors.Add(behaviorKey, RegionBehaviorFactory.CreateFromKey(behaviorKey));
            }
        }

        protected virtual void AttachBehaviors(IRegion region, T regionTarget)
        {
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();

        private static T GetCastedObject(object regionTarget)
        {
            if (regionTarget == null)
                throw new ArgumentNullException(nameof(regionTarget));
            var castedObject = regionTarget as T;
            if (castedObject == null)
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The adapter is for {0}, not {1}.", typeof(T).Name, regionTarget.GetType().Name));
            return castedObject;
        }
    }

    /// <summary>
    /// A ContentControl shows the region's active view (one at a time).
    /// </summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            if (regionTarget.Content != null || regionTarget.ReadLocalValue(ContentControl.ContentProperty) is System.Windows.Data.BindingExpressionBase)
                throw new InvalidOperationException("A ContentControl with content cannot be a region.");

            region.ActiveViews.CollectionChanged += (s, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();

            // A view added while nothing is active becomes active.
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add && !region.ActiveViews.Any())
                    region.Activate(e.NewItems[0]);
            };
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }

    /// <summary>
    /// An ItemsControl shows all the region's views.
    /// </summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            if (regionTarget.Items.Count > 0)
            {
                // Items written in XAML become views of the region.
                foreach (var childItem in regionTarget.Items.Cast<object>().ToList())
                {
                    region.Add(childItem);
                }
                regionTarget.Items.Clear();
            }
            regionTarget.ItemsSource = region.Views;
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }
    }

    /// <summary>
    /// A Selector shows all the region's views; its selection and the region's active view follow each other.
    /// </summary>
    public class SelectorRegionAdapter : RegionAdapterBase<Selector>
    {
        public SelectorRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, Selector regionTarget)
        {
            regionTarget.ItemsSource = region.Views;

            var updating = false;
            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                if (updating)
                    return;
                updating = true;
                regionTarget.SelectedItem = region.ActiveViews.FirstOrDefault();
                updating = false;
            };

            regionTarget.SelectionChanged += (sender, e) =>
            {
                if (updating || !ReferenceEquals(e.OriginalSource, regionTarget))
                    return;
                updating = true;
                foreach (var item in e.RemovedItems)
                {
                    if (region.Views.Contains(item) && region.ActiveViews.Contains(item))
                        region.Deactivate(item);
                }
                foreach (var item in e.AddedItems)
                {
                    if (region.Views.Contains(item) && !region.ActiveViews.Contains(item))
                        region.Activate(item);
                }
                updating = false;
            };
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }
}
