/*
 * Shows the results of a search view model in a data grid and chains one nested container per
 * deeper search level, each built from its parent's DetailedSearchViewModel. The constructor
 * stores layout settings, InitializeDataGrid binds the dependency properties to the view model and
 * wires keys, mouse and touch, and InitializeContainer wraps the grid and recursively builds the
 * child. When SearchResults changes, OnDependencyPropertyChanged rebuilds a filtered
 * ICollectionView and gives it to the grid. Selection flows both ways between grid,
 * SelectedSearchResult and view model. Open and close handlers move the last-container flag so
 * only the deepest open level lists everything while ancestors collapse to their chosen row.
 */
using Pharmacy.Presentation.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.DataContract;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.SearchResultContentControl;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.UIExtensions
{
    /// <summary>
    /// Generic level of the chain, typed to the data contract its view model searches; the
    /// non-generic base supplies the shared state such as ParentElement, Level, IsOpen and
    /// ShowOnlySelected.
    /// </summary>
    public class SearchResultContainer<TDataContract> : SearchResultContainer
        where TDataContract : DataContractBase
    {
        #region Public Constructors

        /// <summary>
        /// Assignment order matters: Level must be set before InitializeDataGrid because the grid
        /// and container names append it, and SearchViewModel must be set first because
        /// InitializeBindings uses it as the binding source and InitializeContainer reads its
        /// DetailedSearchViewModel.
        /// </summary>
        public SearchResultContainer(IBaseSearchViewModel<TDataContract> searchViewModel, string headerName, int dataGridMaxHeight, int firstColumnMaxWidth,
            TextWrapping firstColumnTextWrapping, bool dataGridSimpleStyled, SearchResultContainer parentElement, DataGrid dataGrid)
            : base(parentElement)
        {
            HeaderName = headerName;
            DataGridMaxHeight = dataGridMaxHeight;
            FirstColumnMaxWidth = firstColumnMaxWidth;
            FirstColumnTextWrapping = firstColumnTextWrapping;
            SearchResultDataGrid = dataGrid;
            SearchViewModel = searchViewModel;
            _dataGridSimpleStyled = dataGridSimpleStyled;

            // The root keeps the base's default Level; each child is one deeper, so a child of a
            // level-1 container becomes level 2.
            if (ParentElement != null)
                Level = ParentElement.Level + 1;

            InitializeDataGrid();
            InitializeContainer();

            // Subscribed only after the grid and child exist, because both handlers touch
            // InternalSearchResultDataGrid and the parent's view.
            Opened += SearchResultContainerOpened;
            Closed += SearchResultContainerClosed;
        }

        /// <summary>
        /// Closing hands the last-container flag back to the parent, so the parent becomes the
        /// deepest open level again.
        /// </summary>
        private void SearchResultContainerClosed(object sender, EventArgs e)
        {
            SetCurrentValue(IsLastResultContainerProperty, false);
            if (ParentElement != null)
            {
                ParentElement.SetCurrentValue(IsLastResultContainerProperty, true);
            }
        }

        /// <summary>
        /// Opening makes this container the last one, takes the flag from the parent, and marks it
        /// first only when it has no parent.
        /// </summary>
        private void SearchResultContainerOpened(object sender, EventArgs e)
        {
            SetCurrentValue(IsFirstResultContainerProperty, ParentElement == null);
            SetCurrentValue(IsLastResultContainerProperty, true);
            if (ParentElement != null)
            {
                ParentElement.SetCurrentValue(IsLastResultContainerProperty, false);
            }

            // The newly deepest level shows its full list while the parent collapses to just the
            // row that led here.
            if (IsLastResultContainer)
            {
                if (ShowOnlySelected)
                    ShowOnlySelected = false;
                // An empty view may only be empty because the filter ran while ShowOnlySelected
                // was true, so a refresh re-evaluates it with the new flag.
                if (SearchResultsFilteredSourceView.IsEmpty)
                    SearchResultsFilteredSourceView.Refresh();
                if (SearchResultsFilteredSourceView.CurrentItem != null)
                    InternalSearchResultDataGrid.ScrollIntoView(SearchResultsFilteredSourceView.CurrentItem);

                // The parent's filter reads ShowOnlySelected live, so its view must be refreshed
                // for the collapse to appear.
                if (ParentElement != null)
                {
                    ParentElement.ShowOnlySelected = true;
                    ParentElement.SearchResultsFilteredSourceView.Refresh();
                }
            }

            // Only level-2 containers cap the first column at FirstColumnMaxWidth and apply the
            // configured wrapping; the style is rebuilt on every open.
            if (Level == 2)
            {
                DataGridColumn firstColumn = InternalSearchResultDataGrid.Columns.FirstOrDefault();
                if (firstColumn != null)
                    firstColumn.MaxWidth = FirstColumnMaxWidth;

                if (firstColumn is DataGridTextColumn)
                {
                    DataGridTextColumn column = firstColumn as DataGridTextColumn;
                    var style = new Style(typeof(TextBlock));
                    style.Setters.Add(new Setter { Property = TextBlock.TextWrappingProperty, Value = FirstColumnTextWrapping });
                    column.ElementStyle = style;
                }
            }
        }

        #endregion

        /// <summary>
        /// Headers are hidden while only the selected row is shown or in the simple style, but only
        /// when OnlyLastContainerResultsHeaders is set; otherwise header visibility is left alone.
        /// </summary>
        protected override void ShowOnlySelectedPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            base.ShowOnlySelectedPropertyChanged(args);
            if (OnlyLastContainerResultsHeaders)
                InternalSearchResultDataGrid.HeadersVisibility =
                    (bool)args.NewValue || _dataGridSimpleStyled ? DataGridHeadersVisibility.None : DataGridHeadersVisibility.Column;
        }

        /// <summary>
        /// Turning the flag on star-sizes the last column to fill the remaining width; turning it
        /// off leaves the current widths unchanged.
        /// </summary>
        protected override void LastColumnFillPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue)
            {
                DataGridColumn lastColumn = InternalSearchResultDataGrid.Columns.LastOrDefault();
                if (lastColumn != null)
                    lastColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        protected void UpdateHeaders()
        {
        }

        /// <summary>
        /// Recomputes upward through the chain, so an ancestor stays open while a descendant still
        /// reports focus through IsFocusInWithin.
        /// </summary>
        public override void UpdateSearchResultsContainerVisibility()
        {
            IsOpen = IsFocusInWithin();

            if (ParentElement != null)
                ParentElement.UpdateSearchResultsContainerVisibility();
        }

        /// <summary>
        /// Any level deeper than 1 counts as focused whenever it has at least one result, whatever
        /// has keyboard focus. Other levels need focus in themselves, their twin, their grid or,
        /// recursively, their child, and also a non-empty result list; null results give false.
        /// </summary>
        public override bool IsFocusInWithin()
        {
            if (Level > 1 && (SearchResults != null && SearchResults.Any()))
                return true;
            if (IsKeyboardFocusWithin || TwinElement != null && TwinElement.IsKeyboardFocusWithin || InternalSearchResultDataGrid.IsKeyboardFocusWithin ||
                ChildSearchResultContainer != null && ChildSearchResultContainer.IsFocusInWithin())
                if (SearchResults != null)
                    return SearchResults.Any();
            return false;
        }

        /// <summary>
        /// The twin is focused after the grid when present, so it ends up with keyboard focus; the
        /// child is closed so only this level stays active.
        /// </summary>
        public override void FocusOnDataGrid()
        {
            IsOpen = true;
            Keyboard.Focus(InternalSearchResultDataGrid);
            if (TwinElement != null)
                Keyboard.Focus(TwinElement);
            if (ChildSearchResultContainer != null)
                ChildSearchResultContainer.IsOpen = false;
        }

        #region ViewModel

        /// <summary>
        /// Set once in the constructor; it is the source of every binding made in
        /// InitializeBindings.
        /// </summary>
        protected IBaseSearchViewModel<TDataContract> SearchViewModel { get; private set; }

        #endregion

        #region Dependency Property & Fields

        /// <summary>
        /// All five dependency properties share OnDependencyPropertyChanged, which branches on the
        /// changed property.
        /// </summary>
        public static readonly DependencyProperty SearchResultsProperty =
            DependencyProperty.Register("SearchResults", typeof(IEnumerable<TDataContract>), typeof(SearchResultContainer<TDataContract>),
                new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        public IEnumerable<TDataContract> SearchResults
        {
            get { return (IEnumerable<TDataContract>)GetValue(SearchResultsProperty); }
            set { SetValue(SearchResultsProperty, value); }
        }

        //*************************************************************
        public static readonly DependencyProperty SelectedSearchResultProperty =
            DependencyProperty.Register("SelectedSearchResult", typeof(TDataContract), typeof(SearchResultContainer<TDataContract>),
                new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Bound two-way to the view model; a change here is pushed into the grid's selection by
        /// the change callback.
        /// </summary>
        public TDataContract SelectedSearchResult
        {
            get { return (TDataContract)GetValue(SelectedSearchResultProperty); }
            set { SetValue(SelectedSearchResultProperty, value); }
        }

        //*************************************************************
        public static readonly DependencyProperty SearchResultsDataGridColumnsProperty =
            DependencyProperty.Register("SearchResultsDataGridColumns", typeof(IEnumerable<DataGridColumn>), typeof(SearchResultContainer<TDataContract>),
                new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        public IEnumerable<DataGridColumn> SearchResultsDataGridColumns
        {
            get { return (IEnumerable<DataGridColumn>)GetValue(SearchResultsDataGridColumnsProperty); }
            set { SetValue(SearchResultsDataGridColumnsProperty, value); }
        }

        //*************************************************************
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(Predicate<TDataContract>), typeof(SearchResultContainer<TDataContract>),
                new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Captured into the view's filter only when the view is rebuilt, so a new Filter takes
        /// effect on the next SearchResults change.
        /// </summary>
        public Predicate<TDataContract> Filter
        {
            get { return (Predicate<TDataContract>)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        //*************************************************************
        public static readonly DependencyProperty GroupListProperty =
            DependencyProperty.Register("GroupList", typeof(List<string>), typeof(SearchResultContainer<TDataContract>), new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Like Filter, read only when SearchResults changes; each name becomes a
        /// PropertyGroupDescription.
        /// </summary>
        public List<string> GroupList
        {
            get { return (List<string>)GetValue(GroupListProperty); }
            set { SetValue(GroupListProperty, value); }
        }

        /// <summary>
        /// A columns change always rebuilds the columns; every other property is ignored while
        /// SearchResults is null.
        /// </summary>
        private static void OnDependencyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var container = (SearchResultContainer<TDataContract>)sender;

            if (e.Property == SearchResultsDataGridColumnsProperty)
            {
                container.InitializeDataGridColumns();
            }
            else
            {

                if (container.SearchResults == null) return;

                if (e.Property == SearchResultsProperty)
                {
                    // A new result collection gets a new filtered view, replacing the one the grid
                    // and the keyboard navigation used before.
                    container.SearchResultsFilteredSourceView = container.CreateSearchResultsFilteredSourceView(container.SearchResults, container.Filter);


                    // Existing groupings are cleared first so the same property is not grouped
                    // twice when the default view is reused.
                    if (container.GroupList != null && Enumerable.Any(container.GroupList))
                    {
                        container.SearchResultsFilteredSourceView.GroupDescriptions.Clear();
                        foreach (string propertyName in container.GroupList)
                        {
                            container.SearchResultsFilteredSourceView.GroupDescriptions.Add(new PropertyGroupDescription(propertyName));
                        }
                    }

                    container.InternalSearchResultDataGrid.ItemsSource = container.SearchResultsFilteredSourceView;
                    container.UpdateSearchResultsContainerVisibility();

                    // Only the internally created grid is resized here; an external grid keeps its
                    // own height and column widths. With DataGridMaxHeight 300 the grid gets
                    // MaxHeight 223.
                    if (container.SearchResultDataGrid == null)
                    {
                        container.InternalSearchResultDataGrid.MaxHeight = container.DataGridMaxHeight - 77;
                        // Application.Current can be null, for example when no Application object
                        // exists, so the current thread's dispatcher is used instead.
                        Dispatcher dispatcher;
                        if (Application.Current != null)
                        {
                            dispatcher = Application.Current.Dispatcher;
                        }
                        else
                        {
                            dispatcher = Dispatcher.CurrentDispatcher;
                        }
                        // Column widths are reset through DispatcherExtensions.LaunchInUiThread on
                        // the chosen dispatcher rather than inline in the property callback.
                        DispatcherExtensions.LaunchInUiThread(dispatcher, () =>
                        {
                            ResetColumnWidths(container.InternalSearchResultDataGrid);
                        });
                    }
                }
                else if (e.Property == SelectedSearchResultProperty)
                {
                    // Setting the grid's SelectedItem raises SelectionChanged, which writes back
                    // the same value; a dependency property ignores an equal value, so this does
                    // not loop.
                    container.InternalSearchResultDataGrid.SelectedItem = container.SelectedSearchResult;
                    // Focus moves to the grid when there is no twin, or when the stealable control
                    // currently holds keyboard focus.
                    if (container.TwinElement == null || (container.StealableControl != null && container.StealableControl.IsKeyboardFocusWithin))
                        container.FocusOnDataGrid();
                    container.UpdateSearchResultsContainerVisibility();
                }


            }

        }

        /// <summary>
        /// Auto-width columns are switched to SizeToCells, measured with a layout pass, then set
        /// back to Auto, so they fit the current rows instead of keeping widths from earlier
        /// results. Star and fixed widths are untouched.
        /// </summary>
        private static void ResetColumnWidths(DataGrid internalSearchResultDataGrid)
        {
            if (internalSearchResultDataGrid != null)
            {
                foreach (DataGridColumn dataGridColumn in internalSearchResultDataGrid.Columns)
                {
                    if (dataGridColumn.Width.UnitType == DataGridLengthUnitType.Auto)
                        dataGridColumn.Width = DataGridLength.SizeToCells;
                }
                internalSearchResultDataGrid.UpdateLayout();

                foreach (DataGridColumn dataGridColumn in internalSearchResultDataGrid.Columns)
                {
                    if (dataGridColumn.Width.UnitType == DataGridLengthUnitType.SizeToCells)
                        dataGridColumn.Width = DataGridLength.Auto;
                }
            }

            internalSearchResultDataGrid.UpdateLayout();
        }

        #endregion

        /// <summary>
        /// GetDefaultView returns the shared view of the collection, so the filter set here
        /// replaces any other filter on that view. ShowOnlySelected and SelectedSearchResult are
        /// read at each refresh, while filter is fixed when the view is built. With 10 results and
        /// ShowOnlySelected true, only the item reference-equal to the selection passes.
        /// </summary>
        protected ICollectionView CreateSearchResultsFilteredSourceView(IEnumerable searchResults, Predicate<TDataContract> filter)
        {
            if (searchResults == null)
                return null;

            ICollectionView searchResultsFilteredSourceView = CollectionViewSource.GetDefaultView(searchResults);
            searchResultsFilteredSourceView.Filter =
                item => (!ShowOnlySelected || (item == SelectedSearchResult)) && (filter == null || filter(item as TDataContract));

            return searchResultsFilteredSourceView;
        }

        /// <summary>
        /// With no results, only Return does anything, launching a new search; every other key is
        /// ignored.
        /// </summary>
        protected override void SearchKeyExecute(string key)
        {
            if (SearchResults == null || !SearchResults.Any())
            {
                if (key == Key.Return.ToString())
                    DoLaunchSearch();
                return;
            }

            // MoveCurrentToNext returns false after stepping past the end, so the current item is
            // put back on the last row.
            if (key == Key.Down.ToString())
            {
                if (!SearchResultsFilteredSourceView.MoveCurrentToNext())
                    SearchResultsFilteredSourceView.MoveCurrentToLast();
                SelectedSearchResult = SearchResultsFilteredSourceView.CurrentItem as TDataContract;
            }
            else if (key == Key.Up.ToString())
            {
                // Same clamping at the start; at the first row the grid also scrolls to its top.
                if (!SearchResultsFilteredSourceView.MoveCurrentToPrevious())
                    SearchResultsFilteredSourceView.MoveCurrentToFirst();
                SelectedSearchResult = SearchResultsFilteredSourceView.CurrentItem as TDataContract;
                if (SearchResultsFilteredSourceView.CurrentPosition <= 0)
                    ScrollToTop();
            }
            else if (key == Key.Next.ToString())
            {
                // Page down moves by the view model's PageSize and clamps to the last index:
                // position 3, PageSize 10 and 8 items give 13, clamped to 7.
                int newPos = SearchResultsFilteredSourceView.CurrentPosition + SearchViewModel.PageSize;
                if (newPos > Enumerable.Count(SearchResultsFilteredSourceView.Cast<object>()) - 1)
                    newPos = Enumerable.Count(SearchResultsFilteredSourceView.Cast<object>()) - 1;
                if (SearchResultsFilteredSourceView.MoveCurrentToPosition(newPos))
                    SelectedSearchResult = SearchResultsFilteredSourceView.CurrentItem as TDataContract;
            }
            else if (key == Key.Prior.ToString())
            {
                // Page up clamps at 0: position 3 with PageSize 10 gives -7, clamped to 0, and the
                // grid then scrolls to the top.
                int newPos = SearchResultsFilteredSourceView.CurrentPosition - SearchViewModel.PageSize;
                if (newPos < 0)
                    newPos = 0;
                if (SearchResultsFilteredSourceView.MoveCurrentToPosition(newPos))
                    SelectedSearchResult = SearchResultsFilteredSourceView.CurrentItem as TDataContract;
                if (newPos == 0)
                    ScrollToTop();
            }
            else if (key == Key.Return.ToString())
            {
                ChooseCurrentlySelectedSearchResult();
            }
            else if (key == Key.Escape.ToString())
            {
                // Escape closes this level and returns focus to the parent, which expands back to
                // its full list.
                IsOpen = false;
                if(ParentElement != null)
                {
                    ParentElement.FocusOnDataGrid();
                    ParentElement.ShowOnlySelected = false;
                    ParentElement.SearchResultsFilteredSourceView.Refresh();
                }

            }
        }

        private void ScrollToTop()
        {
            // Scrolls the first ScrollViewer found inside the grid; nothing happens if none is
            // found.
            var scrollViewer = VisualHelper.Instance.FindVisualChildren<ScrollViewer>(InternalSearchResultDataGrid, false).FirstOrDefault();
            if (scrollViewer != null)
                scrollViewer.ScrollToTop();
        }

        /// <summary>
        /// Does nothing without a selection. ShowOnlySelected is set before the view model's
        /// command runs, and the view is refreshed afterwards so this level collapses to the chosen
        /// row.
        /// </summary>
        private void ChooseCurrentlySelectedSearchResult()
        {
            if (SelectedSearchResult != null)
            {
                // For a see-more item the grid takes focus before the command runs.
                if (SearchViewModel.IsSeeMoreItem(SelectedSearchResult))
                {
                    InternalSearchResultDataGrid.Focus();
                }
                ShowOnlySelected = true;
                if (SearchViewModel.ChooseSearchResultCommand.CanExecute(SelectedSearchResult))
                    SearchViewModel.ChooseSearchResultCommand.Execute(SelectedSearchResult);
                if (SearchResultsFilteredSourceView != null)
                    SearchResultsFilteredSourceView.Refresh();
            }
        }

        #region Event Handlers

        /// <summary>
        /// Mirrors grid selection into SelectedSearchResult and moves the view's current item to
        /// it, so keyboard navigation continues from the clicked row.
        /// </summary>
        private void OnSearchResultsDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
                SelectedSearchResult = (TDataContract)e.AddedItems[0];
            else
                SelectedSearchResult = null;
            if (SearchResultsFilteredSourceView != null)
                SearchResultsFilteredSourceView.MoveCurrentTo(SelectedSearchResult);
            if (SelectedSearchResult != null)
                InternalSearchResultDataGrid.ScrollIntoView(SelectedSearchResult);
        }

        /// <summary>
        /// The simple style chooses on a single click, the full style only on a double click.
        /// </summary>
        private void OnSearchResultsDataGridMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_dataGridSimpleStyled) ChooseClickedItem(e);
        }

        private void OnSearchResultsDataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!_dataGridSimpleStyled)
                ChooseClickedItem(e);
        }

        /// <summary>
        /// Only clicks inside a row or cell choose the selection, so clicks on headers or scroll
        /// bars do nothing.
        /// </summary>
        private void ChooseClickedItem(MouseButtonEventArgs e)
        {
            var dependencyObject = e.OriginalSource as DependencyObject;

            if (VisualHelper.Instance.TryFindParent<DataGridRow>(dependencyObject) != null || VisualHelper.Instance.TryFindParent<DataGridCell>(dependencyObject) != null)
                ChooseCurrentlySelectedSearchResult();
        }

        /// <summary>
        /// Focus moving to a ScrollViewer or to nothing does not change visibility, so scrolling
        /// does not close the container.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {

            if (Keyboard.FocusedElement is ScrollViewer)
                return;

            if (Keyboard.FocusedElement == null)
                return;

            UpdateSearchResultsContainerVisibility();
        }
        #endregion

        #region Init UI elements
        /// <summary>
        /// Decides header visibility and whether a single click or a double click chooses a row.
        /// </summary>
        private readonly bool _dataGridSimpleStyled;
        /// <summary>
        /// Hosts the grid inside the container's child grid.
        /// </summary>
        private SearchResultContentControl _searchResultsLevelContainer;

        /// <summary>
        /// An external grid is reused as given; otherwise a read-only, single full-row grid without
        /// sorting, reordering or horizontal scrolling is created, named with Level so each level's
        /// grid is distinct.
        /// </summary>
        protected void InitializeDataGrid()
        {
            if(SearchResultDataGrid != null)
            {
                InternalSearchResultDataGrid = SearchResultDataGrid;
                InternalSearchResultDataGrid.DataContext = this;
            }
            else
            {
                InternalSearchResultDataGrid = new DataGrid
                {
                    Name = DataGridName + Level.ToString(),
                    Uid = "d6e27b1b50fe49b69c5f98528dc83418",
                    IsReadOnly = true,
                    FocusVisualStyle = null,
                    MaxHeight = DataGridMaxHeight,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                    SelectionUnit = DataGridSelectionUnit.FullRow,
                    SelectionMode = DataGridSelectionMode.Single,
                    CanUserSortColumns = false,
                    CanUserReorderColumns = false,
                    DataContext = this
                };
            }
            
            // Backspace closes this level and returns focus to the parent, like Escape.
            InternalSearchResultDataGrid.PreviewKeyUp += SearchResultsDataGridPreviewKeyUp;

            // Each binding sends the key's name as a string, which SearchKeyExecute compares
            // against Key.ToString for that key.
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Down, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Down) });
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Up, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Up) });
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Return, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Return) });
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Escape, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Escape) });
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Next, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Next) });
            InternalSearchResultDataGrid.InputBindings.Add(new KeyBinding { Key = Key.Prior, Command = KeyboardPressedCommand, CommandParameter = Enum.GetName(typeof(Key), Key.Prior) });

            InternalSearchResultDataGrid.AutoGeneratingColumn += OnAutoGeneratingColumn;
            InternalSearchResultDataGrid.SelectionChanged += OnSearchResultsDataGridSelectionChanged;
            InternalSearchResultDataGrid.MouseLeftButtonUp += OnSearchResultsDataGridMouseLeftButtonUp;
            InternalSearchResultDataGrid.MouseDoubleClick += OnSearchResultsDataGridMouseDoubleClick;
            InternalSearchResultDataGrid.StylusSystemGesture += OnSearchResultsDataGridFingerTap;

            // Bindings come first because InitializeDataGridColumns reads
            // SearchResultsDataGridColumns, which only has a value once bound.
            InitializeBindings();
            InitializeDataGridColumns();
        }

        /// <summary>
        /// A tap on a row selects that row's item and chooses it at once; taps outside a row are
        /// ignored.
        /// </summary>
        private void OnSearchResultsDataGridFingerTap(object sender, StylusSystemGestureEventArgs e)
        {
            if (e.SystemGesture == SystemGesture.Tap)
            {
                var dependencyObject = e.OriginalSource as DependencyObject;
                var dataGridRow = VisualHelper.Instance.TryFindParent<DataGridRow>(dependencyObject);
                if (dataGridRow != null)
                {
                    SelectedSearchResult = dataGridRow.Item as TDataContract;
                    ChooseCurrentlySelectedSearchResult();
                }
            }

        }

        private void SearchResultsDataGridPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                IsOpen = false;
                RefreshParent();
            }
        }

        private void RefreshParent()
        {
            if(ParentElement != null)
            {
                ParentElement.FocusOnDataGrid();
                ParentElement.ShowOnlySelected = false;
                ParentElement.SearchResultsFilteredSourceView.Refresh();
            }
        }

        /// <summary>
        /// An external grid's columns are never touched. Otherwise columns are rebuilt: with no
        /// column list the grid auto-generates columns without headers, else the given columns are
        /// moved in.
        /// </summary>
        protected void InitializeDataGridColumns()
        {
            if(SearchResultDataGrid != null)
            {
                return;
            }
            InternalSearchResultDataGrid.Columns.Clear();
            if (SearchResultsDataGridColumns == null)
            {
                InternalSearchResultDataGrid.AutoGenerateColumns = true;
                InternalSearchResultDataGrid.HeadersVisibility = DataGridHeadersVisibility.None;
            }
            else
            {
                InternalSearchResultDataGrid.AutoGenerateColumns = false;
                InternalSearchResultDataGrid.HeadersVisibility = _dataGridSimpleStyled
                    ? DataGridHeadersVisibility.None
                    : DataGridHeadersVisibility.Column;
                foreach (DataGridColumn column in SearchResultsDataGridColumns)
                {
                    // A DataGrid rejects a column still owned by another grid, so the non-public
                    // DataGridOwner is read by reflection and the column is first removed from its
                    // previous grid.
                    var container =
                        column.GetType()
                            .GetProperty("DataGridOwner", BindingFlags.Instance | BindingFlags.NonPublic)
                            .GetValue(column, null) as DataGrid;

                    if (container != null)
                    {
                        container.Columns.Remove(column);
                    }
                    InternalSearchResultDataGrid.Columns.Add(column);
                }
            }
            // Reapplied here because clearing and rebuilding the columns drops the star width set
            // earlier.
            if (LastColumnFill)
            {
                DataGridColumn lastColumn = InternalSearchResultDataGrid.Columns.LastOrDefault();
                if (lastColumn != null)
                    lastColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }

        }

        /// <summary>
        /// All bindings take the view model as source; only SelectedSearchResult and
        /// ShowOnlySelected are two-way, so selection and collapse state flow back.
        /// ExtractPropertyName turns each lambda into the property's name.
        /// </summary>
        protected void InitializeBindings()
        {
            SetBinding(SearchResultsProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.SearchResults)), Mode = BindingMode.OneWay, Source = SearchViewModel });
            SetBinding(SelectedSearchResultProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.SelectedSearchResult)), Mode = BindingMode.TwoWay, Source = SearchViewModel });
            SetBinding(SearchResultsDataGridColumnsProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.SearchResultsDataGridColumns)), Mode = BindingMode.OneWay, Source = SearchViewModel });
            SetBinding(HeaderNameProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.HeaderName)), Mode = BindingMode.OneWay, Source = SearchViewModel });
            SetBinding(GroupListProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.GroupList)), Mode = BindingMode.OneWay, Source = SearchViewModel });
            SetBinding(FilterProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.Filter)), Mode = BindingMode.OneWay, Source = SearchViewModel });
            SetBinding(ShowOnlySelectedProperty, new Binding { Path = new PropertyPath(PropertySupport.ExtractPropertyName(() => SearchViewModel.ShowOnlySelected)), Mode = BindingMode.TwoWay, Source = SearchViewModel });
        }

        protected void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => new DataContractBase().Id) || e.PropertyName == PropertySupport.ExtractPropertyName(() => new DataContractBase().UniqueId))
                e.Cancel = true;
        }

        /// <summary>
        /// The child is built by CreateNewInstance with this container as parent, and its
        /// constructor repeats this step, so the chain grows until CreateNewInstance returns null.
        /// The child binds OnlyLastContainerResultsHeaders and LastColumnFill to this level and
        /// opens below it.
        /// </summary>
        protected void InitializeContainer()
        {
            this.Name = PopupContainerName + Level.ToString();
            this.Uid = "2e414a3f275948aaa6d24168c79b3324";
            PopupAnimation = PopupAnimation.Fade;
            var internalGrid = new Grid();

            _searchResultsLevelContainer = new SearchResultContentControl
            {
                Content = InternalSearchResultDataGrid
            };

            _searchResultsLevelContainer.DataContext = this;
            internalGrid.Children.Add(_searchResultsLevelContainer);

            ChildSearchResultContainer = CreateNewInstance(SearchViewModel.DetailedSearchViewModel, HeaderName, DataGridMaxHeight, FirstColumnMaxWidth, FirstColumnTextWrapping,
            _dataGridSimpleStyled, this, SearchResultDataGrid);

            if (ChildSearchResultContainer != null)
            {
                var onlyLastContainerResultsHeadersBinding = new Binding("OnlyLastContainerResultsHeaders") { Source = this };
                ChildSearchResultContainer.SetBinding(OnlyLastContainerResultsHeadersProperty, onlyLastContainerResultsHeadersBinding);
                var lastColumnFillBinding = new Binding("LastColumnFill") { Source = this };
                ChildSearchResultContainer.SetBinding(LastColumnFillProperty, lastColumnFillBinding);
                ChildSearchResultContainer.Placement = PlacementMode.Bottom;
                internalGrid.Children.Add(ChildSearchResultContainer);
            }

            Child = internalGrid;
            // Whenever this level's layout changes size, the child recalculates its offset so it
            // stays placed correctly.
            internalGrid.SizeChanged += (sender, args) =>
            {
                if (ChildSearchResultContainer != null)
                {
                    ChildSearchResultContainer.RecalculateOffset();
                }
            };

        }

        #endregion
    }
}
