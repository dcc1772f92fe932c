using Infrastructure.DataContract;

namespace Infrastructure.Server.AsyncTask
{
    public class AsyncContext : IAsyncContext
    {
        public ITenant TenantContext { get; set; }
        public IUserContext UserContext { get; set; }

        public AsyncContext(ITenant tenant, IUserContext userContext)
        {
            TenantContext = tenant;
            UserContext = userContext;
        }
    }
}
