/*
 * Code-behind for the work-order editor control, adding keyboard and focus behaviour to its Rx
 * data grid and sizing its tab control. Ctrl+Delete in the grid runs the delete command of the
 * WorkOrderCreateViewModel found in the DataContext, then focuses the add button. Focusing a task
 * item note selects the grid row whose RxNumber matches that text box's Tag. On load the tab
 * control selects each tab in turn, forcing layout, then returns to the first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderEditorControlView.xaml
    /// </summary>
    public partial class WorkOrderEditorControlView : UserControl
    {
        public WorkOrderEditorControlView()
        {
            InitializeComponent();
        }

        private void RxDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl key is checked, so right Ctrl with Delete does nothing here.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.Delete)
            {
                var viewModel = this.DataContext as ViewModel.WorkOrderCreateViewModel;
                if (viewModel != null && viewModel.WorkOrderEditorControlViewModel.DeleteRxDataEntryTaskItemCommand.CanExecute())
                {
                    viewModel.WorkOrderEditorControlViewModel.DeleteRxDataEntryTaskItemCommand.Execute();
                    // Focus goes to the add button because the deleted row can no longer hold it.
                    AddRxDataEntryTaskItemButton.Focus();
                }
            }
        }

        private void TaskItemNoteGotFocus(object sender, RoutedEventArgs e)
        {
            if (e == null)
                return;

            var parentRow = FindParentRow(e.Source);

            if (parentRow != null)
            {
                RxDataGrid.CurrentItem = parentRow;
                RxDataGrid.SelectedItem = parentRow;
            }

            return;
        }
        private object FindParentRow(object source)
        {
            if (source is TextBox textBox)
            {
                foreach (var item in RxDataGrid.Items)
                {
                    // The first row whose RxNumber equals the Tag's string wins, so duplicate Rx
                    // numbers resolve to the earliest row.
                    if (item is ViewModel.WorkOrderEditorItemBaseViewModel itemBaseViewModel && itemBaseViewModel.RxNumber == textBox.Tag.ToString())
                    {
                        return item;
                    }
                }
            }


            return null;
        }


        private void TabControl_Loaded(object sender, RoutedEventArgs e)
        {
            RecalculateTabControlHeight(sender as TabControl);
        }

        private void RecalculateTabControlHeight(TabControl tabControl)
        {
            if (tabControl == null)
                return;

            // Walking from the last index down to 0 with UpdateLayout after each selection makes
            // every tab's content get laid out.
            for (int i = tabControl.Items.Count - 1; i >= 0; i--)
            {
                tabControl.SetCurrentValue(TabControl.SelectedIndexProperty, i);
                tabControl.UpdateLayout();
            }

            tabControl.SetCurrentValue(TabControl.SelectedIndexProperty, 0);
        }
    }
}
