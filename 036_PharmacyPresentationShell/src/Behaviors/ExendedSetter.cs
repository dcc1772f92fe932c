/*
 * A Setter that also names its target element, found by FindName.
 */
using System.Windows;

namespace Pharmacy.Presentation.Shell.Behaviors
{
    public class ExendedSetter : Setter
    {
        public string ExtendedTargetName { get; set; }
    }
}
