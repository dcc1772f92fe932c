/*
 * Search user control that moves keyboard focus to its text box on load, when it gains focus while
 * a prescription is being created, and after its view model raises SearchResultChosenEvent
 * unhandled. It subscribes to that event on load and on each DataContext change, and unsubscribes
 * on unload, so an unloaded control stops receiving the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel;
// ReSharper disable CheckNamespace

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// UserControl which moves keyboard focus to its search text box when its view model
    /// is creating a prescription, and again after a search result has been chosen.
    /// </summary>
    public partial class ProductSearchView
    {
        public static readonly DependencyProperty StealableControlProperty = DependencyProperty.Register("StealableControl", typeof (UIElement), typeof (ProductSearchView), new PropertyMetadata(null));

        public ProductSearchView()
        {
            this.InitializeComponent();
            this.Loaded += (_, __) => OnLoaded();
            this.GotFocus += (_, __) => OnGotFocus();
            this.DataContextChanged += (s, e) => Subscribe(e.OldValue, e.NewValue);
            // Null is passed as the new view model, so only the unsubscribe half of Subscribe
            // runs.
            this.Unloaded += (_, __) => Subscribe(DataContext, null);
        }

        private void OnLoaded()
        {
            // Passing the same object as old and new removes the handler and then adds it back, so
            // reloading after Unloaded resubscribes without attaching it twice.
            Subscribe(DataContext, DataContext);
            var vm = DataContext as ProductSearchBaseViewModel;
            // SkipFocus suppresses only this load-time focus; OnGotFocus does not check it.
            if (vm != null && vm.IsCreatingPrescription && !SkipFocus)
                productSearchTextBox.Focus(); // force focus to this on set new pricescription

        }

        public TextBox InternalTextBox => productSearchTextBox;

        private void OnGotFocus()
        {
            var vm = DataContext as ProductSearchBaseViewModel;
            // Focus moves only while a prescription is being created and the search box is empty,
            // visible, focusable and enabled; if it holds text, focus stays on whichever child
            // received it.
            if (vm != null && vm.IsCreatingPrescription && string.IsNullOrEmpty(productSearchTextBox.Text) && productSearchTextBox.IsVisible && productSearchTextBox.Focusable && productSearchTextBox.IsEnabled)
            {
                // Posted at Input priority so it runs after the current focus change finishes;
                // Focus sets logical focus and Keyboard.Focus sets keyboard focus.
                productSearchTextBox.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() =>
                {
                    productSearchTextBox.Focus();
                    Keyboard.Focus(productSearchTextBox);
                }));
            }
        }
        /// <summary>
        /// Either argument may be null or not a search view model; each cast is checked on its own,
        /// so unsubscribing and subscribing happen independently.
        /// </summary>
        private void Subscribe(object oldVM, object newVM)
        {
            var oldSearchViewModel = oldVM as ProductSearchBaseViewModel;
            if (oldSearchViewModel != null)
            {
                oldSearchViewModel.SearchResultChosenEvent -= OnSearchResultChosen;
            }

            var newSearchViewModel = newVM as ProductSearchBaseViewModel;
            if (newSearchViewModel != null)
            {
                newSearchViewModel.SearchResultChosenEvent += OnSearchResultChosen;
            }
        }

        private void OnSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            // If a handler has already set Handled, focus is not moved to the search box.
            if (!e.Handled)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    productSearchTextBox.Focus();
                }), DispatcherPriority.Input);
            
            }
        }

        public UIElement StealableControl
        {
            get { return (UIElement) GetValue(StealableControlProperty); }
            set { SetValue(StealableControlProperty, value); }
        }

        public bool SkipFocus { get; set; }
    }
}
