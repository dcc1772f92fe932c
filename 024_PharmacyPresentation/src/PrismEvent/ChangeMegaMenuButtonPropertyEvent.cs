/*
 * A Prism event that is its own payload and targets one button by Guid; ToolTipShowOnDisabled is
 * nullable, so null is distinct from false.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ChangeMegaMenuButtonPropertyEvent : CompositePresentationEvent<ChangeMegaMenuButtonPropertyEvent>
    {
        public Guid TargetButtonUniqueId { get; set; }
        public string ToolTip { get; set; }
        public bool? ToolTipShowOnDisabled { get; set; }
    }
}
