/*
 * Code-behind for the contacts view. It creates its ContactsViewModel, focuses the personal search
 * box once loaded and forwards selections to the view model's AddContactCommand. Rows of the
 * global address book and personal contact grids are handled separately, each acting only on its
 * own data model type. Double-click and Enter select a row, and Enter at the control level is
 * routed through ViewHelper.SaveOnEnter.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class ContactsView : UserControl
    {
        public ContactsView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ContactsViewModel>();
            Loaded += (a, b) =>
            {

                // Focus is queued on the dispatcher so it runs after the loading work finishes,
                // and it repeats each time Loaded is raised.
                Dispatcher.BeginInvoke(new Action(() => { this.PersonalSearchBox.Focus(); }));
            };
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// DataGrid columns are not in the visual tree and do not inherit DataContext, so the
        /// grid's new context is copied onto every column.
        /// </summary>
        private void GridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = sender as DataGrid;
            if (grid != null)
            {
                foreach (var column in grid.Columns)
                    column.SetValue(FrameworkElement.DataContextProperty, e.NewValue);
            }
        }

        #region Common methods
        #region GAB Only methods
        protected void GabSelectContact(object sender)
        {
            // The direct cast throws if sender is not a DataGridRow; rows holding anything other
            // than HealthProviderDataModel are ignored.
            if (!(((DataGridRow)sender).DataContext is HealthProviderDataModel))
            {
                return;
            }
            //selected contract information is stored in view model
            ((ContactsViewModel)DataContext).AddContactCommand.Execute(false);
        }
        private void GabDataGridRowDoubleClick(object sender, MouseButtonEventArgs e)
        {

            GabSelectContact(sender);
            e.Handled = true;
        }
        private void GabOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return) || (e.Key == Key.Return))
            {
                GabSelectContact(sender);
                e.Handled = true;
            }
        }
        #endregion
        #region Personal contact Only methods
        protected void PersonalSelectContact(object sender, bool isDoubleClick)
        {
            if (!(((DataGridRow)sender).DataContext is PersonalContactDataModel))
            {
                return;
            }
            //selected contract information is stored in view model
            ((ContactsViewModel)DataContext).AddContactCommand.Execute(isDoubleClick);
        }
        private void PersonalDataGridRowDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click passes true to AddContactCommand, while the Enter handler below passes
            // false, so the command can tell the two apart.
            PersonalSelectContact(sender, true);
            e.Handled = true;
        }
        private void PersonalOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return) || (e.Key == Key.Return))
            {
                PersonalSelectContact(sender, false);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Preview events tunnel down from this control, so this runs before key handlers on
        /// elements inside it. If the DataContext is not a ContactsViewModel, nothing is handled;
        /// otherwise Handled takes SaveOnEnter's result.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var contactsViewModel = this.DataContext as ContactsViewModel;
            if (contactsViewModel != null)
            {
                e.Handled = ViewHelper.SaveOnEnter(e, this.AddContact, contactsViewModel.AddContactCommand.CanExecute, contactsViewModel.AddContactCommand.Execute);
            }
        }
        #endregion
        #endregion
    }
}
