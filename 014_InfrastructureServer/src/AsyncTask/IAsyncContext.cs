using Infrastructure.DataContract;

namespace Infrastructure.Server.AsyncTask
{
    public interface IAsyncContext
    {
        ITenant TenantContext { get; set; }
        IUserContext UserContext { get; set; }
    }
}
