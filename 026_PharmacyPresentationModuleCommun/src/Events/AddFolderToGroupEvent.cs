namespace Pharmacy.Presentation.Module.Communications.Events
{
    using System;

    using Microsoft.Practices.Prism.Events;

    public class AddFolderToGroupEvent : CompositePresentationEvent<AddFolderToGroupEvent>
    {
        /// <summary>
        ///  Gets the tag to signal which group to add the folder.
        /// </summary>
        public Guid Tag { get; private set; }

        /// <summary>
        /// Each instance gets a new tag, so a later FolderCreatedEvent can be matched to the
        /// request that started it.
        /// </summary>
        public AddFolderToGroupEvent()
        {
            Tag = Guid.NewGuid();
        }
    }
}
