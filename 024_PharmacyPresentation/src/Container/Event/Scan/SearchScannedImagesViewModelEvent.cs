/*
 * Defines the event raised when the scanned image selection changes: it carries the raiser's
 * identifier, the list of FileInfo items as Argument, and the selected item as a separate value,
 * all stored once through private setters. The constructor does not check that Selected belongs to
 * the list.
 */
namespace Pharmacy.Presentation.Container.Event.Scan
{
    using System.Collections.Generic;

    using Infrastructure.WPF.ViewModelService.Event;

    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class SearchScannedImagesViewModelEvent
    {
        public class ScannedImageSelectionChangedEvent : IArgumentValue<List<FileInfo>>, IEventSource
        {
            public ScannedImageSelectionChangedEvent(IEventSourceIdentifier sourceIdentifier, List<FileInfo> argument, FileInfo selected)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
                this.Selected = selected;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public List<FileInfo> Argument { get; private set; }

            public FileInfo Selected { get; private set; }
        }
    }
}
