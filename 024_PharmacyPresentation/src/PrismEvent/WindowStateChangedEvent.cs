using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the main window is minimised, maximised or restored, so the progress window
    /// follows it.
    /// </summary>
    public class WindowStateChangedEvent : CompositePresentationEvent<WindowStateChangedEvent>
    {
        public WindowState WindowState { get; set; }
    }
}
