/*
 * Generic grid contract whose save and cancel calls both receive a ModalResult that wraps the
 * edited data contract type.
 */
using Pharmacy.Presentation.Container.Event;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IGridViewModel<TDataContract>
    {
        void DoSave(ModalResult<TDataContract> modalResult);

        void DoCancel(ModalResult<TDataContract> modalResult);
    }
}
