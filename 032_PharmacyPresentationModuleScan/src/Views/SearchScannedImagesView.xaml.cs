/*
 * Code-behind for the scanned-images search view: it focuses the image list once loaded, gives a
 * matching view model a callback that reports the view's visibility, and turns off the list's
 * focus-selected-item attached setting when keyboard focus leaves the list.
 */
using System.Windows;
using Pharmacy.Presentation.Module.Scan.AttachedProperties;
using Pharmacy.Presentation.Module.Scan.ViewModels;

namespace Pharmacy.Presentation.Module.Scan.Views
{
    /// <summary>
    /// Interaction logic for SearchScannedImagesView.xaml
    /// </summary>
    public partial class SearchScannedImagesView
    {
        public SearchScannedImagesView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;

            Loaded += delegate
            {
                ImagesListBox.Focus();
            };
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as SearchScannedImagesViewModel;
            if (viewModel != null)
            {
                // The lambda reads the view's current IsVisible on each call.
                viewModel.IsVisible += () => IsVisible;
            }
        }

        private void ImagesListBox_OnKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // False means keyboard focus left the list and its items.
            if (!(bool)dependencyPropertyChangedEventArgs.NewValue)
            {
                FocusSelectedItem.SetFocusSelectedItem(ImagesListBox, false);
            }
        }
    }
}
