/*
 * Code-behind for the workflow message box that manages keyboard focus and arrow-key selection.
 * When the data context changes, it queues a focus move on the dispatcher: horizontally laid-out
 * boxes move focus into the buttons, and vertical ones select the first list entry and focus
 * ApplyButton. While ApplyButton has focus, Up and Down step the list selection and all arrow keys
 * are consumed. ApplyButton takes keyboard focus again on load, on visibility change and on data
 * context change, and loading the control refreshes the view model's button state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for MessageBoxView.xaml
    /// </summary>
    public partial class MessageBoxView
    {
        public MessageBoxView(ViewModels.WorkflowMessageBoxViewModel workflowMessageBoxViewModel)
        {
            InitializeComponent();

            // set the DataContext for the user control
            DataContext = workflowMessageBoxViewModel;
        }

        // Default Constructor
        public MessageBoxView()
        {
            InitializeComponent();
        }
        private void MessageBoxControlDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context type, or null, leaves focus untouched.
            var viewModel = DataContext as ViewModels.WorkflowMessageBoxViewModel;

            if (viewModel == null)
                return;

            // A null button list counts the same as an empty one.
            var hasButtons = viewModel.ButtonList != null && viewModel.ButtonList.Count > 0;

            if (viewModel.IsHorizontallyOriented)
            {
                if (hasButtons)
                {
                    // set FocusNavigationDirection as Next
                    Action setFocusAction = () => ButtonsItemsControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                    // Input priority runs the focus move after already queued dispatcher work of
                    // higher priority, such as data binding and rendering; with no buttons,
                    // nothing is queued in the horizontal layout.
                    Dispatcher.BeginInvoke(setFocusAction, DispatcherPriority.Input, null);
                }
            }
            else
            {
                // set the selection to the first button and focus it
                // otherwise selection is null and YES (mnemonic R) woud be activate via the keypress event
                Action setFocusAction = () =>
                {
                    // Only an unset selection (index -1) is replaced, so an existing choice
                    // survives; ApplyButton is focused even when there are no buttons.
                    if (hasButtons && ButtonListView.SelectedIndex < 0)
                        ButtonListView.SelectedIndex = 0;

                    ApplyButton.Focus();
                };

                Dispatcher.BeginInvoke(setFocusAction, DispatcherPriority.Input, null);
            }
        }

        private void ApplyButtonPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // arrow keys
            switch (e.Key)
            {
                case Key.Up:
                    // Index 0 or -1 stays unchanged, so Up never goes below the first item.
                    if (ButtonListView.SelectedIndex > 0)
                        ButtonListView.SelectedIndex--;

                    e.Handled = true;
                    break;

                case Key.Down:
                    // With three items the upper bound is 2, so Down from index 2 stays at 2.
                    if (ButtonListView.Items != null && ButtonListView.SelectedIndex < ButtonListView.Items.Count - 1)
                        ButtonListView.SelectedIndex++;

                    e.Handled = true;
                    break;

                case Key.Left:
                    // Left and Right are swallowed without changing the selection, like Up and
                    // Down.
                    e.Handled = true;
                    break;

                case Key.Right:
                    e.Handled = true;
                    break;
            }
        }

        private void MessageBoxControlLoaded(object sender, RoutedEventArgs e)
        {
            // The cast uses the base view model type, so any derived message box view model gets
            // its button state refreshed.
            var viewModel = DataContext as MessageBoxViewModelBase;

            if (viewModel == null)
                return;

            viewModel.RefreshButtonState();
        }

        private void ApplyButtonOnLoaded(object sender, RoutedEventArgs e)
        {
            FocusButton(sender);
        }

        private void ApplyButtonOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FocusButton(sender);
        }

        /// <summary>
        /// This is shared by the load, visibility and data-context handlers, so ApplyButton
        /// reclaims keyboard focus each time one of them fires.
        /// </summary>
        private static void FocusButton(object sender)
        {
            // focus seems to get lost when the button is visible later than
            // the initial load
            Keyboard.Focus(sender as Button);
        }

        private void ApplyButtonOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FocusButton(sender);
        }
    }
}
