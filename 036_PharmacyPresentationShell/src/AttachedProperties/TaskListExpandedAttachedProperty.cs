/*
 * Defines a bool attached property with a default of false. Every change of its value becomes a
 * ShowHideWorkflowListViewEvent whose IsVisible is the new value. The event is published through
 * the IEventManager taken from the service locator, so XAML can show or hide the workflow list by
 * setting or binding this property.
 */
using System.Windows;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.Presentation.PrismEvent;
using ServiceLocator = CommonServiceLocator.ServiceLocator;

namespace Pharmacy.Presentation.Shell.AttachedProperties
{
    public class TaskListExpandedAttachedProperty
    {
        public static readonly DependencyProperty TaskListExpandedProperty =
            DependencyProperty.RegisterAttached(TaskListExpandedPropertyName, typeof(bool), typeof(TaskListExpandedAttachedProperty), new UIPropertyMetadata(false, HandlePropertyChanged));

        public const string TaskListExpandedPropertyName = "TaskListExpanded";
        public static bool GetTaskListExpanded(DependencyObject obj)
        {
            return (bool)obj.GetValue(TaskListExpandedProperty);
        }
        public static void SetTaskListExpanded(DependencyObject obj,bool value)
        {
            obj.SetValue(TaskListExpandedProperty, value);
        }

        private static void HandlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The manager is resolved on each change rather than cached, so the locator must be
            // set up before the value first changes.
            IEventManager eventManager = ServiceLocator.Current.GetInstance<IEventManager>();
            eventManager.Publish(new ShowHideWorkflowListViewEvent() { IsVisible = (bool)e.NewValue});
        }


    }
}
