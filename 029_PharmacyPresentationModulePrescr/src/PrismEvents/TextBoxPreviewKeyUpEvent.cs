/*
 * Prism event, used as its own payload, that forwards a WPF TextBox together with the KeyEventArgs
 * of its key-up, so subscribers can react to the keystroke.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class TextBoxPreviewKeyUpEvent : CompositePresentationEvent<TextBoxPreviewKeyUpEvent>
    {
        public TextBox TextBox { get; set; }

        public KeyEventArgs KeyEventArgs { get; set; }
    }
}
