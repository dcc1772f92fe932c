/*
 * Defines four event messages for the scanned images management view model: enabled state changed,
 * loading error, loaded, and upload finished. Each pairs the raising view model's identifier with
 * a bool Argument, and every value is set once in the constructor through private setters.
 */
namespace Pharmacy.Presentation.Container.Event.Scan
{
    using Infrastructure.DataContract;
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class ScannedImagesManagementViewModelEvent
    {
        /// <summary>
        /// Argument holds whatever bool the raiser passes; this class gives it no further meaning.
        /// </summary>
        public class ScannedImagesManagementViewModelEnabledChangedEvent : IArgumentValue<bool>, IEventSource
        {
            public ScannedImagesManagementViewModelEnabledChangedEvent(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }
        }

        /// <summary>
        /// The loading-error and loaded events share the same shape, so subscribers tell them apart
        /// by event type and not by the Argument value.
        /// </summary>
        public class ScannedImagesManagementViewModelLoadingErrorEvent : IArgumentValue<bool>, IEventSource
        {
            public ScannedImagesManagementViewModelLoadingErrorEvent(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }
        }

        public class ScannedImagesManagementViewModelLoadedEvent : IArgumentValue<bool>, IEventSource
        {
            public ScannedImagesManagementViewModelLoadedEvent(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }
        }

        /// <summary>
        /// Besides Argument, the upload event carries Success and FileName, so a receiver can see
        /// which file the upload concerned and how it ended; Argument and Success are separate
        /// flags, and the constructor does not relate them.
        /// </summary>
        public class ScannedImagesManagementViewModelUploadFinishedEvent : IArgumentValue<bool>, IEventSource
        {
            public ScannedImagesManagementViewModelUploadFinishedEvent(IEventSourceIdentifier sourceIdentifier, bool argument, bool success, string fileName)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
                this.Success = success;
                this.FileName = fileName;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }

            public bool Success { get; private set; }

            public string FileName { get; private set; }
        }
    }
}
