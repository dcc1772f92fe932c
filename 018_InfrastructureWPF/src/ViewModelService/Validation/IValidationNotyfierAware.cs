/*
 * Adds errors by property name, clears them all, or removes one property's errors and returns a
 * bool.
 */
namespace Infrastructure.WPF.ViewModelService.Validation
{
    public interface IValidationNotyfierAware
    {
        void AddError(string propertyName, string error);
        void ClearErrors();
        bool RemoveError(string propertyName);
    }
}
