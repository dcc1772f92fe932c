namespace Infrastructure.Interface
{
    /// <summary>
    /// Marks a service contract whose operations take a Request and answer a Response; the clients
    /// and the server's proxy services are constrained to it.
    /// </summary>
    public interface IRequestResponseService
    {
    }
}
