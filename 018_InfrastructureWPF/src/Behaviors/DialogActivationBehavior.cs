using System;
using System.Collections.Specialized;
using System.Windows;
using Microsoft.Practices.Prism.Regions;

namespace Infrastructure.WPF.Behaviors
{
    /// <summary>
    /// Region behavior that shows the region's active view in a dialog window, and deactivates
    /// the view when the user closes that window.
    /// </summary>
    public abstract class DialogActivationBehavior : RegionBehavior
    {
        private IWindow _contentDialog;

        /// <summary>
        /// The control that hosts the region; it becomes the owner of the dialog.
        /// </summary>
        public DependencyObject HostControl { get; set; }

        protected override void OnAttach()
        {
            Region.ActiveViews.CollectionChanged += ActiveViewsCollectionChanged;
        }

        /// <summary>
        /// Creates the window that will show the view.
        /// </summary>
        protected abstract IWindow CreateWindow();

        private void ActiveViewsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                CloseContentDialog();
                PrepareContentDialog(e.NewItems[0]);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                CloseContentDialog();
            }
        }

        private void PrepareContentDialog(object view)
        {
            _contentDialog = CreateWindow();
            _contentDialog.Content = view;
            _contentDialog.Owner = HostControl;
            _contentDialog.Closed += ContentDialogClosed;
            _contentDialog.Show();
        }

        private void CloseContentDialog()
        {
            if (_contentDialog != null)
            {
                _contentDialog.Closed -= ContentDialogClosed;
                _contentDialog.Close();
                _contentDialog.Content = null;
                _contentDialog.Owner = null;
                _contentDialog = null;
            }
        }

        private void ContentDialogClosed(object sender, EventArgs e)
        {
            // Closed by the user: the view leaves the active views, which closes nothing more.
            var dialog = _contentDialog;
            dialog.Closed -= ContentDialogClosed;
            _contentDialog = null;
            Region.Deactivate(dialog.Content);
            dialog.Content = null;
            dialog.Owner = null;
        }
    }
}
