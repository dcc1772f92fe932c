/*
 * Contract for an object whose user context can be reset.
 */
namespace Infrastructure.Common.Context
{
    public interface ISimpleClientUpdatableUserContext
    {
        void ResetUserContext();
    }
}
