/*
 * Keeps keyboard focus in the search text box. Focus is queued on the dispatcher when the control
 * loads, when it becomes visible, and when the view model raises a result-chosen event that is not
 * handled. The subscription to that event follows the DataContext: it moves when the DataContext
 * changes, is attached again on Loaded, and is removed on Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Views
{
    public partial class CategorySearchView : UserControl
    {
        public int ResultDataGridMaxWidth
        {
            get { return (int)GetValue(ResultDataGridMaxWidthProperty); }
            set { SetValue(ResultDataGridMaxWidthProperty, value); }
        }
        public static readonly DependencyProperty ResultDataGridMaxWidthProperty = DependencyProperty.Register("ResultDataGridMaxWidth", typeof(int), typeof(CategorySearchView), new PropertyMetadata(0));

        public CategorySearchView()
        {
            InitializeComponent();
            Loaded += (_, __) => OnLoaded();
            DataContextChanged += (s, e) => Subscribe(e.OldValue, e.NewValue);
            IsVisibleChanged += OnIsVisibleChanged;
            // Detaches from the current view model when the control is unloaded, so the view
            // model's event no longer holds on to this view.
            Unloaded += (_, __) => Subscribe(DataContext, null);
        }

        private void OnLoaded()
        {
            // Passing the same object as both old and new removes the handler before adding it. A
            // Loaded after an Unloaded therefore attaches the handler once, without doubling it.
            Subscribe(DataContext, DataContext);
            Dispatcher.BeginInvoke(new System.Action(() => SearchTextBox.Focus()));
        }

        private void Subscribe(object oldVM, object newVM)
        {
            if (oldVM is ViewModel.CategorySearchViewModel oldCSVM)
            {
                oldCSVM.SearchResultChosenEvent -= OnSearchResultChosen;
            }

            if (newVM is ViewModel.CategorySearchViewModel newCSVM)
            {
                newCSVM.SearchResultChosenEvent += OnSearchResultChosen;
            }
        }

        private void OnSearchResultChosen(object sender, ViewModel.SearchResultChosenEventArgs e)
        {
            // When the event args are marked handled, focus is left where it is.
            if (!e.Handled)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(() => SearchTextBox.Focus()));
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                return;
            }

            // Queued at Loaded priority so that focus is set after the newly visible control has
            // been laid out.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new System.Action(() => SearchTextBox.Focus()));
        }
    }
}
