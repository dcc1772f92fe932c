/*
 * A base view model for composite screens. At construction it resolves its factory and event
 * manager from the Unity container and subscribes to language, application-inactive and
 * modal-overlay events. It forwards language changes and dirty-state queries to its child view
 * models, and collects each view model's dirty properties keyed by unique name. RegisterCommands
 * binds the view model's ICommand properties to shared button composite commands by name.
 * GetCurrentState maps a viewport view name to a viewport id. Dispose(true) removes the three
 * subscriptions made in the constructor.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Unity;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;
using System.Globalization;
using Pharmacy.DataContract.Common;
using Infrastructure.Workflow.Client.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.ContainerViewModelEvent;
using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.Composite
{
    public class CompositeViewModel : ViewModelService.ViewModel, IComposite, IDisposable
    {
        /// <summary>
        /// Set by ActivateModalChangeEvent and cleared by ApplicationInactiveEvent;
        /// WaitModalOverlayActivate polls it.
        /// </summary>
        private bool _isModalOverlayActivate;

        #region IDisposable Support
        /// <summary>
        /// Guards Dispose(bool) so the unsubscribe steps run at most once.
        /// </summary>
        protected bool Disposed;
        #endregion

        #region Constructor, Dispose

        private readonly IViewModelFactoryService _viewModelFactory;
        /// <summary>
        /// Sealed, so derived classes always use the factory resolved in the constructor.
        /// </summary>
        protected sealed override IViewModelFactoryService ViewModelFactory => _viewModelFactory;
        protected IEventManager EventManager { get; }

        protected CompositeViewModel() : this(string.Empty)
        {
        }

        protected CompositeViewModel(string name)
            : base(name)
        {
            // Requires ServiceLocator.Current to be configured with a Unity container before any
            // composite is constructed.
            var unityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
            _viewModelFactory = unityContainer.Resolve<IViewModelFactoryService>();
            EventManager = unityContainer.Resolve<IEventManager>();

            // Each subscription here has a matching Unsubscribe in Dispose(true).
            EventManager.Subscribe<LanguageChangedEvent>(OnInternalLanguageChanged);
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactive);
            EventManager.Subscribe<ActivateModalChangeEvent>(ActivateModalOverlay);
        }

        /// <summary>
        /// Clearing the flag also ends any wait in WaitModalOverlayActivate; overrides should keep
        /// this behaviour.
        /// </summary>
        public virtual void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            _isModalOverlayActivate = false;
        }

        /// <summary>
        /// Empty hook for derived composites to react to a workflow refresh.
        /// </summary>
        public virtual void OnRefreshState(object sender, WorkflowRefreshEventArgs e)
        {
        }

        public virtual void OnDataContextStatusChanged(object sender, WorkflowDataContextStatusChanged e)
        {
        }

        /// <summary>
        /// Mirrors the event's Activate value, so a later event with Activate false releases
        /// waiters.
        /// </summary>
        protected virtual void ActivateModalOverlay(
            ActivateModalChangeEvent activateModalChangeEvent)
        {
            this._isModalOverlayActivate =
                activateModalChangeEvent.Activate;
        }

        /// <summary>
        /// Blocks the calling thread and re-checks every 100 ms until the flag is cleared; returns
        /// at once if no overlay is active.
        /// </summary>
        public void WaitModalOverlayActivate()
        {
            while (_isModalOverlayActivate)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
        /// <summary>
        /// DefaultThreadCurrentCulture and DefaultThreadCurrentUICulture set the defaults for
        /// threads that have no culture of their own. The composite's own OnLanguageChange runs
        /// first, then each child. Every child must implement ILanguageAware, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void OnInternalLanguageChanged(LanguageChangedEvent languageChangedEvent)
        {
            CultureInfo.DefaultThreadCurrentCulture = languageChangedEvent.CultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = languageChangedEvent.CultureInfo;

            //raise view model change subscribe event
            OnLanguageChange(languageChangedEvent.CultureInfo);

            //Language change event for the any called viewmodels
            ChildViewModelCollection.ForEach(
                viewModel => ((ILanguageAware)viewModel).LanguageChange(languageChangedEvent.CultureInfo));
        }

        /// <summary>
        /// Empty override, so a DirtyEvent does not run the base handling for composites.
        /// </summary>
        protected override void HandleDirtyFlag(DirtyEvent obj)
        {
        }

        /// <summary>
        /// True when the composite itself is dirty; otherwise true if any child is dirty. For
        /// example, own state clean and children [clean, dirty] gives true. Every child must
        /// implement IDirtyFlagAware.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                if (!base.IsDirty)
                    return ChildViewModelCollection.Any(vm => ((IDirtyFlagAware)vm).IsDirty);

                return true;
            }
        }

        /// <summary>
        /// Walks children recursively through their own GetDirtyFlagCollection, filling the shared
        /// collection, then adds this view model's entry last.
        /// </summary>
        private void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
            if (ChildViewModelCollection.Any())
                ChildViewModelCollection.ForEach(containerViewModel =>
                {
                    // Autocomplete search children that are not workflow-context sensitive
                    // contribute nothing.
                    if (containerViewModel is IAutoCompleteSearchViewModel cp && !cp.IsWorkflowContextSensitive)
                        return;

                    // Grid items and group view models are skipped, so their dirty properties are
                    // not gathered here.
                    if (!(containerViewModel is IGridViewItemModel) && !(containerViewModel is IGroupViewModel))
                    {
                        containerViewModel.GetDirtyFlagCollection(compositeCollection);
                    }
                });
            compositeCollection.DirtyFlags.Add(UniqueName, DirtyProperties.ToList());
        }

        /// <summary>
        /// Builds a fresh collection on each call, so results from earlier calls never accumulate.
        /// </summary>
        protected virtual DirtyFlagCollectionDataContract GetDirtyFlagComposite()
        {
            var dirtyFlagCollection = new DirtyFlagCollectionDataContract();
            GetDirtyFlagCollection(dirtyFlagCollection);
            return dirtyFlagCollection;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Unsubscribing happens only on the explicit Dispose path (disposing true), not from
            // the finalizer.
            if (!Disposed)
            {
                if (disposing)
                {
                    EventManager.Unsubscribe<LanguageChangedEvent>(OnInternalLanguageChanged);
                    EventManager.Unsubscribe<ApplicationInactiveEvent>(OnApplicationInactive);
                    EventManager.Unsubscribe<ActivateModalChangeEvent>(ActivateModalOverlay);
                    Unsubscribe(this);
                }

                Disposed = true;
            }
        }

        //runs synchronously
        protected void RegisterCommands(IComposite viewModel, ButtonCommandContext buttonCommandContext)
        {
            // HasFlag keeps a button only when its Context contains every bit of
            // buttonCommandContext. A zero context therefore matches all buttons.
            var commands = ViewModelFactory.ApplicationContext
                                           .GetButtonHardCodedCollection()
                                           .ButtonArray
                                           .Where(b => b.Context.HasFlag(buttonCommandContext))
                                           .Select(c => c)
                                           .ToArray();

            // Public properties declared as ICommand on the runtime type of viewModel, not on this
            // class.
            var commandArray = viewModel.GetType().GetProperties()
                                        .Where(c => c.PropertyType == typeof(ICommand)).ToList();

            foreach (var commandItem in commands)
            {
                // For example, ButtonCommand "Save" looks for a property named "SaveCommand". The
                // match ignores case, so "saveCommand" also matches.
                var methodName = commandItem.ButtonCommand + "Command";
                var commandProperty = commandArray.FirstOrDefault(c =>
                    c.Name.Equals(methodName, StringComparison.InvariantCultureIgnoreCase));

                // Buttons with no matching property keep whatever command they already had.
                if (commandProperty == null)
                    continue;

                // The composite command is created lazily and stored on the shared button item, so
                // later registrations reuse it.
                if (commandItem.Command == null)
                    commandItem.Command = new CompositeCommand();

                // Only the first registered command is removed before the new one is added. When
                // commands are registered only through this method, the button therefore drives
                // the most recently registered view model.
                if (commandItem.Command.RegisteredCommands.Any())
                {
                    var command = commandItem.Command.RegisteredCommands[0];
                    commandItem.Command.UnregisterCommand(command);
                }

                commandItem.Command.RegisterCommand((ICommand)commandProperty.GetValue(viewModel));
            }
        }

        /// <summary>
        /// Gets the current context state.
        /// </summary>
        /// <param name="viewKey">The view key.</param>
        /// <param name="includePatientRead">if set to <c>true</c> [include patient read].</param>
        /// <returns>ViewportIdType.</returns>
        public ViewportIdType GetCurrentState(string viewKey, bool includePatientRead = true)
        {
            // Comparisons are exact, case-sensitive matches against the enum names of
            // ViewportViews.
            ViewportIdType viewportKey;

            // PatientRead maps to Patient only when includePatientRead is true. Otherwise no later
            // branch matches it, so it yields None. Any unknown key, including null, also yields
            // None.
            if (viewKey == ViewportViews.PatientSearch.ToString() ||
                (includePatientRead && viewKey == ViewportViews.PatientRead.ToString()))
                viewportKey = ViewportIdType.Patient;
            else if (viewKey == ViewportViews.PrescriptionRead.ToString())
                viewportKey = ViewportIdType.Prescription;
            else if (viewKey == ViewportViews.ProfessionalServices.ToString())
                viewportKey = ViewportIdType.ProfessionalServices;
            else if (viewKey == ViewportViews.CarePlanNote.ToString())
                viewportKey = ViewportIdType.CarePlanNote;
            else if (viewKey == ViewportViews.PendingTransactions.ToString())
                viewportKey = ViewportIdType.PendingTransactions;
            else if (viewKey == ViewportViews.Dashboard.ToString())
                viewportKey = ViewportIdType.Dashboard;
            else if (viewKey == ViewportViews.BalanceOwingTransactions.ToString())
                viewportKey = ViewportIdType.BalanceOwingTransactions;
            else if (viewKey == ViewportViews.AgendaView.ToString())
                viewportKey = ViewportIdType.Agenda;
            else if (viewKey == ViewportViews.Communications.ToString())
                viewportKey = ViewportIdType.Messages;
            else if (viewKey == ViewportViews.AutomaticDispensersTransactions.ToString())
                viewportKey = ViewportIdType.AutomaticDispensersTransactions;
            else if (viewKey == ViewportViews.PatientMessages.ToString())
                viewportKey = ViewportIdType.PatientMessages;
            else if (viewKey == ViewportViews.TaskItems.ToString())
                viewportKey = ViewportIdType.TaskItems;
            else if (viewKey == ViewportViews.LabTests.ToString())
                viewportKey = ViewportIdType.LabTests;
            else if (viewKey == ViewportViews.VaccinationView.ToString())
                viewportKey = ViewportIdType.Vaccination;
            else if (viewKey == ViewportViews.WorkOrdersView.ToString())
                viewportKey = ViewportIdType.WorkOrders;
            else if (viewKey == ViewportViews.CompliancePack.ToString())
                viewportKey = ViewportIdType.CompliancePack;
            else if (viewKey == ViewportViews.NoteBrowser.ToString())
                viewportKey = ViewportIdType.NoteBrowser;
            else if (viewKey == ViewportViews.ProfessionalServiceNoteBrowser.ToString())
                viewportKey = ViewportIdType.ProfessionalNoteBrowser;
            else 
                viewportKey = ViewportIdType.None;
            
            return viewportKey;
        }
        // This code added to correctly implement the disposable pattern.
        ~CompositeViewModel()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        #endregion
    }
}
