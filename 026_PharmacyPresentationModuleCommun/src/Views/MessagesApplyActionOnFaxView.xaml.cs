/*
 * Code-behind for a fax action view that creates its view model by interface. When an Rx number
 * auto-complete box loses focus with empty text, it asks that view model to drop empty link rows.
 * If the view model reports true, focus moves to the link checkbox, and the row list is always
 * scrolled to its end.
 */
using System.Windows.Controls;
using System;
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Views;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class MessagesApplyActionOnFaxView : UserControl
    {
        #region Constructor
        public MessagesApplyActionOnFaxView()
        {
            InitializeComponent();
            // The handler below casts DataContext with 'as' and skips its view model work when the
            // cast fails.
            DataContext = ViewModelCreator.TryCreateByInterface<IMessagesApplyActionOnFaxViewModel>();
        }
        #endregion

        #region Event Handlers
        private void RxNumberSearchAutoComplete_LostFocus(object sender, RoutedEventArgs e)
        {
            RxNumberSearchAutoComplete autoComplete = sender as RxNumberSearchAutoComplete;

            if (autoComplete != null)
            {
                RxNumberSearchAutoCompleteViewModel viewModel = autoComplete.DataContext as RxNumberSearchAutoCompleteViewModel;

                // Only an empty box triggers cleanup, so a row with entered text is kept.
                if (viewModel != null && string.IsNullOrEmpty(viewModel.ActualTextBoxValue))
                {
                    IMessagesApplyActionOnFaxViewModel applyActionViewModel = DataContext as IMessagesApplyActionOnFaxViewModel;

                    // Focus moves only when RemoveEmptyLinkRxItems returns true.
                    if (applyActionViewModel != null && applyActionViewModel.RemoveEmptyLinkRxItems())
                    {
                        // Deferred through the dispatcher so the focus change runs after the
                        // current LostFocus handling has finished, not inside it.
                        Dispatcher.BeginInvoke(new Action(() =>
                                                          {
                                                              // Sets both keyboard focus and logical focus on the
                                                              // checkbox.
                                                              Keyboard.Focus(LinkToRxCheckBox);
                                                              LinkToRxCheckBox.Focus();
                                                          }));
                    }
                }
            }

            // Runs on every LostFocus, even when nothing was removed, keeping the last link row in
            // view.
            LinkRxItemsScrollViewer.ScrollToEnd();
        }
        #endregion
    }
}
