using Infrastructure.DataContract.Error;

namespace Infrastructure.Server.Facades.Interfaces
{
    /// <summary>
    /// One validation entry point per CRUD operation. Each returns a ValidationJalsavanError for the
    /// given object.
    /// </summary>
    public interface IFacadeWithValidation : IFacade
    {
        ValidationJalsavanError ValidateCreate<T>(T objToValidate);
        ValidationJalsavanError ValidateRead<T>(T objToValidate);
        ValidationJalsavanError ValidateUpdate<T>(T objToValidate);
        ValidationJalsavanError ValidateDelete<T>(T objToValidate);
    }
}
