using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using CommonServiceLocator;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Context;
using Unity;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Base of the small view models (rows, items, popups): property change notification, the
    /// container, the event manager and the application context, and the language change.
    /// </summary>
    public abstract class BaseViewModel : NotificationObject
    {
        #region fields

        private bool _isOpen;

        #endregion

        #region constructor

        protected BaseViewModel()
        {
            // ServiceLocator.Current must be set before any view model is constructed.
            Container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            EventManager = Container.Resolve<IEventManager>();

            // The application dispatcher is used when a WPF Application exists; otherwise the
            // dispatcher of the constructing thread is used.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            EventManager.Subscribe<LanguageChangedEvent>(OnInternalLanguageChanged);
        }

        #endregion

        #region properties

        protected IUnityContainer Container { get; private set; }

        protected IEventManager EventManager { get; private set; }

        protected IApplicationContext ApplicationContext
        {
            get { return Container.Resolve<IApplicationContext>(); }
        }

        protected Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Whether the view of this view model (a popup or a window) is open.
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                if (_isOpen != value)
                {
                    _isOpen = value;
                    RaisePropertyChanged(() => IsOpen);
                }
            }
        }

        #endregion

        #region language

        /// <summary>
        /// Called when the user switches the application's language; derived classes raise the
        /// change of their localized properties.
        /// </summary>
        public virtual void OnLanguageChanged(CultureInfo e)
        {
        }

        private void OnInternalLanguageChanged(LanguageChangedEvent languageChangedEvent)
        {
            OnLanguageChanged(languageChangedEvent.CultureInfo);
        }

        #endregion
    }
}
