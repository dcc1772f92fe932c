/*
 * A freezable collection of behavior bindings that records the object owning them.
 */
using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors.CommandBehavior
{
    public class BehaviorBindingCollection : FreezableCollection<BehaviorBinding>
    {
        public DependencyObject Owner { get; set; }
    }
}
