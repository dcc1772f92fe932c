/*
 * Base web application class giving derived applications a call that writes a trace entry with the
 * IIS app pool started code.
 */
using System.Runtime.Caching;
using System.Web.Configuration;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Context;
using Unity;

namespace Infrastructure.Server.Web
{
    public class BaseHttpApplication : System.Web.HttpApplication
    {
        protected void LogAppPoolStarted()
        {
            GlobalContainer.Unity
                .Resolve<IApplicationLogger>().LogTrace("IIS AppPool started", ErrorCode.IISAppPoolStarted);
        }
    }
}
