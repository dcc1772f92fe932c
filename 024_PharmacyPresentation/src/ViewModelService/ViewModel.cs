using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.DataContract.Common;
using DirtyEvent = Pharmacy.Presentation.Container.Event.ContainerViewModelEvent.DirtyEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Interfaces;
using System.Configuration;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.ViewModelService
{
    /// <summary>
    /// Base class for view models
    /// </summary>
    public abstract class ViewModel : NotificationObject, IViewModel, IEventSourceIdentifier, IDirtyFlagAware, IValidationErrorAware, INavigationAware, IValidationNotyfierAware, INotifyDataErrorInfo, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Child view model collection
        /// </summary>
        private readonly List<IContainerViewModel> _childViewModelCollection;

        private bool _isInError;
        private IValidationErrorEvent _detailValidationError;

        protected bool MustValidateOnClientSide;

        private readonly ConcurrentList<string> _dirtyFlags;

        private ViewState _viewState;
        #endregion

        public string Identifier { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The unique name for the control, the name prefix by the identifier
        /// </summary>
        public string UniqueName
        {
            // Example: Name "Patient" gives "Patient_" followed by the 32 hex digits of
            // Identifier, which has no hyphens because of the "N" format.
            get { return $"{Name}_{Identifier}"; }
        }

        /// <summary>
        /// Identifier will be used for notifications
        /// </summary>
        protected ViewModel() : this(string.Empty)
        {
        }

        protected readonly Dictionary<string, ConcurrentList<string>> _errors = new Dictionary<string, ConcurrentList<string>>();

        protected abstract IViewModelFactoryService ViewModelFactory { get; }

        protected Dispatcher Dispatcher { get; private set; }

        protected List<IContainerViewModel> ChildViewModelCollection
        {
            get { return _childViewModelCollection; }
        }

        protected ViewModel(string name)
        {
            // View models start active.
            Active = true;

            // The application dispatcher is used when a WPF Application exists; otherwise the
            // dispatcher of the constructing thread is used.
            if (Application.Current != null)
            {
                Dispatcher = Application.Current.Dispatcher;
            }
            else
            {
                Dispatcher = Dispatcher.CurrentDispatcher;
            }

            Identifier = Guid.NewGuid().ToString("N");
            Name = name;

            // Initialize the dirty Flag collection
            _dirtyFlags = new ConcurrentList<string>();
            DirtyProperties = new ObservableConcurrentCollection<string>(_dirtyFlags);

            _childViewModelCollection = new List<IContainerViewModel>();
        }

        public bool IsInError
        {
            get { return _isInError; }
            set
            {
                // Only a change from true to false clears the error detail, so setting false
                // twice, or setting true, keeps the last DetailValidationError.
                if (_isInError != value && value == false)
                {
                    //Reset if we are in error, and if the new value is false
                    DetailValidationError = null;
                }
                _isInError = value;
                RaisePropertyChanged(() => IsInError);
            }
        }

        public virtual IValidationErrorEvent DetailValidationError
        {
            get { return _detailValidationError; }
            private set
            {
                _detailValidationError = value;
                RaisePropertyChanged(() => DetailValidationError);

            }
        }

        public virtual void ValidationError(IValidationErrorEvent obj)
        {
            IsInError = true;
            DetailValidationError = obj;
        }

        public void AddError(string propertyName, string error)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return;
            }

            // Replaces any earlier messages for the property with this single one. The XML
            // line-feed reference is turned into a real line break for display.
            _errors[propertyName] = new ConcurrentList<string>()
            {
                error.Replace("&#x0a;", Environment.NewLine)
            };
            // ErrorsChanged is raised on the UI thread because WPF bindings listen to it.
            Dispatcher.LaunchInUiThread(() => RaiseErrorFor(propertyName));

        }

        public void ClearErrors()
        {
            // Keys are copied first because RemoveError removes entries from _errors while they
            // are enumerated.
            var propertyNames = _errors.Select(e => e.Key).ToList();
            if (propertyNames.Any())
            {
                foreach (var propertyName in propertyNames)
                {
                    RemoveError(propertyName);
                }
            }

        }

        public bool RemoveError(string propertyName)
        {
            if (propertyName != null && _errors.ContainsKey(propertyName))
            {
                _errors.Remove(propertyName);

                Dispatcher.LaunchInUiThread(() => RaiseErrorFor(propertyName));
                return true;
            }
            return false;
        }


        public virtual System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null && _errors.ContainsKey(propertyName))
            {
                return _errors[propertyName];
            }

            // Null, not an empty sequence, is returned for properties without errors.
            return null;
        }

        public virtual bool HasErrors
        {
            get { return _errors.Any(); }
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected virtual void RaiseErrorFor(string propertyName)
        {
            // The handler is copied so that an unsubscribe between the check and the call cannot
            // leave it null.
            var handler = this.ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Test if the Dispensary is Activated for all Pharmacies
        /// </summary>
        public bool IsDisActivated
        {
            get { return ViewModelFactory.ApplicationContext.IsDisActivated(); } 
        }

        public bool IsDisBaseActivated
        {
            get { return ViewModelFactory.ApplicationContext.IsDisBaseActivated(); }
        }

        /// <summary>
        /// Test if the Dispensary is Activated for Alberta
        /// </summary>
        public bool IsAlbertaDisActivated
        {
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Alberta); }
        }

        /// <summary>
        /// Test if the Dispensary is Activated for Quebec
        /// </summary>
        public bool IsQuebecDisActivated
        {
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec); }
        }

        /// <summary>
        /// Test if the Dispensary is Activated for Newfoundland & Labrador
        /// </summary>
        public bool IsNewfoundlandAndLabradorDisActivated
        {
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.NewfoundlandAndLabrador); }
        }

        /// <summary>
        /// Test if the current Pharmacy is in Quebec
        /// </summary>
        public bool IsQuebec
        {
            get { return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec; }
        }

        /// <summary>
        /// Test if the ElectronicRx feature is activated
        /// </summary>
        public bool IsElectronicRxEnabled
        {
            get { return ViewModelFactory.ApplicationContext.IsElectronicRxEnabled(); }
        }

        /// <summary>
        /// Return whether the ClinicalServicePortal is enabled for the current application instance
        /// </summary>
        public bool IsClinicalServicePortalEnabled
        {
            get
            {
                bool isClinicalServicePortalEnabled;
                bool.TryParse(ConfigurationManager.AppSettings["DisplayVigilancePortal"], out isClinicalServicePortalEnabled);
                // A missing or unparsable setting reads as false. Ontario and Quebec always enable
                // the portal, whatever the setting says.
                return isClinicalServicePortalEnabled || ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Ontario || ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec;
            }
        }

        public virtual bool IsRequiredFieldVisible
        {
            get { return false; }
        }

        public bool Active { get; set; }

        /// <summary>
        /// Name of the property the expression reads: () => Status gives "Status".
        /// </summary>
        protected string ExtractPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
        {
            return PropertySupport.ExtractPropertyName(propertyExpression);
        }

        protected Lazy<T> GetViewModelFactory<T>(bool raiseDirtyEvent = true, params global::Unity.Resolution.ResolverOverride[] dependencies) where T : class, IContainerViewModel
        {

            // The child is resolved and added to ChildViewModelCollection on the first read of
            // Value, not when this method is called. A null result is neither added nor
            // subscribed.
            return new Lazy<T>(() =>
            {
                var viewModelFactory = ViewModelFactory.GetViewModelFactory<T>(dependencies);
                if (viewModelFactory != null)
                {
                    _childViewModelCollection.Add(viewModelFactory);
                    if (raiseDirtyEvent)
                    {
                        // Binds to the HandleDirtyFlag(DirtyEvent) overload, which does nothing
                        // here; derived view models override it to react to child edits.
                        Subscribe<DirtyEvent>(viewModelFactory, HandleDirtyFlag);

                    }
                }
                return viewModelFactory;
            });
        }

        /// <summary>
        /// Assign the dataContract with the first not null dataContract in list... or with the DefaultValue
        /// </summary>
        /// <typeparam name="TDataContract"></typeparam>
        /// <param name="persistenceService">persistence service</param>
        /// <param name="dataContract">datacontract to fill</param>
        /// <param name="defaultValue">the default value to set if there is no dataContract filled</param>
        protected void AssignDataContext<TDataContract>(IPersistenceService<TDataContract> persistenceService, ref TDataContract dataContract, TDataContract defaultValue) where TDataContract : class
        {
            if (persistenceService == null)
            {
                // With no persistence service the default value is used. The other overload leaves
                // dataContract unchanged in that case.
                dataContract = defaultValue;
                return;
            }

            AssignDataContext(persistenceService, ref dataContract);
        }

        protected void AssignDataContext<TDataContract>(IPersistenceService<TDataContract> persistenceService, ref TDataContract dataContract) where TDataContract : class
        {
            if (persistenceService != null)
            {
                persistenceService.AssignDataContext(ref dataContract);
            }
        }

        #region Dirty Flags Methods

        public virtual void HandleDirtyFlag(string propertyName)
        {

            // AddDirtyFlag returns true when the property was already flagged, so client-side
            // validation is switched on only when a property first becomes dirty.
            if (AddDirtyFlag(propertyName))
            {
                return;
            }

            MustValidateOnClientSide = true;
        }

        /// <summary>
        /// Can this property be managed within the context of DirtyProperties
        /// </summary>
        public bool SupportDirtyProperty
        {
            get
            {
                // Dirty tracking applies only to the Edit, MultipleEdit and MultipleAdd states.
                return ViewState == ViewState.Update || ViewState == ViewState.MultipleEdit || ViewState == ViewState.MultipleAdd;
            }
        }

        public ObservableConcurrentCollection<string> DirtyProperties { get;  set; }

        /// <summary>
        /// The dirty flag presence using the collection dirty flag
        /// </summary>
        public virtual bool IsDirty
        {
            // A null collection and an empty one both count as clean.
            get { return !((DirtyProperties == null) || (DirtyProperties.Count == 0)); }
        }

        /// <summary>
        /// Boolean checking if a changedproperty is dirty
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        /// <returns>true if this is in dirty flag collection</returns>
        protected bool IsPropertyDirty(string propertyName)
        {
            return _dirtyFlags.Contains(propertyName);
        }

        /// <summary>
        /// Add the dirty property data flag to the collection ALWAYS
        /// </summary>
        /// <param name="propertyName">property name to add</param>
        protected bool AddDirtyFlag(string propertyName)
        {
            if (IsPropertyDirty(propertyName))
            {
                return true;
            }

            _dirtyFlags.Add(propertyName);
            ReloadDirtyPropertiesCollection();

            return false;
        }

        /// <summary>
        /// Reload all dirtyProperties
        /// </summary>
        private void ReloadDirtyPropertiesCollection(bool init = false)
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                // A new collection instance is built on the UI thread on each change. Bindings
                // therefore receive a new reference, and the notification is skipped only when
                // init is true.
                DirtyProperties = new ObservableConcurrentCollection<string>(_dirtyFlags);
                if (!init)
                {
                    RaisePropertyChanged(() => DirtyProperties);
                }
            });
        }

        /// <summary>
        /// Handler dirty flag event
        /// </summary>
        /// <param name="obj">dirty event arg</param>
        protected virtual void HandleDirtyFlag(DirtyEvent obj)
        {

        }

        /// <summary>
        /// Fill in the DirtyFlag collection usede by the view model according to used persistence service (if provided)
        /// </summary>
        /// <param name="compositeCollection">datacontract to fill</param>
        /// <param name="persistenceService">persistence service</param>
        protected virtual void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection, IPersistenceService persistenceService)
        {
            if (persistenceService == null)
            {
                return;
            }

            persistenceService.GetDirtyFlagCollection(compositeCollection);
        }

        /// <summary>
        /// Remove a dirtyflag from internal collection
        /// </summary>
        /// <param name="propertyName">propertyName to remove</param>
        protected virtual void RemoveDirtyFlag(string propertyName)
        {

            if (IsPropertyDirty(propertyName))
            {
                _dirtyFlags.Remove(propertyName);
                ReloadDirtyPropertiesCollection();
            }
        }

        /// <summary>
        /// Restore the dirty flag list
        /// </summary>
        /// <param name="dirtyFlagCollection">dirty flag collection to restore from</param>
        protected virtual void RestoreDirtyFlags(DirtyFlagCollectionDataContract dirtyFlagCollection)
        {
            if (dirtyFlagCollection == null)
            {
                return;
            }

            _dirtyFlags.Clear();

            // Flags are looked up by UniqueName, which holds a per-instance GUID, so a collection
            // only restores into the same instances that produced it.
            var localDirtyFlag = dirtyFlagCollection.DirtyFlags.ContainsKey(UniqueName) ? dirtyFlagCollection.DirtyFlags[UniqueName] : null;

            if ((localDirtyFlag != null) && (localDirtyFlag.Any()))
            {
                _dirtyFlags.AddRange(localDirtyFlag);
            }

            // Children are restored from the same collection; each finds its own entry by its own
            // UniqueName. Children that do not derive from ViewModel are left as they are.
            if (ChildViewModelCollection.Any())
            {
                ChildViewModelCollection.ForEach(container =>
                {
                    var viewmodel = container as ViewModel;
                    if (viewmodel != null)
                    {
                        viewmodel.RestoreDirtyFlags(dirtyFlagCollection);
                    }
                });
            }

            ReloadDirtyPropertiesCollection();

            MustValidateOnClientSide = false;
        }

        /// <summary>
        /// Snapshot all the dirtyFlagCollection
        /// </summary>
        /// <param name="dirtyFlagsDataContract">datacontract to fill</param>
        protected virtual void GatherDirtyFlags(DirtyFlagsDataContract dirtyFlagsDataContract)
        {
            long id = ObjectIdHelper.Instance.GetId(this);
            // The list is copied so that later edits to _dirtyFlags do not change the snapshot.
            // The key is the object id, not UniqueName.
            dirtyFlagsDataContract.DirtyFlags[id] = new List<string>(_dirtyFlags);

        }

        /// <summary>
        /// Restore state view from a complete  view model
        /// </summary>
        /// <param name="dirtyFlagsDataContract">datacontract to restore from</param>
        protected virtual void RestoreDirtyFlags(DirtyFlagsDataContract dirtyFlagsDataContract)
        {
            if (dirtyFlagsDataContract == null)
            {
                return;
            }

            _dirtyFlags.Clear();

            long id = ObjectIdHelper.Instance.GetId(this);

            if (dirtyFlagsDataContract.DirtyFlags.ContainsKey(id) && dirtyFlagsDataContract.DirtyFlags[id] != null)
            {
                _dirtyFlags.AddRange(dirtyFlagsDataContract.DirtyFlags[id]);
            }

            ReloadDirtyPropertiesCollection();

            MustValidateOnClientSide = false;
        }

        /// <summary>
        /// Clear dirty flags
        /// </summary>
        protected virtual void ClearDirtyFlags()
        {
            if (IsDirty)
            {
                // Restoring from a freshly created collection clears the flags of this view model
                // and its ViewModel children. This only runs when this view model is dirty, so
                // dirty children of a clean parent keep their flags.
                RestoreDirtyFlags(new DirtyFlagCollectionDataContract());
            }
        }
        #endregion

        #region Navigation Methods

        /// <summary>
        /// View state
        /// </summary>
        public virtual ViewState ViewState
        {
            get
            {
                return _viewState;
            }
            set
            {
                // PropertyChanged is raised only when the state actually changes.
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged(() => ViewState);
                }
            }
        }

        /// <summary>
        /// Invoke navigationnService requestnavigate
        /// </summary>
        /// <param name="containerViewModel">the navigation container view model</param>
        /// <param name="requestType">the navigation request type</param>
        /// <param name="viewParameterCollection">a collection of parameters for view manager</param>
        /// <returns>the navigation result</returns>
        protected NavigationResult RequestNavigate(IContainerViewModel containerViewModel, NavigationRequestType requestType, ViewParameterCollection viewParameterCollection)
        {
            if (containerViewModel == null)
            {
                // With no container the caller gets null, not a failed NavigationResult.
                return null;
            }

            return containerViewModel.RequestNavigate(requestType, viewParameterCollection);
        }

        /// <summary>
        /// Invoke navigationnService requestnavigate and return result in callback
        /// </summary>
        /// <param name="containerViewModel">the navigation container view model</param>
        /// <param name="requestType">the navigation request type</param>
        /// <param name="viewParameterCollection">a collection of parameters for view manager</param>
        /// <param name="navigationResultCallback">callback which returns result</param>
        protected void AsyncRequestNavigate(IContainerViewModel containerViewModel, NavigationRequestType requestType, ViewParameterCollection viewParameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            // With no container the callback is never invoked.
            if (containerViewModel != null)
            {
                containerViewModel.AsyncRequestNavigate(requestType, viewParameterCollection, navigationResultCallback);
            }
        }

        /// <summary>
        /// Assign contextview state to IContainer
        /// </summary>
        /// <param name="containerViewModel">the action IContainer</param>
        /// <param name="viewState">the view state</param>
        protected void SetViewState(IContainerViewModel containerViewModel, ViewState viewState)
        {
            if (containerViewModel != null)
            {
                containerViewModel.ViewState = viewState;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Subscribe to an event
        /// </summary>
        /// <typeparam name="TEvent">type of event to subscribe</typeparam>
        /// <param name="containerViewModel">view model producing the event oto subscribe</param>
        /// <param name="delegateToExecute">delegate to execute </param>
        protected void Subscribe<TEvent>(IViewModel containerViewModel, Action<TEvent> delegateToExecute)
            where TEvent : class, IEventSource
        {
            // Subscriptions are skipped once the factory is disposed, because disposing it nulls
            // EventService.
            if (containerViewModel != null && !ViewModelFactory.Disposed)
            {
                ViewModelFactory.EventService.Subscribe(containerViewModel, this, delegateToExecute);
            }
        }

        /// <summary>
        /// Un-susbcribe an event
        /// </summary>
        /// <typeparam name="TEvent">type of event to subscribe</typeparam>
        /// <param name="containerViewModel">view model producing the event oto subscribe</param>
        /// <param name="delegateToExecute">delegate to execute </param>
        protected void Unsubscribe<TEvent>(IViewModel containerViewModel, Action<TEvent> delegateToExecute)
            where TEvent : class, IEventSource
        {
            if (containerViewModel != null && !ViewModelFactory.Disposed)
            {
                ViewModelFactory.EventService.Unsubscribe(containerViewModel, this, delegateToExecute);
            }
        }

        /// <summary>
        /// Un-susbcribe all event
        /// </summary>
        /// <param name="viewModel">publisher which we want to unsubscribe</param>
        protected void Unsubscribe(IViewModel viewModel)
        {
            // Every reference is checked because Dispose nulls EventService, and this can run
            // during teardown.
            if (viewModel != null && ViewModelFactory != null && !ViewModelFactory.Disposed && ViewModelFactory.EventService != null)
            {
                ViewModelFactory.EventService.Unsubscribe(viewModel);
            }
        }

        protected void Unsubscribe(IViewModel[] viewModels)
        {
            if (viewModels != null && viewModels.Any() && ViewModelFactory != null && !ViewModelFactory.Disposed && ViewModelFactory.EventService != null)
            {
                ViewModelFactory.EventService.Unsubscribe(viewModels);
            }

        }

        /// <summary>
        /// Check all subscriptions (debug)
        /// </summary>
        protected void CheckSubscriptions()
        {
            ViewModelFactory.EventService.SaveStatus();
        }

        #endregion

        #region INavigationAware Members


        /// <summary>
        /// Test if this view model is a target
        /// </summary>
        /// <param name="navigationContext">navigation context</param>
        /// <returns>true if the object is a navigation target</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this existing instance for every navigation request
            // to its view.
            return true;
        }

        /// <summary>
        /// Leaving the view unsubscribes every child, and returning to it resubscribes them through
        /// OnLoad.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            OnUnload();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            OnLoad();
        }

        /// <summary>
        /// Je ne l'ai pas mis en abstract, car, pas tous les viewmodels sont localizé
        /// </summary>
        /// <param name="culture"></param>
        public virtual void OnLanguageChange(CultureInfo culture)
        {
        }

        #endregion

        #region Load / Unload Methods

        /// <summary>
        /// Visible
        /// </summary>
        protected bool Visible { get; set; }

        /// <summary>
        /// On Load actions
        /// </summary>
        protected virtual void OnLoad()
        {
            Visible = true;
            _childViewModelCollection.ForEach(c => c.Subscribe());
        }

        /// <summary>
        /// On Unload actions
        /// </summary>
        protected virtual void OnUnload()
        {
            Visible = false;
            _childViewModelCollection.ForEach(c => c.Unsubscribe());
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Generate a stack trace exception
        /// </summary>
        /// <param name="st">current stack trace</param>
        /// <param name="stackTrace">stack trace builder</param>
        protected static void GenerateStackTraceException(StackTrace st, StringBuilder stackTrace)
        {
            var sfArray = st.GetFrames();
            if (sfArray != null)
            {
                foreach (var sf in sfArray)
                {
                    var method = sf.GetMethod();
                    if (method == null)
                    {
                        continue;
                    }

                    var methodeDeclaringType = method.DeclaringType;
                    if (methodeDeclaringType == null)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(methodeDeclaringType.Namespace))
                    {
                        continue;
                    }

                    // Frames from EventService and from namespaces starting with the two listed
                    // prefixes are left out, so only application frames are appended.
                    if (methodeDeclaringType == typeof(EventService) || methodeDeclaringType.Namespace.StartsWith("System") || methodeDeclaringType.Namespace.StartsWith("GalaSoft"))
                    {
                        continue;
                    }

                    stackTrace.AppendFormat(@"   at {0}.{1}{2}", methodeDeclaringType.FullName, sf, Environment.NewLine);

                }
            }
        }

        #endregion

        private void SetKeyIdentifiersInVmChilds()
        {
            foreach (var vm in ChildViewModelCollection)
            {
                vm.KeyIdentifier = KeyIdentifier;
            }
        }

        private void InitilizeCore()
        {
            foreach (var vm in ChildViewModelCollection)
            {
                vm.Initialize();
            }
        }

        #region Properties
        /// <summary>
        /// utiliser pour la mise à jour des apercus 
        /// </summary>
        private Guid _keyIdentifier;
        public Guid KeyIdentifier
        {
            get
            {
                return _keyIdentifier;
            }
            set
            {
                _keyIdentifier = value;
                // The value is pushed to every child on each set, even when it is unchanged, and
                // no change notification is raised.
                SetKeyIdentifiersInVmChilds();
            }
        }

        public string CacheKeyIdentifier { get; set; }
        #endregion

        #region Methode
        /// <summary>
        /// utilisé Lors On patientValidation (mise à jour de la liste des ordoncicer)
        /// </summary>
        public virtual void Initialize()
        {
            // Each child runs its own Initialize, so a ViewModel child in turn initializes its own
            // children.
            InitilizeCore();
        }
        #endregion

        #region liason viewmodel-view
        /// <summary>
        /// event on closing view model
        /// </summary>
        public event EventHandler Ended;

        protected virtual void OnEnded()
        {
            var handler = Ended;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion


        #region IDataErrorInfo

        /// <summary>
        /// Returns the errorMessage
        /// </summary>
        public IValidationHelper ValidationHelper
        {
            get
            {
                // This is resolved from the service locator on every read.
                return ServiceLocator.Current.GetInstance<IValidationHelper>();
            }
        }


        /// <summary>
        /// Generaly not used
        /// </summary>
        public virtual string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// Indexer.
        /// </summary>
        /// <param name="columnName">Name of the field that is validated.</param>
        public virtual string this[string columnName]
        {
            get
            {
                // Until a property has been flagged dirty, binding validation reports nothing. The
                // restore methods set the switch back to false, so restored or cleared state shows
                // no errors until the next edit.
                if (!MustValidateOnClientSide)
                {
                    return null;
                }
                return Validate(columnName);
            }
        }

        /// <summary>
        /// Validate the link DataContractAssociation of the propertie
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected virtual string Validate(string propertyName)
        {
            PropertyInfo property = this.GetType().GetProperty(propertyName);
            if (property != null)
            {
                // The property is checked against the data contract named in its attribute. A new
                // instance of that type is made, which needs a public parameterless constructor.
                // Only the property named by Key gets the current value, and the whole instance is
                // then validated.
                DataContractAssociationAttribute attributeDataContract = property.GetCustomAttributes(typeof(DataContractAssociationAttribute), false).FirstOrDefault() as DataContractAssociationAttribute;

                if (attributeDataContract != null)
                {
                    // create an instance of the desired Type
                    object myClass = Activator.CreateInstance(attributeDataContract.DataContractType);

                    //Link the tocheck property, to the datacontract (if found)
                    PropertyInfo propertyInfo = attributeDataContract.DataContractType.GetProperty(attributeDataContract.Key);
                    propertyInfo.SetValue(myClass, property.GetValue(this, null), null);

                    ValidationResults results = Validation.Validate(myClass);
                    if (!results.IsValid)
                    {
                        // Only results for that Key are kept, and their localized messages are
                        // joined with no separator, e.g. "A" and "B" give "AB". The null seed
                        // yields null when no result matches.
                        return results.Where(validationResult => validationResult.Key == attributeDataContract.Key)
                            .Aggregate((string)null, (current, validationResult) => current + ValidationHelper.GetLocalizedValidationMessages(validationResult));
                    }
                }

            }
            return null;
        }
        #endregion
    }
}
