/*
 * Turns changes of any bindable property on another object into a plain .NET event that carries
 * the old and new values. Monitor binds the helper's own MonitoredProperty to the named property
 * of the source object. WPF then calls the static change callback, which forwards to the instance
 * handler, and that handler raises MonitoredPropertyChanged. Subscribe before calling Monitor so
 * that the first value the binding pushes in is also reported.
 */
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    public class BindingHelper : DependencyObject
    {
        public const string MonitoredPropertyPropertyName = "MonitoredProperty";

        /// <summary>
        /// Registered with a null default, so the callback fires when the binding first delivers a
        /// non-null value.
        /// </summary>
        public static readonly DependencyProperty MonitoredPropertyProperty =
            DependencyProperty.Register(MonitoredPropertyPropertyName, typeof (object), typeof (BindingHelper),
                                        new UIPropertyMetadata(null, OnMonitoredPropertyChangedStatic));

        public object MonitoredProperty
        {
            get { return GetValue(MonitoredPropertyProperty); }
            set { SetValue(MonitoredPropertyProperty, value); }
        }

        private static void OnMonitoredPropertyChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BindingHelper) d).OnMonitoredPropertyChanged(e);
        }

        private void OnMonitoredPropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The event is raised only when at least one handler is attached; with none, changes
            // are silently dropped.
            if (MonitoredPropertyChanged != null)
            {
                MonitoredPropertyChanged(dependencyPropertyChangedEventArgs.OldValue,
                                         dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        public void Monitor(DependencyObject sender, string propertyName)
        {
            // Create the binding
            var binding = new Binding(propertyName)
                              {
                                  Source = sender
                              };
            // Calling Monitor again replaces the earlier binding, because a target property holds
            // only one binding at a time.
            BindingOperations.SetBinding(this, MonitoredPropertyProperty, binding);
        }

        public event MonitoredPropertyChangedEventHandler MonitoredPropertyChanged;

        public delegate void MonitoredPropertyChangedEventHandler(object oldValue, object newValue);
    }
}
