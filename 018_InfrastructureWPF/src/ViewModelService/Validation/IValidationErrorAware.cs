/*
 * Receives a validation error event that carries its message list.
 */
using Infrastructure.WPF.PrismEvent;

namespace Infrastructure.WPF.ViewModelService.Validation
{
    public interface IValidationErrorAware
    {
        void ValidationError(IValidationErrorEvent obj);
    }
}
