/*
 * Prism event that is its own payload, carrying a WPF Rect with position and size.
 */
using Microsoft.Practices.Prism.Events;
using System.Windows;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ScannedImageOpenTopmostWindowEvent : CompositePresentationEvent<ScannedImageOpenTopmostWindowEvent>
    {
        public Rect Position { get; set; }
    }
}
