/*
 * Payload telling listeners whether all mandatory information for sending a group batch to the
 * dispenser has been filled out.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    
    public class GroupBatchSendToDispenserParametersViewModelEvent
    {
        public class PublishMandatoryInformationChanged : IArgumentValue<bool>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }

            /// <summary>
            /// Argument takes the isAllMandatoryInfoFilledOut flag unchanged; the protected setters
            /// allow only derived classes to change it afterwards.
            /// </summary>
            public PublishMandatoryInformationChanged(IEventSourceIdentifier source, bool isAllMandatoryInfoFilledOut)
            {
                EventSourceIdentifier = source;
                this.Argument = isAllMandatoryInfoFilledOut;
            }
        }
    }
}
