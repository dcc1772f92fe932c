/*
 * Code-behind for the selection note list: it sets a SelectionNoteViewModel as DataContext after
 * InitializeComponent, and moves keyboard focus when the list loads and when a close button
 * becomes visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// Interaction logic for SelectionPrescriptionNoteView.xaml
    /// </summary>
    public partial class SelectionPrescriptionNoteView : UserControl
    {
        private ListView _listViewSelectionNotes;

        public SelectionPrescriptionNoteView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<SelectionNoteViewModel>();
        }

        private void EditNoteBtnClick(object sender, RoutedEventArgs e)
        {
        }

        private void SelectionListView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Keeps the sender for SetFocusOnFirstItem, which dereferences it, so focus is set
            // only when the sender really is a ListView.
            _listViewSelectionNotes = sender as ListView;
            if (_listViewSelectionNotes != null)
            {
                this.SetFocusOnFirstItem();
            }
        }

        private void CloseAlertsButton_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Action action = () =>
            {
                var element = sender as UIElement;
                if (element != null && element.IsVisible)
                {
                    element.Focus();
                }
            };

            // Queued at Input priority rather than run inline, so focus is applied after the
            // visibility change is handled; IsVisible is checked again because the element may be
            // hidden by then.
            this.Dispatcher.BeginInvoke(action, System.Windows.Threading.DispatcherPriority.Input);
        }

        private void SetFocusOnFirstItem()
        {
            this._listViewSelectionNotes.Focus();
            // This is a hack to reset the focus scope to the whole ListView rather than the individual parts
            if (this._listViewSelectionNotes.HasItems)
            {
                // ContainerFromIndex returns null when no container has been generated yet for the
                // first item, and then only the ListView itself keeps focus.
                var item = this._listViewSelectionNotes.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem;
                if (item != null)
                {
                    item.Focus();
                }
            }
        }
    }
}
