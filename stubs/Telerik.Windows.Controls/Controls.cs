// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): plain WPF controls deriving from the closest WPF
// control, with the members that the code and the XAML use, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Resources;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]

namespace Telerik.Windows.Controls
{
    #region Navigation

    /// <summary>
    /// A menu (a WPF Menu).
    /// </summary>
    public class RadMenu : Menu
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation", typeof(Orientation), typeof(RadMenu), new PropertyMetadata(Orientation.Horizontal));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
    }

    /// <summary>
    /// An item of a menu (a WPF MenuItem).
    /// </summary>
    public class RadMenuItem : MenuItem
    {
    }

    /// <summary>
    /// A menu item that groups other items (and any content) in its drop-down.
    /// </summary>
    public class RadMenuGroupItem : RadMenuItem
    {
    }

    /// <summary>
    /// A context menu (a WPF ContextMenu).
    /// </summary>
    public class RadContextMenu : ContextMenu
    {
    }

    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }

    /// <summary>
    /// A window (a WPF Window).
    /// </summary>
    public class RadWindow : Window
    {
    }

    /// <summary>
    /// The open windows of the application.
    /// </summary>
    public class RadWindowManager
    {
        public static RadWindowManager Current { get; } = new RadWindowManager();

        public IList<Window> GetWindows()
        {
            return Application.Current == null ? new List<Window>() : Application.Current.Windows.Cast<Window>().ToList();
        }
    }

    /// <summary>
    /// The commands of Telerik windows and dialogs: Confirm closes with true, Cancel with false.
    /// </summary>
    public static class WindowCommands
    {
        public static RoutedUICommand Confirm { get; } = new RoutedUICommand("Confirm", "Confirm", typeof(WindowCommands));

        public static RoutedUICommand Cancel { get; } = new RoutedUICommand("Cancel", "Cancel", typeof(WindowCommands));
    }

    #endregion

    #region Buttons

    /// <summary>
    /// A button with a drop-down content: a click toggles IsOpen, which shows DropDownContent in a popup under the
    /// button; the popup closes (and IsOpen turns false) when a click or the focus leaves it.
    /// </summary>
    public class RadDropDownButton : ContentControl
    {
        private readonly Popup _popup;
        private bool _isPressed;

        public RadDropDownButton()
        {
            _popup = new Popup { PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            _popup.SetBinding(Popup.IsOpenProperty, new Binding("IsOpen") { Source = this, Mode = BindingMode.TwoWay });
            _popup.SetBinding(Popup.ChildProperty, new Binding("DropDownContent") { Source = this });
            _popup.SetBinding(DataContextProperty, new Binding("DataContext") { Source = this });
        }

        public static readonly DependencyProperty DropDownContentProperty = DependencyProperty.Register(
            "DropDownContent", typeof(object), typeof(RadDropDownButton), null);

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            "IsOpen", typeof(bool), typeof(RadDropDownButton), new PropertyMetadata(false));

        public object DropDownContent
        {
            get { return GetValue(DropDownContentProperty); }
            set { SetValue(DropDownContentProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// A click on the button (pressed and released on it) opens or closes the drop-down.
        /// </summary>
        protected virtual void OnClick()
        {
            IsOpen = !IsOpen;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            _isPressed = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // The press that closed the open popup went to the popup, so this release does not reopen it.
            if (_isPressed)
            {
                _isPressed = false;
                OnClick();
            }
        }
    }

    /// <summary>
    /// A button with a main part and a drop-down part: the main part (a button showing Content) runs Command and
    /// raises Click; the drop-down part beside it (an arrow) opens DropDownContent as RadDropDownButton's click does.
    /// </summary>
    public class RadSplitButton : RadDropDownButton
    {
        private static readonly ControlTemplate SplitTemplate = CreateSplitTemplate();

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(RadSplitButton), null);

        public RadSplitButton()
        {
            Template = SplitTemplate;
        }

        public event RoutedEventHandler Click;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The main part handles its own clicks, so a click that reaches the split button is on the drop-down part.
        /// </summary>
        private static ControlTemplate CreateSplitTemplate()
        {
            var mainPart = new FrameworkElementFactory(typeof(Button));
            mainPart.SetBinding(ContentControl.ContentProperty, new Binding("Content") { RelativeSource = RelativeSource.TemplatedParent });
            mainPart.SetBinding(ButtonBase.CommandProperty, new Binding("Command") { RelativeSource = RelativeSource.TemplatedParent });
            mainPart.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) =>
            {
                var splitButton = ((FrameworkElement)sender).TemplatedParent as RadSplitButton;
                splitButton?.Click?.Invoke(splitButton, new RoutedEventArgs());
            }));

            var arrow = new FrameworkElementFactory(typeof(System.Windows.Shapes.Path));
            arrow.SetValue(System.Windows.Shapes.Path.DataProperty, Geometry.Parse("M 0 0 L 4 4 L 8 0 Z"));
            arrow.SetBinding(System.Windows.Shapes.Shape.FillProperty, new Binding("Foreground") { RelativeSource = RelativeSource.TemplatedParent });
            arrow.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            var dropDownPart = new FrameworkElementFactory(typeof(Border));
            dropDownPart.SetValue(DockPanel.DockProperty, Dock.Right);
            dropDownPart.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            dropDownPart.SetValue(Border.PaddingProperty, new Thickness(4, 0, 4, 0));
            dropDownPart.AppendChild(arrow);

            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(dropDownPart);
            panel.AppendChild(mainPart);
            return new ControlTemplate(typeof(RadSplitButton)) { VisualTree = panel };
        }
    }

    #endregion

    #region Ribbon

    public class RadRibbonView : ItemsControl
    {
    }

    public class RadRibbonTab : HeaderedItemsControl
    {
    }

    public class RadRibbonGroup : HeaderedItemsControl
    {
    }

    public class RadRibbonDropDownButton : RadDropDownButton
    {
    }

    #endregion

    #region Input

    public enum InputMode
    {
        DateTimePicker,
        DatePicker,
        TimePicker
    }

    public enum TextMode
    {
        TextBox,
        MaskedText
    }

    /// <summary>
    /// A date and time picker: SelectedValue holds the chosen date and time.
    /// </summary>
    public class RadDateTimePicker : Control
    {
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register(
            "SelectedValue", typeof(DateTime?), typeof(RadDateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedValueChanged));

        public static readonly DependencyProperty InputModeProperty = DependencyProperty.Register(
            "InputMode", typeof(InputMode), typeof(RadDateTimePicker), new PropertyMetadata(InputMode.DateTimePicker));

        public static readonly DependencyProperty TextModeProperty = DependencyProperty.Register(
            "TextMode", typeof(TextMode), typeof(RadDateTimePicker), new PropertyMetadata(TextMode.TextBox));

        public DateTime? SelectedValue
        {
            get { return (DateTime?)GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public DateTime? SelectedDate
        {
            get { return SelectedValue?.Date; }
            set { SetValue(SelectedValueProperty, value); }
        }

        public InputMode InputMode
        {
            get { return (InputMode)GetValue(InputModeProperty); }
            set { SetValue(InputModeProperty, value); }
        }

        public TextMode TextMode
        {
            get { return (TextMode)GetValue(TextModeProperty); }
            set { SetValue(TextModeProperty, value); }
        }

        /// <summary>
        /// The culture the value is shown and read in; the current culture unless set.
        /// </summary>
        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty) ?? CultureInfo.CurrentCulture; }
            set { SetValue(CultureProperty, value); }
        }

        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register(
            "Culture", typeof(CultureInfo), typeof(RadDateTimePicker), null);

        /// <summary>
        /// The text shown for the value (empty when there is none), in the picker's culture and mode.
        /// </summary>
        public string DateTimeText
        {
            get
            {
                if (!SelectedValue.HasValue)
                    return string.Empty;
                var format = InputMode == InputMode.DatePicker ? "d" : InputMode == InputMode.TimePicker ? "t" : "g";
                return SelectedValue.Value.ToString(format, Culture);
            }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (RadDateTimePicker)d;
            picker.SelectionChanged?.Invoke(picker, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, new[] { e.OldValue }.Where(v => v != null).ToList(), new[] { e.NewValue }.Where(v => v != null).ToList()));
        }
    }

    public class RadDatePicker : RadDateTimePicker
    {
        public RadDatePicker()
        {
            InputMode = InputMode.DatePicker;
        }
    }

    /// <summary>
    /// A calendar (a WPF Calendar) shown in a culture; the UI culture of its thread unless set.
    /// </summary>
    public class RadCalendar : System.Windows.Controls.Calendar
    {
        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register(
            "Culture", typeof(CultureInfo), typeof(RadCalendar), new PropertyMetadata(null, OnCultureChanged));

        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty) ?? CultureInfo.CurrentUICulture; }
            set { SetValue(CultureProperty, value); }
        }

        private static void OnCultureChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is CultureInfo culture)
            {
                var calendar = (RadCalendar)d;
                calendar.Language = System.Windows.Markup.XmlLanguage.GetLanguage(culture.IetfLanguageTag);
                calendar.FirstDayOfWeek = culture.DateTimeFormat.FirstDayOfWeek;
            }
        }
    }

    /// <summary>
    /// A number box bounded by Minimum and Maximum.
    /// </summary>
    public class RadNumericUpDown : RangeBase
    {
    }

    /// <summary>
    /// A combo box (a WPF ComboBox).
    /// </summary>
    public class RadComboBox : ComboBox
    {
    }

    /// <summary>
    /// A password box: Password and PasswordChanged, as a WPF PasswordBox has them.
    /// </summary>
    public class RadPasswordBox : Control
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
            "Password", typeof(string), typeof(RadPasswordBox), new PropertyMetadata(string.Empty, OnPasswordChanged));

        public static readonly RoutedEvent PasswordChangedEvent = EventManager.RegisterRoutedEvent(
            "PasswordChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadPasswordBox));

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        public event RoutedEventHandler PasswordChanged
        {
            add { AddHandler(PasswordChangedEvent, value); }
            remove { RemoveHandler(PasswordChangedEvent, value); }
        }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadPasswordBox)d).RaiseEvent(new RoutedEventArgs(PasswordChangedEvent));
        }
    }

    public enum TextSearchMode
    {
        StartsWith,
        StartsWithCaseSensitive,
        Contains,
        ContainsCaseSensitive
    }

    /// <summary>
    /// Finds the items of an auto-complete box that match the typed text.
    /// </summary>
    public class FilteringBehavior
    {
        /// <summary>
        /// The items whose text (the textSearchPath property, or the item itself) matches the search text by the mode, except the escaped ones.
        /// </summary>
        public virtual IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            if (items == null)
                return Enumerable.Empty<object>();

            var escaped = new HashSet<object>(escapedItems ?? Enumerable.Empty<object>());
            var text = searchText ?? string.Empty;
            return items.Cast<object>().Where(item => item != null && !escaped.Contains(item) && Matches(GetItemText(item, textSearchPath), text, textSearchMode)).ToList();
        }

        private static string GetItemText(object item, string textSearchPath)
        {
            if (string.IsNullOrEmpty(textSearchPath))
                return item.ToString();
            var property = item.GetType().GetProperty(textSearchPath);
            return property?.GetValue(item)?.ToString() ?? string.Empty;
        }

        private static bool Matches(string itemText, string searchText, TextSearchMode mode)
        {
            switch (mode)
            {
                case TextSearchMode.StartsWith:
                    return itemText.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase);
                case TextSearchMode.StartsWithCaseSensitive:
                    return itemText.StartsWith(searchText, StringComparison.CurrentCulture);
                case TextSearchMode.ContainsCaseSensitive:
                    return itemText.IndexOf(searchText, StringComparison.CurrentCulture) >= 0;
                default:
                    return itemText.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }
    }

    /// <summary>
    /// A text box that proposes the matching items of its ItemsSource.
    /// </summary>
    public class RadAutoCompleteBox : ItemsControl
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            "SearchText", typeof(string), typeof(RadAutoCompleteBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(RadAutoCompleteBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public FilteringBehavior FilteringBehavior { get; set; } = new FilteringBehavior();

        public TextSearchMode TextSearchMode { get; set; } = TextSearchMode.StartsWith;

        public string TextSearchPath { get; set; }

        /// <summary>
        /// The items that match the search text.
        /// </summary>
        public IEnumerable<object> FilteredItems { get; private set; } = Enumerable.Empty<object>();

        /// <summary>
        /// Sets the search text and finds the matching items.
        /// </summary>
        public void Populate(string searchText)
        {
            SearchText = searchText;
            var source = ItemsSource as IList ?? ItemsSource?.Cast<object>().ToList() ?? (IList)Items;
            FilteredItems = FilteringBehavior.FindMatchingItems(searchText, source, Enumerable.Empty<object>(), TextSearchPath, TextSearchMode);
        }
    }

    #endregion

    #region Chart and barcode

    /// <summary>
    /// A chart with a horizontal and a vertical axis and its series (its XAML content).
    /// </summary>
    [ContentProperty("Series")]
    public class RadCartesianChart : Control
    {
        public ChartView.CartesianAxis HorizontalAxis { get; set; }

        public ChartView.CartesianAxis VerticalAxis { get; set; }

        public ObservableCollection<ChartView.CartesianSeries> Series { get; } = new ObservableCollection<ChartView.CartesianSeries>();
    }

    /// <summary>
    /// The legend of a chart (an items control of legend items).
    /// </summary>
    public class RadLegend : ItemsControl
    {
    }

    /// <summary>
    /// A Code 128 barcode showing Text (a plain control: the printing part draws its own bars).
    /// </summary>
    public class RadBarcode128 : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(RadBarcode128), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ShowChecksumProperty = DependencyProperty.Register(
            "ShowChecksum", typeof(bool), typeof(RadBarcode128), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowTextProperty = DependencyProperty.Register(
            "ShowText", typeof(bool), typeof(RadBarcode128), new PropertyMetadata(true));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool ShowChecksum
        {
            get { return (bool)GetValue(ShowChecksumProperty); }
            set { SetValue(ShowChecksumProperty, value); }
        }

        public bool ShowText
        {
            get { return (bool)GetValue(ShowTextProperty); }
            set { SetValue(ShowTextProperty, value); }
        }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Base of the view models of the controls: PropertyChanged by name.
    /// </summary>
    public abstract class ViewModelBase : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }


    /// <summary>
    /// The culture of the controls' texts.
    /// </summary>
    public class LocalizationManager
    {
        private static CultureInfo _defaultCulture;

        public static LocalizationManager Manager { get; set; } = new LocalizationManager();

        /// <summary>
        /// The culture of the controls; the current UI culture unless set.
        /// </summary>
        public static CultureInfo DefaultCulture
        {
            get { return _defaultCulture ?? CultureInfo.CurrentUICulture; }
            set { _defaultCulture = value; }
        }

        public CultureInfo Culture { get; set; }

        /// <summary>The resources that hold the controls' texts.</summary>
        public ResourceManager ResourceManager { get; set; }
    }

    /// <summary>
    /// Walks the visual and logical trees.
    /// </summary>
    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = GetParent(element);
            while (parent != null)
            {
                if (parent is T typed)
                    return typed;
                parent = GetParent(parent);
            }
            return null;
        }

        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null.
        /// </summary>
        public static T GetVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            return parent as T;
        }

        /// <summary>
        /// The descendants of type T, depth first.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var count = element is Visual ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T typed)
                    yield return typed;
                foreach (var descendant in child.ChildrenOfType<T>())
                {
                    yield return descendant;
                }
            }
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element == null)
                return null;
            var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }
    }

    #endregion
}

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>
    /// An axis of a cartesian chart.
    /// </summary>
    public abstract class CartesianAxis : Control
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// A numeric axis between Minimum and Maximum.
    /// </summary>
    public class LinearAxis : CartesianAxis
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double MajorStep { get; set; }
    }

    /// <summary>
    /// A series of points of a chart (a plain control).
    /// </summary>
    public abstract class CartesianSeries : Control
    {
    }

    public class LineSeries : CartesianSeries
    {
    }

    public class PointSeries : CartesianSeries
    {
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A row of a grid view (a WPF DataGridRow). Present so that the namespace the files import exists.
    /// </summary>
    public class GridViewRow : DataGridRow
    {
    }
}

