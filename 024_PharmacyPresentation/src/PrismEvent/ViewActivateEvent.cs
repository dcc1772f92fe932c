using System;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when a view becomes the active view of the viewport.
    /// </summary>
    public class ViewActivateEvent : CompositePresentationEvent<ViewActivateEvent>
    {
        public object View { get; set; }

        /// <summary>
        /// The name of the viewport view (ViewportViews) that is shown.
        /// </summary>
        public string ViewKey { get; set; }

        public ButtonCommandContext ViewContext { get; set; }

        public bool HasFooter { get; set; }

        public bool CanRefreshRibbon { get; set; }

        public Guid EntityIdentifier { get; set; }
    }
}
