/*
 * Wraps a free-text input element and a search result container in one Grid and routes keyboard
 * input and focus between them. Each DataContext change unhooks and removes the previous
 * container, builds a new one from the new DataContext and this control's settings, and binds
 * several of this control's properties onto it. The arrow and page keys on the input go to the
 * container's keyboard command in every binding set. Return either launches the search while the
 * container is closed, or goes to the container while it is open, when Escape is also added. A
 * launched search ends in LaunchSearchCommand, and the input's focus loss is reported to the
 * DataContext when it implements IBaseSearchViewModel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Key = System.Windows.Input.Key;

namespace Pharmacy.Presentation.UIExtensions
{
    /// <summary>
    /// Element content written inside this control in XAML sets FreeTextSearchBox, whose change
    /// callback adds it to the Grid's Children.
    /// </summary>
    [ContentProperty("FreeTextSearchBox")]
    public class SearchAutoCompleteBox : Grid
    {
        #region FreeTextSearchBoxStyle dependency property

        /// <summary>
        /// The style reaches the search box only when its TargetType is exactly the box's runtime
        /// type, so a style for a base type is ignored.
        /// </summary>
        public static readonly DependencyProperty FreeTextSearchBoxStyleProperty =
            DependencyProperty.Register("FreeTextSearchBoxStyle", typeof(Style), typeof(SearchAutoCompleteBox),
                                         new UIPropertyMetadata(null, OnDependencyPropertyChanged));

        public Style FreeTextSearchBoxStyle
        {
            get { return (Style)GetValue(FreeTextSearchBoxStyleProperty); }
            set { SetValue(FreeTextSearchBoxStyleProperty, value); }
        }

        #endregion

        #region SearchResultDataGrid dependency property

        /// <summary>
        /// Read once when the container is created and also bound onto the container afterwards, so
        /// later changes still reach it.
        /// </summary>
        public static readonly DependencyProperty SearchResultDataGridProperty =
            DependencyProperty.Register("SearchResultDataGrid", typeof(DataGrid), typeof(SearchAutoCompleteBox),
                                         new UIPropertyMetadata(null));

        public DataGrid SearchResultDataGrid
        {
            get { return (DataGrid)GetValue(SearchResultDataGridProperty); }
            set { SetValue(SearchResultDataGridProperty, value); }
        }

        #endregion

        #region LastColumnFill dependency property

        /// <summary>
        /// Has no change callback here; it reaches the result container only through the binding
        /// set up in OnDataContextChanged.
        /// </summary>
        public static readonly DependencyProperty LastColumnFillProperty =
            DependencyProperty.Register("LastColumnFill", typeof(bool), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(false));

        public bool LastColumnFill
        {
            get { return (bool)GetValue(LastColumnFillProperty); }
            set { SetValue(LastColumnFillProperty, value); }
        }

        #endregion

        #region AcceptFreeText dependency property

        /// <summary>
        /// Passed to the view model's OnLostFocus each time the search box loses focus.
        /// </summary>
        public static readonly DependencyProperty AcceptFreeTextProperty =
            DependencyProperty.Register("AcceptFreeText", typeof(bool), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(false));

        public bool AcceptFreeText
        {
            get { return (bool)GetValue(AcceptFreeTextProperty); }
            set { SetValue(AcceptFreeTextProperty, value); }
        }

        #endregion

        #region FirstColumnMaxWidth dependency property

        /// <summary>
        /// The registered name matches the CLR property name, so bindings that use the path
        /// "FirstColumnMaxWidth" resolve to the dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstColumnMaxWidthProperty =
            DependencyProperty.Register("FirstColumnMaxWidth", typeof(int), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(150));

        /// <summary>
        /// Defaults to 150; it is passed to the container at creation and then also bound, so a
        /// later change is still followed.
        /// </summary>
        public int FirstColumnMaxWidth
        {
            get { return (int)GetValue(FirstColumnMaxWidthProperty); }
            set { SetValue(FirstColumnMaxWidthProperty, value); }
        }

        #endregion

        #region FirstColumnTextWrapping dependency property

        public static readonly DependencyProperty FirstColumnTextWrappingProperty =
            DependencyProperty.Register("FirstColumnTextWrapping", typeof(TextWrapping), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(TextWrapping.NoWrap));

        public TextWrapping FirstColumnTextWrapping
        {
            get { return (TextWrapping)GetValue(FirstColumnTextWrappingProperty); }
            set { SetValue(FirstColumnTextWrappingProperty, value); }
        }

        #endregion

        #region OnlyLastContainerResultsHeaders dependency property

        /// <summary>
        /// Has no effect here beyond the binding onto the result container.
        /// </summary>
        public static readonly DependencyProperty OnlyLastContainerResultsHeadersProperty =
            DependencyProperty.Register("OnlyLastContainerResultsHeaders", typeof(bool), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(false));

        public bool OnlyLastContainerResultsHeaders
        {
            get { return (bool)GetValue(OnlyLastContainerResultsHeadersProperty); }
            set { SetValue(OnlyLastContainerResultsHeadersProperty, value); }
        }

        #endregion

        #region StealableControl dependency property

        /// <summary>
        /// Copied, not bound, into the container, and only when FreeTextSearchBox is set during a
        /// DataContext change, so a later change does not reach an existing container.
        /// </summary>
        public static readonly DependencyProperty StealableControlProperty =
            DependencyProperty.Register("StealableControl", typeof(UIElement), typeof(SearchAutoCompleteBox),
                                         new PropertyMetadata(null));

        public UIElement StealableControl
        {
            get { return (UIElement)GetValue(StealableControlProperty); }
            set { SetValue(StealableControlProperty, value); }
        }

        #endregion

        #region LaunchSearchCommand dependency property

        /// <summary>
        /// Has no default; when it is null, a launched search does nothing. It is executed with a
        /// null parameter.
        /// </summary>
        public static readonly DependencyProperty LaunchSearchCommandProperty =
            DependencyProperty.Register("LaunchSearchCommand", typeof(ICommand), typeof(SearchAutoCompleteBox));

        public ICommand LaunchSearchCommand
        {
            get { return (ICommand)GetValue(LaunchSearchCommandProperty); }
            set { SetValue(LaunchSearchCommandProperty, value); }
        }

        #endregion

        #region FreeTextSearchBox dependency property

        public static readonly DependencyProperty FreeTextSearchBoxProperty =
            DependencyProperty.Register("FreeTextSearchBox", typeof(FrameworkElement), typeof(SearchAutoCompleteBox),
                                        new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        public FrameworkElement FreeTextSearchBox
        {
            get { return (FrameworkElement)GetValue(FreeTextSearchBoxProperty); }
            set { SetValue(FreeTextSearchBoxProperty, value); }
        }

        #endregion

        #region IsSearchFocused dependency property

        /// <summary>
        /// Property callbacks fire only when the value changes, so focus moves only on a change to
        /// true; setting it to false, or to true while it is already true, does not move focus.
        /// </summary>
        public static readonly DependencyProperty IsSearchFocusedProperty =
            DependencyProperty.Register("IsSearchFocused", typeof(bool), typeof(SearchAutoCompleteBox),
                                        new FrameworkPropertyMetadata(false, OnDependencyPropertyChanged));

        public bool IsSearchFocused
        {
            get { return (bool)GetValue(IsSearchFocusedProperty); }
            set { SetValue(IsSearchFocusedProperty, value); }
        }

        #endregion

        #region HeaderName dependency property

        /// <summary>
        /// Passed only when the container is created and not bound, so a change made afterwards
        /// waits for the next DataContext change; null becomes an empty string.
        /// </summary>
        public static readonly DependencyProperty HeaderNameProperty =
            DependencyProperty.Register("HeaderName", typeof(string), typeof(SearchAutoCompleteBox),
                                        new PropertyMetadata(string.Empty));

        public string HeaderName
        {
            get { return (string)GetValue(HeaderNameProperty); }
            set { SetValue(HeaderNameProperty, value); }
        }

        #endregion

        /// <summary>
        /// Created once in the constructor, so the Return binding of every data context wraps the
        /// same LaunchSearch method.
        /// </summary>
        private readonly DelegateCommand _launchSearchCommand;
        /// <summary>
        /// Return launches the search while the container is closed.
        /// </summary>
        private KeyBinding _launchSearchBinding;
        /// <summary>
        /// Also bound to Return, but sends it to the container's keyboard command; only one of the
        /// two Return bindings is installed at a time.
        /// </summary>
        private KeyBinding _searchkeyBinding;
        private KeyBinding _esckeyBinding;

        /// <summary>
        /// Rebuilt on each DataContext change that has a search box. The Opened and Closed handlers
        /// that read it are attached in the same branch, so it is set before they can run.
        /// </summary>
        private KeyBinding[] _defaultBindings;

        /// <summary>
        /// Makes theme style lookup use this type as the default style key.
        /// </summary>
        static SearchAutoCompleteBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchAutoCompleteBox),
                                                     new FrameworkPropertyMetadata(typeof(SearchAutoCompleteBox)));
        }

        public SearchAutoCompleteBox()
        {
            _launchSearchCommand = new DelegateCommand(LaunchSearch);
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Order matters: the old container is unhooked before being replaced, and bindings and key
        /// wiring are set only once the new container exists.
        /// </summary>
        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Détacher le popup précédent, si existant
            if (ResultContainer != null)
            {
                // Unsubscribing before removal keeps the discarded container's events from still
                // calling into this control.
                ResultContainer.LaunchSearch -= LaunchSearch;
                ResultContainer.Closed -= ResultContainerClosed;
                ResultContainer.Opened -= ResultContainerOpened;
                ResultContainer.ResetAllBinding();
                Children.Remove(ResultContainer);
            }

            // ResultDataGridMaxHeight and ResultDataGridSimpleStyled are plain properties read
            // only here, so they must be set before the DataContext is assigned or inherited to
            // take effect.
            ResultContainer = SearchResultContainer.CreateNewInstance(DataContext, HeaderName ?? string.Empty,
                                                                      ResultDataGridMaxHeight, FirstColumnMaxWidth, FirstColumnTextWrapping,
                                                                      ResultDataGridSimpleStyled, null, SearchResultDataGrid);

            // When creation yields null, the old container has already been removed and
            // ResultContainer stays null, so the focus handling below skips it.
            if (ResultContainer == null)
                return;

            // Each binding uses this control as its Source, so later changes to these properties
            // keep reaching the container, unlike the values passed at creation.
            Binding bind = new Binding("OnlyLastContainerResultsHeaders") { Source = this };
            ResultContainer.SetBinding(SearchResultContainer.OnlyLastContainerResultsHeadersProperty, bind);

            Binding bindLastColumnFill = new Binding("LastColumnFill") { Source = this };
            ResultContainer.SetBinding(SearchResultContainer.LastColumnFillProperty, bindLastColumnFill);

            Binding bindFirstColumnMaxWidth = new Binding("FirstColumnMaxWidth") { Source = this };
            ResultContainer.SetBinding(SearchResultContainer.FirstColumnMaxWidthProperty, bindFirstColumnMaxWidth);

            Binding bindSearchResultDataGrid = new Binding("SearchResultDataGrid") { Source = this };
            ResultContainer.SetBinding(SearchResultContainer.SearchResultDataGridProperty, bindSearchResultDataGrid);

            // Lets the container trigger the same launch path as the Return key.
            ResultContainer.LaunchSearch += LaunchSearch;

            Children.Add(ResultContainer);

            // Everything below needs a search box. If none is set yet, no key bindings or focus,
            // open or close handlers are attached, and a box set later is only wired at the next
            // DataContext change.
            if (FreeTextSearchBox != null)
            {
                ResultContainer.TwinElement = FreeTextSearchBox;
                ResultContainer.StealableControl = StealableControl;
                // In the simple style, the container follows the search box's Width.
                if (ResultDataGridSimpleStyled)
                    ResultContainer.SetBinding(WidthProperty, new Binding("Width") {Source = FreeTextSearchBox});

                // Every key binding for this command passes the key's enum name as a string, for
                // example "Down" for the Down arrow.
                var sampleBehavior = ResultContainer.KeyboardPressedCommand;

                // Key.Next and Key.Prior are WPF's names for PageDown and PageUp.
                _defaultBindings = new[]
                                {
                                    new KeyBinding
                                    {
                                        Key = Key.Down,
                                        Command = sampleBehavior,
                                        CommandParameter = Enum.GetName(typeof (Key), Key.Down)
                                    },
                                    new KeyBinding
                                    {
                                        Key = Key.Up,
                                        Command = sampleBehavior,
                                        CommandParameter = Enum.GetName(typeof (Key), Key.Up)
                                    },
                                    new KeyBinding
                                    {
                                        Key = Key.Next,
                                        Command = sampleBehavior,
                                        CommandParameter = Enum.GetName(typeof (Key), Key.Next)
                                    },
                                    new KeyBinding
                                    {
                                        Key = Key.Prior,
                                        Command = sampleBehavior,
                                        CommandParameter = Enum.GetName(typeof (Key), Key.Prior)
                                    }
                                };

                _launchSearchBinding = new KeyBinding
                {
                    Key = Key.Return,
                    Command = _launchSearchCommand,
                    CommandParameter = Enum.GetName(typeof(Key), Key.Return)
                };

                _searchkeyBinding = new KeyBinding
                {
                    Key = Key.Return,
                    Command = sampleBehavior,
                    CommandParameter = Enum.GetName(typeof(Key), Key.Return)
                };

                _esckeyBinding = new KeyBinding
                {
                    Key = Key.Escape,
                    Command = sampleBehavior,
                    CommandParameter = Enum.GetName(typeof(Key), Key.Escape)
                };

                // Clear removes every binding already on the box, including any from markup. Union
                // keeps the order of the defaults followed by Return and drops nothing, since
                // distinct KeyBinding objects differ by reference.
                FreeTextSearchBox.InputBindings.Clear();
                FreeTextSearchBox.InputBindings.AddRange(_defaultBindings.Union(new[] { _launchSearchBinding }).ToArray());

                // Removing before adding prevents a duplicate handler when the same box is wired
                // again on a later DataContext change.
                FreeTextSearchBox.LostFocus -= FreeTextSearchBox_LostFocus;
                FreeTextSearchBox.LostFocus += FreeTextSearchBox_LostFocus;

                // The new container has not been subscribed yet, so the removals are harmless and
                // keep each handler attached once.
                ResultContainer.Closed -= ResultContainerClosed;
                ResultContainer.Closed += ResultContainerClosed;

                ResultContainer.Opened -= ResultContainerOpened;
                ResultContainer.Opened += ResultContainerOpened;
            }
        }

        /// <summary>
        /// The DataContext is queried at each focus loss, so a view model that does not implement
        /// IBaseSearchViewModel is silently skipped.
        /// </summary>
        private void FreeTextSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var searchAutoCompleteBox = DataContext as IBaseSearchViewModel;
            if (searchAutoCompleteBox != null)
                searchAutoCompleteBox.OnLostFocus(AcceptFreeText);
        }

        /// <summary>
        /// While the container is open, Return and Escape go to the container's keyboard command
        /// instead of launching a search.
        /// </summary>
        private void ResultContainerOpened(object sender, EventArgs e)
        {
            FreeTextSearchBox.InputBindings.Clear();
            FreeTextSearchBox.InputBindings.AddRange(_defaultBindings.Union(new[] { _searchkeyBinding, _esckeyBinding }).ToArray());
        }

        /// <summary>
        /// Restores the closed-state set, where Return launches the search again.
        /// </summary>
        private void ResultContainerClosed(object sender, EventArgs e)
        {
            FreeTextSearchBox.InputBindings.Clear();
            FreeTextSearchBox.InputBindings.AddRange(_defaultBindings.Union(new[] { _launchSearchBinding }).ToArray());
        }

        /// <summary>
        /// Plain properties with no change notification, read only when the container is created.
        /// </summary>
        public int ResultDataGridMaxHeight { get; set; }
        public bool ResultDataGridSimpleStyled { get; set; }
        /// <summary>
        /// Replaced on each DataContext change; the private setter keeps other code from swapping
        /// it out.
        /// </summary>
        public SearchResultContainer ResultContainer { get; private set; }
        
        /// <summary>
        /// Shared by three properties and dispatched on e.Property.
        /// </summary>
        private static void OnDependencyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var searchAutoComplete = (SearchAutoCompleteBox)sender;

            if (e.Property == FreeTextSearchBoxProperty)
            {
                // Adding the box to Children places it in this Grid beside the result container,
                // and the style is applied under the same exact-type rule.
                searchAutoComplete.Children.Add(searchAutoComplete.FreeTextSearchBox);
                if (searchAutoComplete.FreeTextSearchBoxStyle != null && searchAutoComplete.FreeTextSearchBoxStyle.TargetType == searchAutoComplete.FreeTextSearchBox.GetType())
                    searchAutoComplete.FreeTextSearchBox.Style = searchAutoComplete.FreeTextSearchBoxStyle;
            }
            else if (e.Property == FreeTextSearchBoxStyleProperty)
            {
                // The box may not be set yet, so it is null-checked. For example, a TextBox style
                // applied to a TextBox is used, but the same style on a subclass of TextBox is
                // not.
                if (searchAutoComplete.FreeTextSearchBoxStyle != null && searchAutoComplete.FreeTextSearchBox != null && searchAutoComplete.FreeTextSearchBoxStyle.TargetType == searchAutoComplete.FreeTextSearchBox.GetType())
                    searchAutoComplete.FreeTextSearchBox.Style = searchAutoComplete.FreeTextSearchBoxStyle;
            }
            else if (e.Property == IsSearchFocusedProperty)
            {
                  if((bool) e.NewValue)
                      searchAutoComplete.SetFocusToSearchElement();
            }
        }

        /// <summary>
        /// Each time keyboard focus enters or leaves this control or its children, the container
        /// recomputes whether its results should be visible.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            if (ResultContainer != null)
            {
                ResultContainer.UpdateSearchResultsContainerVisibility();
            }
        }

        protected void SetFocusToSearchElement()
        {
            // Without a search box, a request for focus is ignored.
            if (FreeTextSearchBox == null)
                return;
            FreeTextSearchBox.SetFocus();
        }

        /// <summary>
        /// Reached both from the Return binding through _launchSearchCommand and from the
        /// container's LaunchSearch event.
        /// </summary>
        private void LaunchSearch()
        {
            if (LaunchSearchCommand != null)
                LaunchSearchCommand.Execute(null);
        }
    }
}
