/*
 * Declares a single parameterless Configure call with no return value.
 */
namespace Infrastructure.Server.Facades.Interfaces
{
    public interface ITenantManager
    {
        void Configure();
    }
}
