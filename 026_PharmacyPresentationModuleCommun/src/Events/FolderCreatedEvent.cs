namespace Pharmacy.Presentation.Module.Communications.Events
{
    using System;

    using Microsoft.Practices.Prism.Events;

    public class FolderCreatedEvent : CompositePresentationEvent<FolderCreatedEvent>
    {
        /// <summary>
        /// Gets or sets the tag of the groups to update UI.
        /// </summary>
        public Guid Tag { get; set; }

        /// <summary>
        /// Gets or sets the name of the folder.
        /// </summary>
        public string Name { get; set; }
    }
}
