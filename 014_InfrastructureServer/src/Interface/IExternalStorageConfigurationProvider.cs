/*
 * Exposes a Load call and a read-only BaseUrl string.
 */
namespace Infrastructure.Server.Interface
{
    public interface IExternalStorageConfigurationProvider
    {
        void Load();

        string BaseUrl { get; }
    }
}
