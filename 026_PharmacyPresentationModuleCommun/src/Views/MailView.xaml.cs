using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infrastructure.WPF.SmartAdornerPanelControl;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;

namespace Pharmacy.Presentation.Module.Communications.Views
    {
        /// <summary>
        /// Interaction logic for MailView.xaml
        /// </summary>
        public partial class MailView : INavigationAware
        {
            #region Properties

            /// <summary>
            /// Hard cast: throws InvalidCastException if the DataContext is ever replaced with
            /// anything other than a MailViewModel.
            /// </summary>
            private MailViewModel ViewModel => (MailViewModel)DataContext;

            #endregion

            #region Constructor

            public MailView()
            {
                InitializeComponent();

                // Assigned after InitializeComponent, so the named elements exist first; if this
                // returns null, ViewModel returns null too.
                DataContext = ViewModelCreator.TryCreateWithModelFactory<MailViewModel>();
            }

            #endregion

            #region Event Handlers

            /// <summary>
            ///     Triggered when the <see cref="SettingsButton" /> is clicked.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void SettingsButton_OnClick(object sender, RoutedEventArgs e)
            {
                ((SmartAdornerPanel)SettingsDialog).IsOpen = true;
            }

            /// <summary>
            ///     Closes out the settings dialog.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void CloseSettings_OnClick(object sender, RoutedEventArgs e)
            {
                ((SmartAdornerPanel)SettingsDialog).IsOpen = false;
            }

            /// <summary>
            ///     Triggered when the <see cref="DeleteFolderButton" /> is clicked.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void DeleteFolderButton_OnClick(object sender, RoutedEventArgs e)
            {
                DeleteFolderDialogPopup.IsOpen = true;
            }

            /// <summary>
            ///     Closes out the folder deletion dialog.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void CancleFolderDelete_OnClick(object sender, RoutedEventArgs e)
            {
                // Both buttons of the folder deletion dialog use this handler, so the popup closes
                // whichever is pressed.
                DeleteFolderDialogPopup.IsOpen = false;
            }

            /// <summary>
            ///     Triggered when the <see cref="EmptyTrashButton" /> is clicked.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void EmptyTrashButton_OnClick(object sender, RoutedEventArgs e)
            {
                ConfirmEmptyDialog.IsOpen = true;
            }

            /// <summary>
            ///     Closes out the empty trash dialog (both its buttons: emptying runs through the command).
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void CancelEmptyTrash_OnClick(object sender, RoutedEventArgs e)
            {
                ConfirmEmptyDialog.IsOpen = false;
            }

            /// <summary>
            ///     Triggered when the filter settings should be shown.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void FilterBySenderButtonOnClick(object sender, RoutedEventArgs e)
            {
                FilterBySenderDialogPopup.IsOpen = true;
            }

            /// <summary>
            ///     Triggered when the sender filter is selected.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void SenderFilterOnSelected(object sender, RoutedEventArgs e)
            {
                // The cast holds because this handler is wired only to
                // FilterList.SelectionChanged; attaching it to another routed event throws.
                var selectionChangedEventArgs = (SelectionChangedEventArgs)e;
                if (
                    selectionChangedEventArgs.AddedItems != null
                    && selectionChangedEventArgs.RemovedItems != null
                    && selectionChangedEventArgs.AddedItems.Count == 1
                    && selectionChangedEventArgs.RemovedItems.Count == 0
                    )
                {
                    // Special case:
                    // the list content of the selection box changed and the selected item is carried over the change
                    // don't close the filter dialog!
                    return;
                }
                // Any change that removes an item, or adds other than exactly one, closes the
                // popup, e.g. switching from one sender to another (1 added, 1 removed).
                FilterBySenderDialogPopup.IsOpen = false;
            }

            /// <summary>
            ///     Triggered when the <see cref="SettingsButton" /> visiblity has changed.
            /// </summary>
            /// <param name="sender">Object sending the event.</param>
            /// <param name="e">Event argument.</param>
            private void SettingsButtonIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                // Hiding the settings button also closes its dialog, so the panel isn't left open
                // once the button that opens it is gone.
                if (!SettingsButton.IsVisible)
                {
                    ((SmartAdornerPanel)SettingsDialog).IsOpen = false;
                }
            }

            #endregion

            #region INavigationAware

            /// <summary>
            /// Implementations of this method are invoked by
            ///                 navigation Regions when a navigation operation
            ///                 to this objects views has completed. This
            ///                 indicates to any new views that the View Model
            ///                 has been successfully navigated to.
            /// </summary>
            /// <param name="navigationContext">The navigation context.</param>
            public void OnNavigatedTo(NavigationContext navigationContext)
            {
            }

            /// <summary>
            /// Determines whether this instance [can handle navigation to] the specified navigation context.
            /// </summary>
            /// <param name="navigationContext">The navigation context.</param>
            /// <returns>true if this instance can handle navigation to the specified context; otherwise, false.</returns>
            public bool IsNavigationTarget(NavigationContext navigationContext)
            {
                // Always true, so Prism reuses this instance for every navigation to the view
                // instead of creating a new one.
                return true;
            }

            /// <summary>
            /// Called when Navigated from.  Not used.
            /// </summary>
            /// <param name="navigationContext">The navigation context.</param>
            public void OnNavigatedFrom(NavigationContext navigationContext)
            {
            }

            #endregion

            private GridLength? _foldersColumnWidth;

            private void FoldersGridIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                var isVisible = (bool) e.NewValue;
                // Column 0 is declared 200 wide. Hiding the folders sets it to 0 so the list and
                // viewer take the room. Showing them restores the width the column had before
                // it was hidden.
                var column = MessageRegionGrid.ColumnDefinitions[0];
                if (!isVisible)
                {
                    _foldersColumnWidth = column.Width;
                    column.Width = new GridLength(0);
                }
                else if (_foldersColumnWidth.HasValue)
                {
                    column.Width = _foldersColumnWidth.Value;
                }
            }

            private void MessageList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
            {
                ViewModel.OpenMessage(true);
            }
        }
    }
