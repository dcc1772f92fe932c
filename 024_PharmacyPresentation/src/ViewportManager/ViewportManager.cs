/*
 * Turns a view identifier into a displayed view and reports which view is active. RequestNavigate
 * gets ViewProperties from the pharmacy view provider and picks one of three display paths: a
 * modal window, a popup Window, or Prism region navigation. Region navigation is split in two
 * steps: DisplayView stores the parameter collection in _dictionnary under the view's ParamKey,
 * and NavigationCallback reads it back after Prism finishes. NavigationCallback then records the
 * view per region in CurrentView, hands the parameters to the view model, and publishes
 * ViewActivateEvent. RequestInteraction does something different: it refreshes the view already in
 * a region instead of navigating. All view work is sent to the dispatcher captured in the
 * constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.Client.Security;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Exception;
using Infrastructure.WPF;
using Infrastructure.WPF.Navigation;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewportManager
{
    [Guid("2D2E42BC-1BF7-4CAC-A704-C9E81A12A399")]
    public class ViewportManager : IViewportManager
    {
        #region Private Members

        /// <summary>
        /// Dispatcher of the thread that constructs the manager; RequestInteraction and
        /// RequestNavigate send their view work to it.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        private readonly IEventManager _eventManager;
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IViewFactory _viewFactory;
        /// <summary>
        /// Holds each region navigation's parameter collection between DisplayView and
        /// NavigationCallback, keyed by ViewProperties.ParamKey.
        /// </summary>
        private readonly ConcurrentDictionnary<ViewParameterCollection> _dictionnary;
        /// <summary>
        /// DisplayView casts the value stored under this key to Guid; a value that is not a Guid
        /// throws inside its try block and is only logged.
        /// </summary>
        private const string ViewPortManagerEntityIdentifier = "ViewPortManager_EntityIdentifier";
        #endregion
        #region Handling Popup

        /// <summary>
        /// Open single-instance popups keyed by view type. An entry is added when such a popup is
        /// created and removed when it closes, so a repeated request for the same type reuses the
        /// visible window.
        /// </summary>
        private ConcurrentDictionary<Type, Window> _singleInstancePopupCollection = new ConcurrentDictionary<Type, Window>();
        #endregion

        #region Public Members

        /// <summary>
        /// Maps a region name to the identifier and view model last shown there. SetActiveView
        /// overwrites the entry, so only the latest view per region is kept. RequestNavigate reads
        /// the "ShellViewportRegion" entry to avoid reopening the same entity.
        /// </summary>
        public Dictionary<string, Tuple<ViewportViews, IViewModel>> CurrentView { get; set; }


        /// <summary>
        /// Matches by enum name with string ==, which is ordinal and case-sensitive: "PatientRead"
        /// gives true, "patientread" gives false, and null or empty gives false.
        /// </summary>
        public static bool IsPatientView(string viewKey)
        {
            if (string.IsNullOrEmpty(viewKey))
            {
                return false;
            }
            return PatientViews.Any(v => v.ToString() == viewKey);
        }

        /// <summary>
        /// Same matching as IsPatientView, but against the patient views plus the two transaction
        /// views.
        /// </summary>
        public static bool IsViewSupportShowingHeaderTab(string viewKey)
        {
            if (string.IsNullOrEmpty(viewKey))
            {
                return false;
            }
            return ViewsWhoSupportShowingHeaderTab.Any(v => v.ToString() == viewKey);
        }
        #endregion



        #region Constructor
        public ViewportManager(IEventManager eventManager, IUnityContainer container,
            IRegionManager regionManager, IViewFactory viewFactory)
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
            _container = container;
            _regionManager = regionManager;
            _viewFactory = viewFactory;
            _eventManager = eventManager;
            _dictionnary = new ConcurrentDictionnary<ViewParameterCollection>();
            CurrentView = new Dictionary<string, Tuple<ViewportViews, IViewModel>>();
        }
        #endregion

        #region NavigateTo Methods

        /// <summary>
        /// This method get the last view from the region, which is the latest entry in journal
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        private static string GetLastViewUri(IRegion region)
        {
            if (region == null)
            {
                return null;
            }
            // The journal's current entry is the most recent navigation in the region; a region
            // with no entry yet yields null.
            var uri = region.NavigationService.Journal.CurrentEntry != null ? region.NavigationService.Journal.CurrentEntry.Uri : null;

            if (uri == null)
            {
                return null;
            }
            // Drops the query part, e.g. "PatientReadView?id=5" becomes "PatientReadView".
            // RequestInteraction compares this text with the view type name.
            return uri.OriginalString.Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
        }

        private static object GetViewFromRegion(IRegion region, string viewName)
        {
            if (region == null || region.Views == null)
            {
                throw new NullReferenceException(
                    $"View {viewName} does not exist in region{(region == null ? string.Empty : " " + region.Name)}.");
            }

            // Compares the runtime type's short name, without namespace, and takes the first
            // match. A region with no such view gives null, while a missing region or view
            // collection throws above.
            return region.Views.Where(view => view.GetType().Name.Equals(viewName)).FirstOrDefault();
        }

        private void SetActiveView(ViewProperties viewInfo, IViewModel viewModel)
        {
            Tuple<ViewportViews, IViewModel> activeView = new Tuple<ViewportViews, IViewModel>(viewInfo.ViewIdentifierType, viewModel);

            // Adds the entry on the region's first use and replaces it afterwards, keeping one
            // entry per region.
            if (!CurrentView.ContainsKey(viewInfo.RegionName))
                CurrentView.Add(viewInfo.RegionName, activeView);
            else CurrentView[viewInfo.RegionName] = activeView;
        }

        #endregion

        #region IViewportManager members
        public bool RequestInteraction(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection)
        {

            // Uses the injected view factory, not the pharmacy view provider that RequestNavigate
            // uses.
            ViewProperties viewProperties = _viewFactory.GetViewProperties(viewIdentifier);

            if (viewProperties == null)
            {
                throw new NullReferenceException(string.Format("Unable to open {0}", viewIdentifier));
            }

            if (parameterCollection == null)
            {
                parameterCollection = new ViewParameterCollection();
            }

            var region = _regionManager.Regions.ContainsRegionWithName(viewProperties.RegionName)
                ? _regionManager.Regions[viewProperties.RegionName]
                : null;

            var lastUri = GetLastViewUri(region);

            // True when the region has no current entry or its current entry is another view. For
            // example, a last URI of "PatientReadView" with target type PatientReadView gives
            // false.
            parameterCollection.Add(ViewportManagerActiveView, lastUri == null || !lastUri.Equals(viewProperties.ViewType.Name));
            parameterCollection.Add(ViewportManagerViewProperties, viewProperties);

            // Region views are UI objects, so the lookup is sent through the dispatcher. At
            // Background priority, pending higher-priority dispatcher work runs first.
            Func<IViewModelNavigationService> getInteractionFunc = () => ((FrameworkElement)GetViewFromRegion(region, viewProperties.ViewType.Name)).DataContext as IViewModelNavigationService;

            var dataContext = _dispatcher.Invoke(getInteractionFunc, DispatcherPriority.Background
            );

            // Only a DataContext implementing IViewModelNavigationService gets the Refresh
            // request; the method returns true either way.
            if (dataContext != null)
                dataContext.RequestNavigate(NavigationRequestType.Refresh, parameterCollection);

            return true;
        }

        /// <summary>
        /// Change current view
        /// </summary>
        /// <param name="viewIdentifier">View to open</param>
        /// <param name="parameterCollection">View Parameters</param>
        /// <param name="entityIdentifier">Identifier of the entity displayed by the view</param>
        /// <returns>Boolean indicating if operation succeeded</returns>
        public bool RequestNavigate(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection = null, Guid entityIdentifier = default(Guid))
        {
            // A null collection marks a first opening, and only then is the same-entity check
            // below applied.
            var isFirstOpeningApp = parameterCollection == null;

            Tuple<ViewportViews, IViewModel> lastApp = null;

            if (CurrentView.ContainsKey("ShellViewportRegion"))
            {
                lastApp = CurrentView["ShellViewportRegion"];
            }

            if (parameterCollection == null)
            {
                parameterCollection = new ViewParameterCollection();
            }

            // The provider receives the collection and the entity identifier while building the
            // properties.
            ViewProperties viewProperties = PharmacyServiceProvider.GetInstance()
                .ViewProvider.GetViewProperties(viewIdentifier, parameterCollection, entityIdentifier);

            if (viewProperties == null)
            {
                throw new NullReferenceException(string.Format("Unable to open {0}", viewIdentifier));
            }

            //try open the same app and do not reopen it..
            if (lastApp != null && isFirstOpeningApp)
            {
                // Skips navigation when the shell region already shows this identifier for the
                // same non-empty entity. For example, PatientRead for a given patient Guid,
                // requested again with that Guid, returns false.
                if (lastApp.Item1.Equals(viewIdentifier)
                    && entityIdentifier != Guid.Empty
                    && lastApp.Item2 != null
                    && lastApp.Item2.KeyIdentifier == entityIdentifier)
                {
                    return false;
                }
            }

            // Views targeting this region are not displayed by this method; the request returns
            // false.
            if (viewProperties.RegionName == "ProfessionalServiceNotesRegion")
            {
                return false;
            }


            Func<bool> DisplayWindow;

            // The ModalViewProperties test comes first, so a modal subtype takes the modal path
            // even if its Popup bit is set.
            if (viewProperties is ModalViewProperties)
            {
                DisplayWindow = () => DisplayModalView(viewProperties as ModalViewProperties, parameterCollection);
            }
            else if ((viewProperties.WindowExtraStyles & ViewProperties.EnumWindowExtraStyle.Popup)
                     == ViewProperties.EnumWindowExtraStyle.Popup)
            {
                DisplayWindow = () => DisplayPopup(viewProperties, parameterCollection);


            }
            else
            {
                // Region navigation reports true at once; its real outcome is handled later in
                // NavigationCallback.
                DisplayWindow = () =>
                {
                    DisplayView(viewProperties, parameterCollection);
                    return true;
                };
            }

            // The chosen display delegate goes to the captured dispatcher at Normal priority, and
            // the method returns what RunInUiThread returns for it.
            return _dispatcher.RunInUiThread(DisplayWindow, DispatcherPriority.Normal);
        }

        protected virtual void NavigationCallback(Microsoft.Practices.Prism.Regions.NavigationResult navigationResult, Guid entityIdentifier, Guid paramKey)
        {
            // A null or false result is logged together with Prism's navigation error, and no view
            // is activated.
            if (navigationResult.Result == null || !navigationResult.Result.Value)
            {
                LogNavigationException($"Navigation exception when try to navigate to this uri : " +
                                       $"\"{navigationResult.Context.Uri}\".  See inner exception for more detail.", navigationResult.Error);
                return;
            }

            // Reads the collection that DisplayView stored under the same key.
            var parameters = _dictionnary[paramKey];
            if (parameters == null)
            {
                return;
            }

            try
            {
                var viewProperties = parameters[ViewportManagerViewProperties] as ViewProperties;
                if (viewProperties == null)
                {
                    return;
                }
                var currentView = GetViewFromRegion(navigationResult.Context.NavigationService.Region, viewProperties.ViewType.Name);
                var viewModel = ((FrameworkElement)currentView).DataContext as IViewModelNavigationService;
                // Recorded before the view model handles navigation, so CurrentView names this
                // view even while the asynchronous request is pending.
                SetActiveView(viewProperties, viewModel as IViewModel);

                if (viewModel != null)
                {
                    // The view model receives the parameters as a Navigate request. When it
                    // finishes, ViewActivateEvent is published with CanRefreshRibbon set to true.
                    viewModel.AsyncRequestNavigate(NavigationRequestType.Navigate, parameters,
                        (result) =>
                        {
                            PublishActiveView(currentView, viewProperties, true);
                        });
                }
                else
                {
                    // Views without a navigating view model are set up through the InitializeView
                    // delegate instead.
                    if (viewProperties.InitializeView != null)
                    {
                        viewProperties.InitializeView(currentView, parameters);
                    }
                }
                // Stored on the ViewProperties so that PublishActiveView puts the entity
                // identifier on the event.
                viewProperties.EntityIdentifier = entityIdentifier;
                // Publishes a second event, with CanRefreshRibbon false, only when the
                // collection's active-view flag equals true.
                if (parameters[ViewportManagerActiveView].Equals(true))
                {
                    PublishActiveView(currentView, viewProperties);
                }
            }
            catch (Exception exception)
            {
                LogNavigationException($"An exception occur when initialize view inside the navigation callback for this uri : " +
                                       $"{navigationResult.Context.Uri}.  See inner exception for more detail.",
                    exception);
            }
            finally
            {
                // Once the try block is entered, the stored collection is removed whether
                // initialization succeeds or throws.
                _dictionnary.Remove(paramKey);
            }
        }

        private void LogNavigationException(string message, Exception exception)
        {
            try
            {
                // Logging needs the current user from the service locator. If building or logging
                // the wrapped exception fails, the catch logs the raw exception instead.
                var user = ServiceLocator.Current.GetInstance<IUserContextManager>().Current;

                // A parameterless StackFrame describes the method that creates it, so the location
                // text names this logging method.
                var frame = new StackFrame();
                var method = frame.GetMethod();
                var exceptionLog = new EventJalsavanException(message, exception,
                    $" at {(method != null && method.DeclaringType != null ? method.DeclaringType.FullName : string.Empty)}." +
                    $"{(method != null ? method.Name : string.Empty)}{Environment.NewLine}");
                ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(exceptionLog, ErrorCode.General, user);
            }
            catch
            {
                var user = ServiceLocator.Current.GetInstance<IUserContextManager>().Current;
                ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(exception, ErrorCode.General, user);
            }
        }
        protected virtual bool DisplayModalView(ModalViewProperties viewProperties, ViewParameterCollection parameterCollection)
        {
            // Resolves a modal window service from the container on each call. It passes the view
            // type and the resolver overrides, or an empty array when OverrideParameters is null.
            return _container.Resolve<IModalWindow>().ShowModalWindow(viewProperties.ViewType, viewProperties.OverrideParameters != null ? viewProperties.OverrideParameters(parameterCollection) : new ResolverOverride[0]);
        }

        protected virtual void DisplayView(ViewProperties viewProperties, ViewParameterCollection parameterCollection)
        {
            try
            {
                Guid paramKey = viewProperties.ParamKey;
                // Stored before navigation starts so that the callback can find these parameters
                // by paramKey.
                _dictionnary.Add(paramKey, parameterCollection);
                var currentView = GetViewFromRegion(_regionManager.Regions.ContainsRegionWithName(viewProperties.RegionName)
                    ? _regionManager.Regions[viewProperties.RegionName] : null, viewProperties.ViewType.Name);

                Guid entityIdentifier = (Guid)parameterCollection[ViewPortManagerEntityIdentifier];

                // The existing instance of the target view is told it is being left before its
                // DataContext is replaced for the new entity.
                NavigationAwareService.InvokeNavigationAware(currentView, navigationInterface => navigationInterface.OnNavigatedFrom(null));

                var dataContext = PharmacyServiceProvider.GetInstance().ViewModelProvider.GetViewModel(viewProperties, entityIdentifier);
                // When the provider returns null, the view keeps its current DataContext.
                if (dataContext != null)
                {
                    ((FrameworkElement)currentView).DataContext = dataContext;
                }

                // The callback captures entityIdentifier and paramKey, linking Prism's result back
                // to this call.
                _regionManager.RequestNavigate(viewProperties.RegionName, viewProperties.Uri,
                    r => NavigationCallback(r, entityIdentifier, paramKey));



            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so RequestNavigate still returns true for
                // this path.
                var user = ServiceLocator.Current.GetInstance<IUserContextManager>()
                              .Current;


                ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(e,
                    ErrorCode.General, user);

            }
        }

        private bool DisplayPopup(ViewProperties viewProperties, ViewParameterCollection parameterCollection)
        {
            try
            {
                // Popup alone (0x1) gives false here; SingleInstance (0x3) gives true.
                var singleInstance = (viewProperties.WindowExtraStyles & ViewProperties.EnumWindowExtraStyle.SingleInstance)
                    == ViewProperties.EnumWindowExtraStyle.SingleInstance;

                Window currentWindow;

                // A new window is built when the view is not single-instance, no window of its
                // type is tracked, or the tracked one is hidden.
                if (!singleInstance || _singleInstancePopupCollection.All(popup => popup.Key != viewProperties.ViewType)
                    || !_singleInstancePopupCollection[viewProperties.ViewType].IsVisible)
                {
                    // Resolution that does not produce a Window yields null, and the method then
                    // returns false.
                    currentWindow =
                        _container.Resolve(viewProperties.ViewType,
                            viewProperties.OverrideParameters != null ? viewProperties.OverrideParameters(parameterCollection) : new ResolverOverride[0])
                                      as Window;

                    if (currentWindow != null && singleInstance)
                    {
                        // The new window replaces any tracked hidden window of the same type.
                        _singleInstancePopupCollection.AddOrUpdate(viewProperties.ViewType, currentWindow,
                            ((Type type, Window window) => currentWindow));

                        currentWindow.Closing += ((sender, args) =>
                        {
                            currentWindow.Closing -= null;
                            // The entry is removed by the window's runtime type when it starts
                            // closing.
                            _singleInstancePopupCollection.TryRemoveWithRetries(currentWindow.GetType());
                        });
                    }                    
                }
                else
                {
                    currentWindow = _singleInstancePopupCollection[viewProperties.ViewType];
                }

                if (currentWindow == null)
                {
                    return false;
                }

                // Hidden windows are shown; visible ones are restored from minimized and brought
                // forward.
                if (!currentWindow.IsVisible)
                {
                    currentWindow.Show();
                }
                else
                {
                    currentWindow.WindowState = WindowState.Normal;
                    currentWindow.Activate();
                }

                // Runs after the window is shown; OnNavigatedTo follows, so views see their
                // parameters before that notification.
                if (viewProperties.InitializeView != null)
                {
                    viewProperties.InitializeView(currentWindow, parameterCollection);
                }
				NavigationAwareService.InvokeNavigationAware(currentWindow, navigationInterface => navigationInterface.OnNavigatedTo(null));
				return true;
            }
            catch (Exception)
            {

                // Any exception makes the popup request return false without logging.
                return false;
            }

        }

        protected virtual void PublishActiveView(object view, ViewProperties viewProperties, bool canRefreshRibbon = false)
        {
            // Subscribers learn the view, its key as the enum name, its footer and context
            // settings, and the entity it shows.
            _eventManager.Publish(new ViewActivateEvent()
            {
                HasFooter = viewProperties.HasFooter,
                ViewKey = viewProperties.ViewIdentifierType.ToString(),
                View = view,
                ViewContext = viewProperties.ViewContext,
                CanRefreshRibbon = canRefreshRibbon,
                EntityIdentifier = viewProperties.EntityIdentifier,
            });
        }
        #endregion

        #region patient views
        /// <summary>
        /// Views that IsPatientView recognizes.
        /// </summary>
        private static readonly ViewportViews[] PatientViews =
        {
            ViewportViews.PatientRead,
            ViewportViews.PrescriptionRead,
            ViewportViews.ProfessionalServices,
            ViewportViews.NoteBrowser,
            ViewportViews.PatientMessages,
            ViewportViews.LabTests,
            ViewportViews.CarePlanNote,
            ViewportViews.WorkOrdersView,
            ViewportViews.CompliancePack,
            ViewportViews.ProfessionalServiceNoteBrowser
        };

        /// <summary>
        /// Union keeps the patient views in order, appends the two transaction views, and drops
        /// duplicates.
        /// </summary>
        private static readonly ViewportViews[] ViewsWhoSupportShowingHeaderTab = PatientViews.Union(new[]{
            ViewportViews.BalanceOwingTransactions,
            ViewportViews.AutomaticDispensersTransactions,
        }).ToArray();
        #endregion
        #region Constants

        /// <summary>
        /// Parameter keys under which the active-view flag and the ViewProperties travel inside the
        /// collection.
        /// </summary>
        private const string ViewportManagerActiveView = "ViewPortManager_ActiveView";
        private const string ViewportManagerViewProperties = "ViewPortManager_ViewProperties";
        #endregion
    }
}
