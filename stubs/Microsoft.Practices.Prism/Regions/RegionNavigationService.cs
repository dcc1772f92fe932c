// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): region navigation and its content loader, written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Navigates a region to an address: asks the active views whether they can be left, finds or creates the
    /// target view, tells the views they are left and navigated to, activates the target and records the journal.
    /// </summary>
    public class RegionNavigationService : IRegionNavigationService
    {
        private readonly IRegionNavigationContentLoader _regionNavigationContentLoader;
        private readonly IRegionNavigationJournal _journal;
        private NavigationContext _currentNavigationContext;

        public RegionNavigationService(IRegionNavigationContentLoader regionNavigationContentLoader, IRegionNavigationJournal journal)
        {
            _regionNavigationContentLoader = regionNavigationContentLoader ?? throw new ArgumentNullException(nameof(regionNavigationContentLoader));
            _journal = journal ?? throw new ArgumentNullException(nameof(journal));
            _journal.NavigationTarget = this;
        }

        public IRegion Region { get; set; }

        public IRegionNavigationJournal Journal
        {
            get { return _journal; }
        }

        public event EventHandler<RegionNavigationEventArgs> Navigating;

        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            if (navigationCallback == null)
                throw new ArgumentNullException(nameof(navigationCallback));

            try
            {
                DoNavigate(target, navigationCallback);
            }
            catch (Exception e)
            {
                NotifyNavigationFailed(new NavigationContext(this, target), navigationCallback, e);
            }
        }

        private void DoNavigate(Uri source, Action<NavigationResult> navigationCallback)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (Region == null)
                throw new InvalidOperationException("The navigation service has no region.");

            _currentNavigationContext = new NavigationContext(this, source);

            // Each active view that asks for it confirms leaving, one after the other.
            RequestCanNavigateFromOnCurrentlyActiveView(_currentNavigationContext, navigationCallback, Region.ActiveViews.ToArray(), 0);
        }

        private void RequestCanNavigateFromOnCurrentlyActiveView(NavigationContext navigationContext, Action<NavigationResult> navigationCallback, object[] activeViews, int currentViewIndex)
        {
            if (currentViewIndex < activeViews.Length)
            {
                var view = activeViews[currentViewIndex];
                if (view is IConfirmNavigationRequest confirmView)
                {
                    confirmView.ConfirmNavigationRequest(navigationContext, canNavigate =>
                    {
                        if (IsNavigationCurrent(navigationContext) && canNavigate)
                            RequestCanNavigateFromOnCurrentlyActiveViewModel(navigationContext, navigationCallback, activeViews, currentViewIndex);
                        else
                            NotifyNavigationFailed(navigationContext, navigationCallback, null);
                    });
                }
                else
                {
                    RequestCanNavigateFromOnCurrentlyActiveViewModel(navigationContext, navigationCallback, activeViews, currentViewIndex);
                }
            }
            else
            {
                ExecuteNavigation(navigationContext, activeViews, navigationCallback);
            }
        }

        private void RequestCanNavigateFromOnCurrentlyActiveViewModel(NavigationContext navigationContext, Action<NavigationResult> navigationCallback, object[] activeViews, int currentViewIndex)
        {
            if (activeViews[currentViewIndex] is FrameworkElement frameworkElement && frameworkElement.DataContext is IConfirmNavigationRequest confirmViewModel)
            {
                confirmViewModel.ConfirmNavigationRequest(navigationContext, canNavigate =>
                {
                    if (IsNavigationCurrent(navigationContext) && canNavigate)
                        RequestCanNavigateFromOnCurrentlyActiveView(navigationContext, navigationCallback, activeViews, currentViewIndex + 1);
                    else
                        NotifyNavigationFailed(navigationContext, navigationCallback, null);
                });
                return;
            }

            RequestCanNavigateFromOnCurrentlyActiveView(navigationContext, navigationCallback, activeViews, currentViewIndex + 1);
        }

        private void ExecuteNavigation(NavigationContext navigationContext, object[] activeViews, Action<NavigationResult> navigationCallback)
        {
            try
            {
                Navigating?.Invoke(this, new RegionNavigationEventArgs(navigationContext));

                var view = _regionNavigationContentLoader.LoadContent(Region, navigationContext);

                foreach (var activeView in activeViews)
                {
                    InvokeOnNavigationAwareElement(activeView, n => n.OnNavigatedFrom(navigationContext));
                }

                Region.Activate(view);

                _journal.RecordNavigation(new RegionNavigationJournalEntry { Uri = navigationContext.Uri });

                InvokeOnNavigationAwareElement(view, n => n.OnNavigatedTo(navigationContext));

                navigationCallback(new NavigationResult(navigationContext, true));

                Navigated?.Invoke(this, new RegionNavigationEventArgs(navigationContext));
            }
            catch (Exception e)
            {
                NotifyNavigationFailed(navigationContext, navigationCallback, e);
            }
        }

        private bool IsNavigationCurrent(NavigationContext navigationContext)
        {
            return ReferenceEquals(navigationContext, _currentNavigationContext);
        }

        private void NotifyNavigationFailed(NavigationContext navigationContext, Action<NavigationResult> navigationCallback, Exception e)
        {
            var navigationResult = e != null ? new NavigationResult(navigationContext, e) : new NavigationResult(navigationContext, false);
            navigationCallback(navigationResult);
            NavigationFailed?.Invoke(this, new RegionNavigationFailedEventArgs(navigationContext, e));
        }

        /// <summary>
        /// Calls the action on the item if it is navigation-aware, and on its data context if that is.
        /// </summary>
        private static void InvokeOnNavigationAwareElement(object item, Action<INavigationAware> invocation)
        {
            if (item is INavigationAware navigationAwareItem)
                invocation(navigationAwareItem);

            if (item is FrameworkElement frameworkElement && frameworkElement.DataContext is INavigationAware navigationAwareDataContext && !ReferenceEquals(navigationAwareDataContext, item))
                invocation(navigationAwareDataContext);
        }
    }

    /// <summary>
    /// Finds the view that an address names among the region's views (by type name, the view or its data
    /// context accepting to be the target), or else creates it through the service locator and adds it.
    /// </summary>
    public class RegionNavigationContentLoader : IRegionNavigationContentLoader
    {
        private readonly IServiceLocator _serviceLocator;

        public RegionNavigationContentLoader(IServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        public object LoadContent(IRegion region, NavigationContext navigationContext)
        {
            if (region == null)
                throw new ArgumentNullException(nameof(region));
            if (navigationContext == null)
                throw new ArgumentNullException(nameof(navigationContext));

            var candidateTargetContract = GetContractFromNavigationContext(navigationContext);

            var acceptingCandidateView = GetCandidatesFromRegion(region, candidateTargetContract)
                .FirstOrDefault(view => IsNavigationTarget(view, navigationContext));
            if (acceptingCandidateView != null)
                return acceptingCandidateView;

            var newRegionItem = CreateNewRegionItem(candidateTargetContract);
            region.Add(newRegionItem);
            return newRegionItem;
        }

        protected virtual object CreateNewRegionItem(string candidateTargetContract)
        {
            object newRegionItem;
            try
            {
                newRegionItem = _serviceLocator.GetInstance<object>(candidateTargetContract);
            }
            catch (ActivationException e)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Cannot create navigation target {0}.", candidateTargetContract), e);
            }

            // A container that builds a bare object for an unknown name has not found the view.
            if (newRegionItem == null || newRegionItem.GetType() == typeof(object))
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.NavigationFailed, string.Empty, candidateTargetContract));
            return newRegionItem;
        }

        protected virtual string GetContractFromNavigationContext(NavigationContext navigationContext)
        {
            var candidateTargetContract = UriParsingHelper.GetTargetContract(navigationContext.Uri);
            if (string.IsNullOrEmpty(candidateTargetContract))
                throw new ArgumentException("The navigation address names no view.", nameof(navigationContext));
            return candidateTargetContract;
        }

        protected virtual IEnumerable<object> GetCandidatesFromRegion(IRegion region, string candidateNavigationContract)
        {
            return region.Views.Where(v =>
                string.Equals(v.GetType().Name, candidateNavigationContract, StringComparison.Ordinal) ||
                string.Equals(v.GetType().FullName, candidateNavigationContract, StringComparison.Ordinal));
        }

        private static bool IsNavigationTarget(object view, NavigationContext navigationContext)
        {
            if (view is INavigationAware navigationAware && !navigationAware.IsNavigationTarget(navigationContext))
                return false;

            if (!(view is FrameworkElement frameworkElement))
                return true;

            return !(frameworkElement.DataContext is INavigationAware dataContextNavigationAware) || dataContextNavigationAware.IsNavigationTarget(navigationContext);
        }
    }
}
