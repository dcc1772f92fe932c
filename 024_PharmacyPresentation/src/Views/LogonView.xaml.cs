/*
 * Creates the logon view model through ViewModelCreator, binds it as the DataContext, and closes
 * the window when the view model sets IsOpen to false. OnActivated sets IsOpen back to true and
 * rechecks the caps-lock state each time the window is activated. A background DispatcherTimer
 * refreshes the clock text every second, and the language toggles refresh it at once in the
 * current UI culture. Window state changes are published through the Prism event aggregator.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Telerik.Windows.Controls;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for LogonView.xaml
    /// </summary>
    public partial class LogonView
    {
        private LogonViewModel _viewModel;

        public LogonView()
        {
            // TryCreate can return null, so every later use of the view model in this class is
            // null-guarded and the window still opens without it.
            var logonViewModel = ViewModelCreator.TryCreate<LogonViewModel>();

            InitializeComponent();

            DataContext = logonViewModel;
            _viewModel = logonViewModel;
            if (logonViewModel != null)
            {
                logonViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }

            // The first timer refresh comes one second after construction, so until then the clock
            // text holds whatever the XAML or a language toggle set.
            var timer = new DispatcherTimer(DispatcherPriority.Background)
                            {
                                Interval = TimeSpan.FromSeconds(1),
                                IsEnabled = true
                            };
            timer.Tick += (s, e) => UpdateTime();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The logon, cancel and create-user or reset-password answers set IsOpen to false:
            // the window closes and LogonManager reads the answer after ShowDialog.
            if (e.PropertyName == "IsOpen" && !_viewModel.IsOpen)
            {
                Close();
            }
        }

        private void UpdateTime()
        {
            // "t" is the short time pattern of the current UI culture, e.g. 14:05 in one culture
            // or 2:05 PM in another.
            HoursTextBlock.Text = string.Format(Thread.CurrentThread.CurrentUICulture, "{0:t}", DateTime.Now);
        }

        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            PinTextbox.Focus();
        }

        protected override void OnActivated(EventArgs e)
        {
            if (_viewModel != null)
            {
                // Setting IsOpen to true on each activation makes a later change to false raise
                // PropertyChanged, which OnViewModelPropertyChanged turns into Close.
                _viewModel.IsOpen = true;
                _viewModel.TestCapsLockState();
            }
        }

        private void LanguageSelection_OnChecked(object sender, RoutedEventArgs e)
        {
            UpdateTime();
        }

        private void LanguageSelection_OnUnchecked(object sender, RoutedEventArgs e)
        {
            UpdateTime();
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void LogonView_OnStateChanged(object sender, EventArgs e)
        {
            // The aggregator is resolved from the service locator on each state change, and Focus
            // afterwards gives the window keyboard focus again.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<WindowStateChangedEvent>().Publish(new WindowStateChangedEvent { WindowState = WindowState });
            Focus();
        }
    }
}
