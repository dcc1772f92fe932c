/*
 * A behavior that, whenever an ItemSourceChanged event is published through the IEventManager,
 * makes one named binding on its element re-read its source. The name is given without the
 * "Property" suffix; reflection finds the matching static field on the element's type, then
 * refreshes its single or multi binding. It listens only between OnAttached and OnDetaching.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interactivity;
using CommonServiceLocator;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.AttachedProperties;

public class UpdateBindingOnCollectionChanged : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty DependencyPropertyToUpdateNameProperty =
        DependencyProperty.Register(nameof(DependencyPropertyToUpdateName), typeof(string), typeof(UpdateBindingOnCollectionChanged),
            new PropertyMetadata(string.Empty));

    private IEventManager _eventManager;

    public UpdateBindingOnCollectionChanged()
    {
        // Resolution happens in the constructor, so the locator must be configured before XAML
        // creates the behavior.
        _eventManager = ServiceLocator.Current.GetInstance<IEventManager>();
    }

    protected override void OnAttached()
    {
        _eventManager.Subscribe<ItemSourceChanged>(UpdateDependencyProperty);
    }

    protected override void OnDetaching()
    {
        _eventManager.Unsubscribe<ItemSourceChanged>(UpdateDependencyProperty);
    }

    private void UpdateDependencyProperty(ItemSourceChanged itemSourceChanged)
    {
        if (!string.IsNullOrEmpty(DependencyPropertyToUpdateName))
        {
            // Example: a name of "ItemsSource" looks up a field called ItemsSourceProperty.
            var dependencyProperty = GetDependencyProperty(AssociatedObject, DependencyPropertyToUpdateName + "Property");

            if (dependencyProperty != null)
            {
                var expression = BindingOperations.GetBindingExpression(AssociatedObject, dependencyProperty);

                if (expression != null)
                {
                    expression.UpdateTarget();
                }
                else
                {
                    // A property bound through a MultiBinding has no plain binding expression, so
                    // this second lookup covers it; with neither, nothing is refreshed.
                    var multiBindingExpression = BindingOperations.GetMultiBindingExpression(AssociatedObject, dependencyProperty);
                    multiBindingExpression?.UpdateTarget();
                }
            }
        }
    }

    private DependencyProperty GetDependencyProperty(FrameworkElement control, string name)
    {
        // FlattenHierarchy also finds public static fields declared on base classes, so inherited
        // properties resolve on derived controls.
        var propertyInfo = control.GetType().GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
        return propertyInfo is not null ? (DependencyProperty)propertyInfo.GetValue(null) : null;
    }

    public string DependencyPropertyToUpdateName
    {
        get => (string)GetValue(DependencyPropertyToUpdateNameProperty);
        set => SetValue(DependencyPropertyToUpdateNameProperty, value);
    }
}
