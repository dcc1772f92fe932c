/*
 * Base view model for container screens. The constructor resolves a view-model factory and an
 * event manager from the Unity container through the service locator, and subscribes to language
 * changes. Culture changes, subscriptions and dirty-flag collection are passed down to child view
 * models. Events are raised through the factory's event service behind a per-type reentrancy
 * guard, and handler failures are logged rather than rethrown. Navigation asks derived classes
 * through IsNavigationTarget and OnNavigatedTo, and the async form queues requests on one static
 * controller.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Common;
using static Pharmacy.Presentation.Container.Event.ContainerViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Pharmacy.Presentation.Container
{
    public abstract class ContainerViewModel : ViewModelService.ViewModel, IContainerViewModel, ILanguageAware
    {
        #region Field

        /// <summary>
        /// Static, so every container view model of every subclass shares this one queue for
        /// AsyncRequestNavigate requests.
        /// </summary>
        private static readonly QueueableController NavigationController = new QueueableController("ContainerViewModel.NavigationController", true, 0);

        private bool _loading;

        private readonly IViewModelFactoryService _viewModelFactory;

        #endregion

        #region Property

        /// <summary>
        /// While true, HandleDirtyFlag returns at once, so values assigned during navigation do not
        /// mark the view model dirty.
        /// </summary>
        public virtual bool Loading
        {
            get { return _loading; }
            set
            {
                _loading = value;

                RaisePropertyChanged(() => Loading);
            }
        }

        protected sealed override IViewModelFactoryService ViewModelFactory => _viewModelFactory;

        protected IEventManager EventManager { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// The LanguageChangedEvent subscription made here is only removed by Dispose(true); the
        /// finalizer path leaves it in place.
        /// </summary>
        protected ContainerViewModel(string name) : base(name)
        {
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();

            _viewModelFactory = container.Resolve<IViewModelFactoryService>();
            EventManager = container.Resolve<IEventManager>();

            EventManager.Subscribe<LanguageChangedEvent>(OnInternalLanguageChanged);
        }

        #endregion

        #region Raise Event

        /// <summary>
        /// Holds the event types this instance is currently raising. If a handler triggers another
        /// Raise of the same type, that nested call is dropped instead of recursing.
        /// </summary>
        private readonly ConcurrentDictionary<Type, object> _activeEventCollection = new ConcurrentDictionary<Type, object>();
        private readonly object _lockObject = new object();

        protected void Raise<TClass>(TClass eventToSend) where TClass : class, IEventSource
        {
            // Inactive view models raise nothing. RequestNavigate clears Active during Navigate
            // and Clear, so events fired while fields are being filled are swallowed.
            if (Active == false)
            {
                return;
            }

            var eventType = typeof(TClass);

            // The check and the insert share the lock, so two threads cannot both pass ContainsKey
            // for the same type. The second caller returns without raising.
            lock (_lockObject)
            {
                if (_activeEventCollection.ContainsKey(eventType))
                {
                    return;
                }

                _activeEventCollection.AddOrUpdate(eventType, eventToSend, (type, o) => eventToSend);
            }

            try
            {
                ViewModelFactory.EventService.Raise<ContainerViewModel, TClass>(this, eventToSend);
            }
            catch (TargetInvocationException ex)
            {
                var message = ex.Message;
                var stackTrace = new StringBuilder();

                if (ex.InnerException != null)
                {
                    message = ex.InnerException.GetType() + " : " + ex.InnerException.Message;
                    stackTrace.AppendFormat("{0}{1}", ex.InnerException.StackTrace, Environment.NewLine);
                }

                // A StackTrace skipping one frame starts at the method that called Raise, with
                // file information requested.
                GenerateStackTraceException(new StackTrace(1, true), stackTrace);
                ViewModelFactory.ViewModelContainer.Resolve<IApplicationLogger>().LogError(new EventJalsavanException(message, ex.InnerException, stackTrace.ToString()), ErrorCode.ThrownException, ViewModelFactory.ApplicationContext.ActiveUser);
            }
            finally
            {
                // Removing the type in finally lets later raises of the same type go through even
                // after a handler threw.
                lock (_lockObject)
                {
                    _activeEventCollection.TryRemove(eventType, out _);
                }
            }
        }

        #endregion

        #region Language change

        /// <summary>
        /// Sets the default culture for threads created afterwards, then runs the derived hook,
        /// then pushes the culture down to every child.
        /// </summary>
        private void OnInternalLanguageChanged(LanguageChangedEvent languageChangedEvent)
        {
            CultureInfo.DefaultThreadCurrentCulture = languageChangedEvent.CultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = languageChangedEvent.CultureInfo;

            OnLanguageChange(languageChangedEvent.CultureInfo);

            ChildViewModelCollection.ForEach(viewModel => ((ILanguageAware)viewModel).LanguageChange(languageChangedEvent.CultureInfo));
        }

        #endregion

        #region DirtyFlag

        /// <summary>
        /// Raises the SupportDirtyProperty change each time. It records the property name only when
        /// SupportDirtyProperty is true, but sends the DirtyEvent either way, subject to the Active
        /// check and guard in Raise.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            if (Loading)
            {
                return;
            }

            RaisePropertyChanged(() => SupportDirtyProperty);

            if (SupportDirtyProperty)
            {
                base.HandleDirtyFlag(propertyName);
            }

            Raise(new DirtyEvent(this, propertyName));
        }

        /// <summary>
        /// A DirtyEvent received here is raised again from this container, so dirty notices from
        /// children move up the tree.
        /// </summary>
        protected override void HandleDirtyFlag(DirtyEvent obj)
        {
            Raise(obj);
        }

        #endregion

        #region Property

        private bool _isRequiredFieldVisible;

        public bool IsRequiredFieldVisible
        {
            get { return _isRequiredFieldVisible; }
            set
            {
                _isRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The Disposed check makes repeated calls do nothing. From the finalizer (disposing false)
        /// only the flag is set, because managed objects such as the event manager may already be
        /// finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Subclass cleanup runs before the language handler is removed.
                    DisposeAdditionalComponents();

                    EventManager.Unsubscribe<LanguageChangedEvent>(OnInternalLanguageChanged);

                    Unsubscribe(this);
                }

                Disposed = true;
            }
        }

        protected virtual void DisposeAdditionalComponents()
        {
        }

        ~ContainerViewModel()
        {
            Dispose(disposing: false);
        }

        #endregion

        #region InternalNavigationParameter

        /// <summary>
        /// Packs both navigation arguments into one object so the request can be queued as a
        /// single-argument Func.
        /// </summary>
        public class InternalNavigationParameter
        {
            public NavigationRequestType RequestType;
            public ViewParameterCollection ParameterCollection;
        }

        #endregion

        protected bool Disposed;

        private NavigationResult InternalRequestNavigate(InternalNavigationParameter parameter)
        {
            return RequestNavigate(parameter.RequestType, parameter.ParameterCollection);
        }

        #region INavigationService 구현

        /// <summary>
        /// Returns a failed result with no payload when this view model is not the target. Navigate
        /// and Clear turn off Active, set Loading and clear dirty flags before OnNavigatedTo runs,
        /// so events and dirty marks raised while loading are suppressed. The finally block sets
        /// Active true and Loading false for every request type that reaches it, including types
        /// that never changed them.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            try
            {
                if (!IsNavigationTarget(requestType, parameterCollection))
                {
                    return new NavigationResult(false, null);
                }

                if (requestType == NavigationRequestType.Navigate || requestType == NavigationRequestType.Clear)
                {
                    /* focused 이벤트가 발생하는 것을 막기 위해 Active를 false 시킴 */
                    Active = false;
                    Loading = true;
                    ClearDirtyFlags();
                }

                NavigationResult result;

                try
                {
                    result = OnNavigatedTo(requestType, parameterCollection);
                }
                finally
                {
                    Active = true;
                    Loading = false;
                }

                return result;
            }
            catch (RequestNavigateDeprecatedException ex)
            {
                // Only this exception type is logged before rethrowing; any other exception leaves
                // the method unlogged.
                ViewModelFactory.ViewModelContainer.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.ThrownException, ViewModelFactory.ApplicationContext.ActiveUser);

                throw;
            }
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            var parameter = new InternalNavigationParameter
            {
                RequestType = requestType,
                ParameterCollection = parameterCollection
            };

            // The controller later calls InternalRequestNavigate with the parameter and hands the
            // NavigationResult to the callback.
            NavigationController.Enqueue(parameter,
                    new Func<InternalNavigationParameter, NavigationResult>(InternalRequestNavigate),
                    navigationResultCallback
                );
        }

        /// <summary>
        /// Defaults to false, so a subclass that does not override this never navigates, and
        /// RequestNavigate returns a failed result.
        /// </summary>
        protected virtual bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return false;
        }

        /// <summary>
        /// Only reached after IsNavigationTarget returns true, and runs with Active off and Loading
        /// on for Navigate and Clear.
        /// </summary>
        protected virtual NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return new NavigationResult(false, null);
        }

        #endregion

        /// <summary>
        /// Walks the tree depth first: child persistence view models add their entries before this
        /// one adds its own under UniqueName. Grid item and group view models are skipped even when
        /// they support persistence.
        /// </summary>
        public virtual void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
            if (ChildViewModelCollection.Any())
            {
                ChildViewModelCollection.ForEach(containerViewModel =>
                {
                    if (containerViewModel is IPersistenceService persistenceViewModel
                        && containerViewModel is IGridViewItemModel == false
                        && containerViewModel is IGroupViewModel == false)
                    {
                        persistenceViewModel.GetDirtyFlagCollection(compositeCollection);
                    }
                });
            }

            compositeCollection.DirtyFlags.Add(UniqueName, GetDirtyFlagCollection());
        }

        /// <summary>
        /// Copies DirtyProperties into a new list so callers do not share the live collection; with
        /// no dirty properties the result is an empty list.
        /// </summary>
        public List<string> GetDirtyFlagCollection()
        {
            var collection = new String[DirtyProperties.Count];
            DirtyProperties.CopyTo(collection, 0);

            return new List<string>(collection);
        }

        /// <summary>
        /// Returns on null. A non-empty NoteDetails sequence is replaced by an array holding the
        /// same items, and an empty one is left as it is.
        /// </summary>
        protected static void SelectLocalNote(NoteDataContract note)
        {
            if (note is null)
            {
                return;
            }

            if (note.NoteDetails.Any())
            {
                note.NoteDetails = note.NoteDetails.ToArray();
            }
        }

        #region ILanguageAware

        /// <summary>
        /// Same steps as OnInternalLanguageChanged, but called directly by a parent container, so
        /// the culture change travels down the whole child tree.
        /// </summary>
        public void LanguageChange(CultureInfo culture)
        {
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            OnLanguageChange(culture);

            ChildViewModelCollection.ForEach(viewModel => ((ILanguageAware)viewModel).LanguageChange(culture));
        }

        #endregion

        #region Subscribe / Unsubscribe Event Handler

        /// <summary>
        /// Only forwards to the children. An override that adds its own subscriptions should still
        /// call the base method so children are reached.
        /// </summary>
        public virtual void Subscribe()
        {
            ChildViewModelCollection.ForEach(c => c.Subscribe());
        }

        public virtual void Unsubscribe()
        {
            ChildViewModelCollection.ForEach(c => c.Unsubscribe());
        }

        #endregion
    }
}
