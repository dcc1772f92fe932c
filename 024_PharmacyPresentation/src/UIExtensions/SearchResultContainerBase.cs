using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.UIExtensions
{
    /// <summary>
    /// Popup of search results, whatever their type; SearchResultContainer&lt;TDataContract&gt; holds
    /// the typed results. Each container can open a child container for the detailed search.
    /// </summary>
    public abstract class SearchResultContainer : Popup
    {
        #region Constants

        protected const string DataGridName = "SearchResultDataGrid";
        protected const string PopupContainerName = "SearchResultContainer";

        #endregion

        #region Constructor

        /// <summary>
        /// A container without parent is the first level (1).
        /// </summary>
        protected SearchResultContainer(SearchResultContainer parentElement)
        {
            ParentElement = parentElement;
            Level = 1;
            KeyboardPressedCommand = new DelegateCommand<string>(SearchKeyExecute);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a key asks for a new search (Return without results).
        /// </summary>
        public event Action LaunchSearch;

        protected void DoLaunchSearch()
        {
            Action launchSearch = LaunchSearch;
            if (launchSearch != null)
                launchSearch();
        }

        #endregion

        #region Properties

        public SearchResultContainer ParentElement { get; private set; }

        public SearchResultContainer ChildSearchResultContainer { get; protected set; }

        public int Level { get; protected set; }

        public int DataGridMaxHeight { get; protected set; }

        public TextWrapping FirstColumnTextWrapping { get; protected set; }

        public DataGrid InternalSearchResultDataGrid { get; protected set; }

        public ICollectionView SearchResultsFilteredSourceView { get; protected set; }

        /// <summary>
        /// The element (the search box) whose focus keeps the results open.
        /// </summary>
        public FrameworkElement TwinElement { get; set; }

        public UIElement StealableControl { get; set; }

        /// <summary>
        /// Takes the key name ("Down", "Return"...) as parameter.
        /// </summary>
        public DelegateCommand<string> KeyboardPressedCommand { get; private set; }

        public bool IsLastResultContainer
        {
            get { return (bool)GetValue(IsLastResultContainerProperty); }
        }

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty HeaderNameProperty =
            DependencyProperty.Register("HeaderName", typeof(string), typeof(SearchResultContainer), new FrameworkPropertyMetadata(string.Empty));

        public string HeaderName
        {
            get { return (string)GetValue(HeaderNameProperty); }
            set { SetValue(HeaderNameProperty, value); }
        }

        public static readonly DependencyProperty FirstColumnMaxWidthProperty =
            DependencyProperty.Register("FirstColumnMaxWidth", typeof(int), typeof(SearchResultContainer), new FrameworkPropertyMetadata(int.MaxValue));

        public int FirstColumnMaxWidth
        {
            get { return (int)GetValue(FirstColumnMaxWidthProperty); }
            set { SetValue(FirstColumnMaxWidthProperty, value); }
        }

        public static readonly DependencyProperty SearchResultDataGridProperty =
            DependencyProperty.Register("SearchResultDataGrid", typeof(DataGrid), typeof(SearchResultContainer), new FrameworkPropertyMetadata(null));

        public DataGrid SearchResultDataGrid
        {
            get { return (DataGrid)GetValue(SearchResultDataGridProperty); }
            set { SetValue(SearchResultDataGridProperty, value); }
        }

        public static readonly DependencyProperty OnlyLastContainerResultsHeadersProperty =
            DependencyProperty.Register("OnlyLastContainerResultsHeaders", typeof(bool), typeof(SearchResultContainer), new FrameworkPropertyMetadata(false));

        public bool OnlyLastContainerResultsHeaders
        {
            get { return (bool)GetValue(OnlyLastContainerResultsHeadersProperty); }
            set { SetValue(OnlyLastContainerResultsHeadersProperty, value); }
        }

        public static readonly DependencyProperty LastColumnFillProperty =
            DependencyProperty.Register("LastColumnFill", typeof(bool), typeof(SearchResultContainer),
                new FrameworkPropertyMetadata(false, (sender, args) => ((SearchResultContainer)sender).LastColumnFillPropertyChanged(args)));

        public bool LastColumnFill
        {
            get { return (bool)GetValue(LastColumnFillProperty); }
            set { SetValue(LastColumnFillProperty, value); }
        }

        public static readonly DependencyProperty ShowOnlySelectedProperty =
            DependencyProperty.Register("ShowOnlySelected", typeof(bool), typeof(SearchResultContainer),
                new FrameworkPropertyMetadata(false, (sender, args) => ((SearchResultContainer)sender).ShowOnlySelectedPropertyChanged(args)));

        /// <summary>
        /// When true, the results are filtered down to the selected one.
        /// </summary>
        public bool ShowOnlySelected
        {
            get { return (bool)GetValue(ShowOnlySelectedProperty); }
            set { SetValue(ShowOnlySelectedProperty, value); }
        }

        public static readonly DependencyProperty IsFirstResultContainerProperty =
            DependencyProperty.Register("IsFirstResultContainer", typeof(bool), typeof(SearchResultContainer), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsLastResultContainerProperty =
            DependencyProperty.Register("IsLastResultContainer", typeof(bool), typeof(SearchResultContainer), new FrameworkPropertyMetadata(false));

        #endregion

        #region Abstract and Virtual Methods

        /// <summary>
        /// Refreshes the filtered results, the filter reading ShowOnlySelected.
        /// </summary>
        protected virtual void ShowOnlySelectedPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            if (SearchResultsFilteredSourceView != null)
                SearchResultsFilteredSourceView.Refresh();
        }

        protected abstract void LastColumnFillPropertyChanged(DependencyPropertyChangedEventArgs args);

        protected abstract void SearchKeyExecute(string key);

        public abstract void UpdateSearchResultsContainerVisibility();

        public abstract bool IsFocusInWithin();

        public abstract void FocusOnDataGrid();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the container typed after the IBaseSearchViewModel&lt;T&gt; that dataContext implements;
        /// null when dataContext is no such search view model.
        /// </summary>
        public static SearchResultContainer CreateNewInstance(object dataContext, string headerName, int dataGridMaxHeight, int firstColumnMaxWidth,
            TextWrapping firstColumnTextWrapping, bool dataGridSimpleStyled, SearchResultContainer parentElement, DataGrid dataGrid)
        {
            if (dataContext == null)
                return null;

            Type searchViewModelInterface = dataContext.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IBaseSearchViewModel<>)
                    && typeof(DataContractBase).IsAssignableFrom(i.GetGenericArguments()[0]));
            if (searchViewModelInterface == null)
                return null;

            Type containerType = typeof(SearchResultContainer<>).MakeGenericType(searchViewModelInterface.GetGenericArguments()[0]);
            return (SearchResultContainer)Activator.CreateInstance(containerType, dataContext, headerName, dataGridMaxHeight, firstColumnMaxWidth,
                firstColumnTextWrapping, dataGridSimpleStyled, parentElement, dataGrid);
        }

        /// <summary>
        /// Moves the popup back under its placement target after a size change.
        /// </summary>
        public void RecalculateOffset()
        {
            double offset = HorizontalOffset;
            HorizontalOffset = offset + 1;
            HorizontalOffset = offset;
        }

        /// <summary>
        /// Clears the bindings of this container and of its children, so a detached container no
        /// longer follows its former view model.
        /// </summary>
        public void ResetAllBinding()
        {
            BindingOperations.ClearAllBindings(this);
            if (InternalSearchResultDataGrid != null)
                BindingOperations.ClearAllBindings(InternalSearchResultDataGrid);
            if (ChildSearchResultContainer != null)
                ChildSearchResultContainer.ResetAllBinding();
        }

        #endregion
    }
}
