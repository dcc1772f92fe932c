/*
 * Gives the base configuration reader the web application's configuration. It opens that
 * configuration for the current request's application path, or for the hosting environment's
 * virtual path when no HTTP request is active.
 */
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using Infrastructure.Common.Configuration;

namespace Infrastructure.Server.Configuration
{
    public class WebConfigurationReader:ConfigurationReader
    {
        protected override System.Configuration.Configuration OpenConfiguration()
        {
            return WebConfigurationManager.OpenWebConfiguration(HttpContext.Current != null ? HttpContext.Current.Request.ApplicationPath : HostingEnvironment.ApplicationVirtualPath);
        }
    }
}
