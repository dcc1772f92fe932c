using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.ViewportManager
{
    /// <summary>
    /// EventArgs for Activation/Deactivation of Views, Enums are defined in the ViewportEnums.cs Please add new enums there.
    /// </summary>
    /// This must stay in this namespace because you cant change namespace for prestored user setting objects..

    public class ViewportEvent : CompositePresentationEvent<ViewportEvent>
    {
        /// <summary>
        /// Which of the Viewport Identiffier types the guid represents
        /// ALso need to add any new enums there
        /// </summary>
        public ViewportIdType GuidType { get; set; }
        /// <summary>
        /// The Identifier for the soruce of the event. This may not be the orginator of the event.. this is the indentifier of the view that has been Shown or hidden
        /// </summary>
        public Guid UniqueId { get; set; }
        /// <summary>
        /// Indicats if the event was a layout Activation or deactivation event.
        /// </summary>
        public ViewportEventType EventType { get; set; }
        /// <summary>
        /// The location the Event came from
        /// probably redundant in most uses..
        /// maybe move to a child class for specific message types that need it?
        /// </summary>
        public ViewportViews SourceLocation { get; set; }
    }
}
