/*
 * Shows WPF windows as modal dialogs, either resolved from the Unity container by type with
 * optional resolver overrides or passed in directly. The last window shown is kept in a field so
 * event handlers can act on it: a UserConnectedEvent closes it and an ApplicationInactiveEvent
 * hides it. While a dialog is up, the main window owns it and is disabled. Navigation-aware hooks
 * run just before and after ShowDialog. Afterwards the main window's earlier enabled state,
 * activation and keyboard focus are restored.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Infrastructure.WPF.Navigation;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    public class ModalWindow : IModalWindow
    {
        private readonly IUnityContainer _container;

        private Window _modalWindow;

        public ModalWindow(IUnityContainer container, IEventManager eventManager)
        {
            _container = container;
            eventManager.Subscribe<UserConnectedEvent>(OnUserConnectedEvent);
            eventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
        }

        /// <summary>
        /// Shows the Window modally using the type of window provided
        /// </summary>
        /// <param name="overrides"></param>
        public bool ShowModalWindow(Type windowType, params ResolverOverride[] overrides)
        {         
            // The overrides array is null only when a caller passes null explicitly; calling with
            // no overrides gives an empty array, which takes the second branch.
            var window = overrides == null ? (Window)_container.Resolve(windowType) : (Window)_container.Resolve(windowType, overrides);
            return ShowModalWindow(window);
        }

        /// <summary>
        /// This will show the modal window dialog
        /// </summary>
        /// <returns></returns>
        public bool ShowModalWindow(Window modalWindow)
        {
            // Kept in a field so the event handlers can reach the dialog that is currently
            // showing.
            _modalWindow = modalWindow;            
            bool isMainWindowEnabled = false;
            // The focused element is captured before the dialog takes focus so it can be given
            // back afterwards.
            IInputElement focusedElement = Keyboard.FocusedElement;
            if (Application.Current.MainWindow != null)
            {
                _modalWindow.Owner = Application.Current.MainWindow;
                // The earlier enabled state is saved so a main window that was already disabled
                // stays disabled afterwards.
                isMainWindowEnabled = Application.Current.MainWindow.IsEnabled;
                Application.Current.MainWindow.IsEnabled = false;
            }

            NavigationAwareService.InvokeNavigationAware(_modalWindow, navigationInterface => navigationInterface.OnNavigatedTo(null));
            // ShowDialog blocks until the window closes, so the lines after it run only once the
            // dialog is gone.
            var result = _modalWindow.ShowDialog();
            NavigationAwareService.InvokeNavigationAware(_modalWindow, navigationInterface => navigationInterface.OnNavigatedFrom(null));

            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.IsEnabled = isMainWindowEnabled;
                Application.Current.MainWindow.Activate();
                Application.Current.MainWindow.Focus();                
            }
            
            if (focusedElement != null)
            {
                focusedElement.Focus();
                Keyboard.Focus(focusedElement);
            }

            // A null DialogResult (window closed without setting it) and false both return false.
            return result.HasValue && result.Value;
        }

        /// <summary>
        /// Shows the Window modally using the type of window provided
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="overrides"></param>
        public bool ShowModalWindow<T>(params ResolverOverride[] overrides) where T : Window
        {         
            return ShowModalWindow(typeof(T), overrides);            
        }

        /// <summary>
        ///  This will close the modal window when a user connects
        /// </summary>
        /// <param name="obj"></param>
        private void OnUserConnectedEvent(UserConnectedEvent obj)
        {
            if (_modalWindow != null)
            {
                // Closing ends the blocked ShowDialog call, so ShowModalWindow goes on to restore
                // the main window and focus.
                _modalWindow.Close();
            }
        }
        
        /// <summary>
        /// This will hide the modal window if the application goes inactive
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            if (_modalWindow != null)
            {
                _modalWindow.Visibility = Visibility.Hidden;
            }
        }
    }
}