namespace Telerik.Windows.Controls.Input
{
    /// <summary>
    /// The clock part of the date and time pickers (a plain control). Present so that the namespace the files import exists.
    /// </summary>
    public class DateTimePickerClock : Control
    {
    }
}

namespace Telerik.Windows.Media.Imaging
{
    using System.Windows.Media.Imaging;

    /// <summary>
    /// A bitmap of the image editor: its pixels as a WPF bitmap. Present so that the namespace the files import exists.
    /// </summary>
    public class RadBitmap
    {
        public RadBitmap(BitmapSource source)
        {
            Bitmap = new WriteableBitmap(source);
        }

        public WriteableBitmap Bitmap { get; private set; }

        public int Width
        {
            get { return Bitmap.PixelWidth; }
        }

        public int Height
        {
            get { return Bitmap.PixelHeight; }
        }
    }
}

namespace Telerik.Windows.Controls.Primitives
{
    /// <summary>
    /// Base of the drop-down popups of the controls. Present so that the namespace the files import exists.
    /// </summary>
    public class PopupWrapper : Popup
    {
    }
}

namespace Telerik.Windows.Controls.Animation
{
    /// <summary>
    /// Turns the controls' animations on or off.
    /// </summary>
    public static class AnimationManager
    {
        public static readonly DependencyProperty IsAnimationEnabledProperty = DependencyProperty.RegisterAttached(
            "IsAnimationEnabled", typeof(bool), typeof(AnimationManager), new PropertyMetadata(true));

        public static bool IsGlobalAnimationEnabled { get; set; } = true;

        public static bool GetIsAnimationEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAnimationEnabledProperty);
        }

        public static void SetIsAnimationEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAnimationEnabledProperty, value);
        }
    }
}
