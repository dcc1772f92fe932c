/*
 * Hosts a prescriber search box and moves keyboard focus into it in two ways: a bound
 * SetForceFocus flag, or becoming visible while ShouldFocusWhenVisible is set. When the box gains
 * focus with no text, the parent's PrescriberSearchViewModel is asked to show preloaded
 * prescribers. Focus requests are queued on the dispatcher instead of run at once, and
 * IsLaunchedFromModal is passed on to both creation popups.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PrescriberSearchView.xaml
    /// </summary>
    public partial class PrescriberSearchView : UserControl
    {
        /// <summary>
        /// Bindable entry point for forced focus; its callback copies each new value into the
        /// SetForceFocus CLR property, whose getter reads _setForceFocus rather than this property.
        /// WPF calls the callback only when the value changes, so binding true twice in a row
        /// focuses once.
        /// </summary>
        public static readonly DependencyProperty SetForceFocusProperty = DependencyProperty.Register("SetForceFocus", typeof(bool), typeof(PrescriberSearchView),
                new PropertyMetadata(false, SetForceFocusChangedCallback));

        private bool _setForceFocus;

        public static readonly DependencyProperty StealableControlProperty = DependencyProperty.Register("StealableControl", typeof(UIElement), typeof(PrescriberSearchView),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsLaunchedFromModalProperty = DependencyProperty.Register("IsLaunchedFromModal", typeof(bool), typeof(PrescriberSearchView),
            new PropertyMetadata(false, IsLaunchedFromModalChangedCallback));

        public bool ShouldFocusWhenVisible { get; set; }

        public PrescriberSearchView()
        {
            InitializeComponent();

            IsVisibleChanged += (_, __) => OnIsVisibleChanged();
        }

        private static void SetForceFocusChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject is PrescriberSearchView prescriberMedicationOrderDispenseView)
            {
                prescriberMedicationOrderDispenseView.SetForceFocus = (bool)dependencyPropertyChangedEventArgs.NewValue;
            }
        }

        public bool SetForceFocus
        {
            get => _setForceFocus;
            set
            {
                // Stored even when false, so the getter reflects the last assignment; only true
                // queues a focus attempt.
                _setForceFocus = value;

                if (value == false)
                {
                    return;
                }

                // Queued at Input priority so the focus call runs after pending higher-priority
                // work such as layout and rendering, not inside the property change.
                Dispatcher.BeginInvoke(new Action(ForceFocus), DispatcherPriority.Input);
            }
        }

        private void ForceFocus()
        {
            SearchTextBox.Focus();
        }

        private void OnIsVisibleChanged()
        {
            if (!IsVisible || !ShouldFocusWhenVisible)
            {
                return;
            }

            // Deferred like ForceFocus; the text is checked when the queued call runs, not now.
            Dispatcher.BeginInvoke(new Action(FocusIfEmpty), DispatcherPriority.Input);
        }

        private void FocusIfEmpty()
        {
            // Leaves focus alone when the box already holds text.
            if (string.IsNullOrEmpty(SearchTextBox.Text))
            {
                SearchTextBox.Focus();
            }
        }

        public UIElement StealableControl
        {
            get => (UIElement) GetValue(StealableControlProperty);
            set => SetValue(StealableControlProperty, value);
        }

        public bool IsLaunchedFromModal
        {
            get => (bool) GetValue(IsLaunchedFromModalProperty);
            set => SetValue(IsLaunchedFromModalProperty, value);
        }

        private static void IsLaunchedFromModalChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject is PrescriberSearchView prescriberMedicationOrderDispenseView)
            {
                prescriberMedicationOrderDispenseView.HandlePopupModality((bool) dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        private void HandlePopupModality(bool launchedFromModal)
        {
            HealthProfessionalCreationPopup.IgnoreModalityFromParent = launchedFromModal;
            HealthProfessionalCreationConfirmPopup.IgnoreModalityFromParent = launchedFromModal;
        }

        private void SearchTextBox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Expects the sender to be a TextBox whose Parent is a FrameworkElement; the casts
            // throw otherwise.
            var textBox = (TextBox)sender;

            if (!(((FrameworkElement)textBox.Parent).DataContext is PrescriberSearchViewModel viewModel))
            {
                return;
            }

            // Reads SearchTextBox rather than sender; preloaded prescribers are shown only for an
            // empty search, so text "Sm" returns here.
            if (!string.IsNullOrEmpty(SearchTextBox.Text))
            {
                return;
            }

            viewModel.ShowPreLoadedPrescribers();
        }
    }
}
