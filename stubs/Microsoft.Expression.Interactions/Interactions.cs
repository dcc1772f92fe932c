// Stand-in for Microsoft.Expression.Interactions (Microsoft.Expression.Interactivity.Core and .Layout): the data
// trigger and the change-property action that the XAML uses, the drag behaviour and the adorner container, written
// from the callers.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interactivity;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Core")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Layout")]

namespace Microsoft.Expression.Interactivity.Core
{
    /// <summary>
    /// Runs its actions each time the bound value changes.
    /// </summary>
    public class PropertyChangedTrigger : TriggerBase<DependencyObject>
    {
        public static readonly DependencyProperty BindingProperty = DependencyProperty.Register(
            "Binding", typeof(object), typeof(PropertyChangedTrigger), new PropertyMetadata(OnBindingChanged));

        public object Binding
        {
            get { return GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        protected virtual void EvaluateBindingChange(object args)
        {
            InvokeActions(args);
        }

        private static void OnBindingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PropertyChangedTrigger)d).EvaluateBindingChange(e);
        }
    }

    /// <summary>
    /// Runs its actions when the bound value becomes equal to Value.
    /// </summary>
    public class DataTrigger : PropertyChangedTrigger
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(DataTrigger), new PropertyMetadata(OnValueChanged));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void EvaluateBindingChange(object args)
        {
            if (Compare(Binding, Value))
                InvokeActions(args);
        }

        /// <summary>
        /// Equal when the right value, converted to the left value's type, equals it.
        /// </summary>
        private static bool Compare(object left, object right)
        {
            if (left == null || right == null)
                return left == right;
            if (left.Equals(right))
                return true;

            var converter = TypeDescriptor.GetConverter(left.GetType());
            if (right is string text && converter.CanConvertFrom(typeof(string)))
            {
                try
                {
                    return Equals(left, converter.ConvertFromString(null, CultureInfo.InvariantCulture, text));
                }
                catch (FormatException)
                {
                    return false;
                }
            }
            return false;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataTrigger)d).EvaluateBindingChange(e);
        }
    }

    /// <summary>
    /// Sets a property of its target (the associated object unless a target is named) to Value.
    /// </summary>
    public class ChangePropertyAction : TargetedTriggerAction<object>
    {
        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
            "PropertyName", typeof(string), typeof(ChangePropertyAction), null);

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ChangePropertyAction), null);

        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var target = Target;
            if (target == null || string.IsNullOrEmpty(PropertyName))
                return;

            var property = target.GetType().GetProperty(PropertyName, BindingFlags.Instance | BindingFlags.Public);
            if (property == null || !property.CanWrite)
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "{0} has no writable property {1}.", target.GetType().Name, PropertyName));

            var value = Value;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                var converter = TypeDescriptor.GetConverter(property.PropertyType);
                value = value is string text && converter.CanConvertFrom(typeof(string))
                    ? converter.ConvertFromString(null, CultureInfo.InvariantCulture, text)
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);
            }
            property.SetValue(target, value, null);
        }
    }
}

namespace Microsoft.Expression.Interactivity.Layout
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Lets the user drag the element with the mouse (through a translate transform).
    /// </summary>
    public class MouseDragElementBehavior : Behavior<FrameworkElement>
    {
        private Point _start;
        private TranslateTransform _transform;

        protected override void OnAttached()
        {
            _transform = AssociatedObject.RenderTransform as TranslateTransform ?? new TranslateTransform();
            AssociatedObject.RenderTransform = _transform;
            AssociatedObject.MouseLeftButtonDown += OnMouseLeftButtonDown;
            AssociatedObject.MouseMove += OnMouseMove;
            AssociatedObject.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= OnMouseLeftButtonDown;
            AssociatedObject.MouseMove -= OnMouseMove;
            AssociatedObject.MouseLeftButtonUp -= OnMouseLeftButtonUp;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _start = e.GetPosition(null);
            AssociatedObject.CaptureMouse();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!AssociatedObject.IsMouseCaptured)
                return;
            var position = e.GetPosition(null);
            _transform.X += position.X - _start.X;
            _transform.Y += position.Y - _start.Y;
            _start = position;
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AssociatedObject.ReleaseMouseCapture();
        }
    }

    /// <summary>
    /// An adorner that shows one child element over the adorned element, at its size.
    /// </summary>
    public class AdornerContainer : System.Windows.Documents.Adorner
    {
        private UIElement _child;

        public AdornerContainer(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        public UIElement Child
        {
            get { return _child; }
            set
            {
                if (_child != null)
                {
                    RemoveVisualChild(_child);
                }

                _child = value;
                if (_child != null)
                {
                    AddVisualChild(_child);
                }
            }
        }

        protected override int VisualChildrenCount
        {
            get { return _child != null ? 1 : 0; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0 || _child == null)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (_child != null)
            {
                _child.Measure(constraint);
            }

            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_child != null)
            {
                _child.Arrange(new Rect(finalSize));
            }

            return finalSize;
        }
    }
}
