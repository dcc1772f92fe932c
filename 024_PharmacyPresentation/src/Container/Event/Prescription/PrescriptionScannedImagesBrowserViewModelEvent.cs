/*
 * Defines the scanned-image browser's events, each built from a source and an argument in its
 * constructor. CanAttachImagesEvent carries a bool, SaveImageEvent a list of ImageInfo, and
 * DeleteImageEvent a single ImageInfo. All the source identifiers have private setters; among the
 * arguments, only CanAttachImagesEvent's can be set publicly after construction.
 */
using Infrastructure.WPF.ViewModelService.Event;
using System.Collections.Generic;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
    public class PrescriptionScannedImagesBrowserViewModelEvent
    {
        #region Public Constructors

        public PrescriptionScannedImagesBrowserViewModelEvent()
        {
        }

        #endregion

        #region Public Class
        public class CanAttachImagesEvent : IArgumentValue<bool>, IEventSource
        {
            public CanAttachImagesEvent(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            /// <summary>
            /// This setter is public while EventSourceIdentifier's is private, so any holder of the
            /// event can overwrite the flag.
            /// </summary>
            public bool Argument { get; set; }

            #endregion
        }

        public class SaveImageEvent : IArgumentValue<List<ImageInfo>>, IEventSource
        {
            /// <summary>
            /// The List&lt;ImageInfo&gt; reference is kept, not copied, so items the sender adds or
            /// removes later show up in Argument. A null list is stored as null.
            /// </summary>
            public SaveImageEvent(IEventSourceIdentifier sourceIdentifier, List<ImageInfo> argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }
            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public List<ImageInfo> Argument { get; private set; }
            #endregion
        }
        public class DeleteImageEvent : IArgumentValue<ImageInfo>, IEventSource
        {
            public DeleteImageEvent(IEventSourceIdentifier sourceIdentifier, ImageInfo argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }
            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public ImageInfo Argument { get; private set; }

            #endregion
        }
        #endregion
    }
}
