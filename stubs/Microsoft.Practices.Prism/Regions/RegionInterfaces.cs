// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): the region interfaces, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Keeps the regions of a window and creates scoped region managers.
    /// </summary>
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        IRegionManager CreateRegionManager();
    }

    /// <summary>
    /// The regions of a region manager, by name.
    /// </summary>
    public interface IRegionCollection : IEnumerable<IRegion>, INotifyCollectionChanged
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }

    /// <summary>
    /// The views of a region (all of them, or the active ones).
    /// </summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    /// <summary>
    /// A place of the UI that holds views, of which some are active.
    /// </summary>
    public interface IRegion : INotifyPropertyChanged
    {
        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        object Context { get; set; }

        string Name { get; set; }

        IRegionManager RegionManager { get; set; }

        IRegionBehaviorCollection Behaviors { get; }

        IRegionNavigationService NavigationService { get; set; }

        IRegionManager Add(object view);

        IRegionManager Add(object view, string viewName);

        IRegionManager Add(object view, string viewName, bool createRegionManagerScope);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);

        object GetView(string viewName);

        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    /// <summary>
    /// A behavior attached to a region (populating it, keeping views alive...).
    /// </summary>
    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }

    /// <summary>
    /// The behaviors of a region, by key.
    /// </summary>
    public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>>
    {
        void Add(string key, IRegionBehavior regionBehavior);

        bool ContainsKey(string key);

        IRegionBehavior this[string key] { get; }
    }

    /// <summary>
    /// The behaviors that every new region gets, by key.
    /// </summary>
    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);

        bool ContainsKey(string behaviorKey);

        IRegionBehavior CreateFromKey(string key);
    }

    /// <summary>
    /// Turns a control into a region.
    /// </summary>
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    /// <summary>
    /// Views registered for a region name before or after the region is created.
    /// </summary>
    public interface IRegionViewRegistry
    {
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        IEnumerable<object> GetContents(string regionName);

        void RegisterViewWithRegion(string regionName, Type viewType);

        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    /// <summary>
    /// A view or view model that says whether it is kept in its region once deactivated.
    /// </summary>
    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    /// <summary>
    /// A view or view model that takes part in region navigation.
    /// </summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    /// <summary>
    /// A navigation-aware object that can refuse or delay leaving it.
    /// </summary>
    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    /// <summary>
    /// Navigates one region.
    /// </summary>
    public interface IRegionNavigationService
    {
        IRegion Region { get; set; }

        IRegionNavigationJournal Journal { get; }

        event EventHandler<RegionNavigationEventArgs> Navigating;

        event EventHandler<RegionNavigationEventArgs> Navigated;

        event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;

        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    /// <summary>
    /// Finds or creates the view that a navigation address names.
    /// </summary>
    public interface IRegionNavigationContentLoader
    {
        object LoadContent(IRegion region, NavigationContext navigationContext);
    }

    /// <summary>
    /// One entry of the navigation journal.
    /// </summary>
    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; set; }
    }

    /// <summary>
    /// The history of a region's navigation.
    /// </summary>
    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        bool CanGoForward { get; }

        IRegionNavigationJournalEntry CurrentEntry { get; }

        IRegionNavigationService NavigationTarget { get; set; }

        void GoBack();

        void GoForward();

        void RecordNavigation(IRegionNavigationJournalEntry entry);

        void Clear();
    }
}
