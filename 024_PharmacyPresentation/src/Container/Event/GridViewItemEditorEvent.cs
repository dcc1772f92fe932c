/*
 * Carries the outcome of a modal item editor: the nested ModalResult event wraps its raw values
 * into the top-level ModalResult, which records whether Save or Cancel was pressed, whether the
 * item is new, and the edited data contract. The event adds the source identifier so receivers can
 * tell which editor answered.
 */
namespace Pharmacy.Presentation.Container.Event
{
    using Infrastructure.DataContract;
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class GridViewItemEditorEvent
    {
        public class ModalResult<TDataContract> : IArgumentValue<Container.Event.ModalResult<TDataContract>>, IEventSource where TDataContract : DataContractBase
        {
            public ModalResult(IEventSourceIdentifier sourceIdentifier, Container.Event.ModalResult<TDataContract>.Button result, bool isNewOne, TDataContract argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                // Builds the result object here from the three values, so callers pass plain
                // values instead of a ready-made ModalResult.
                this.Argument = new Container.Event.ModalResult<TDataContract>(result, isNewOne, argument);
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public Container.Event.ModalResult<TDataContract> Argument { get; private set; }
        }
    }

    public class ModalResult<TDataContract>
    {
        public enum Button
        {
            Cancel,

            Save
        }

        public ModalResult(Button result, bool isNewOne, TDataContract argument)
        {
            this.Result = result;
            this.IsNewOne = isNewOne;
            this.Data = argument;
        }

        public bool IsNewOne { get; private set; }

        public Button Result { get; private set; }

        public TDataContract Data { get; private set; }
    }
}
