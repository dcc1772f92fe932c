/*
 * Each helper resolves the user context manager from the global Unity container on every call and
 * appends a pipe and either a workstation GUID or a tenant id to the user name. It then forwards
 * the name with the password and the callback to the manager's instant logon.
 */
using System;
using System.Threading.Tasks;
using Infrastructure.Common;
using Unity;

namespace Infrastructure.Client.Security
{
    public static class ServerWindowsServiceCredentialHelper
    {
        public static void InstantLogon(string defaultUserName, string defaultPassword, Guid workStationUniqueId, Action callback)
        {
            var service = GlobalContainer.Unity.Resolve<IWindowsServiceUserContextManager>();
            // An empty GUID leaves the name unchanged. Otherwise the GUID follows the pipe in its
            // default string form, lowercase with hyphens.
            service.InstantLogon(
                string.Format("{0}{1}", defaultUserName, workStationUniqueId != Guid.Empty ? "|" + workStationUniqueId : string.Empty), 
                defaultPassword, 
                callback);
        }

        public static void InstantLogon(string defaultUserName, string defaultPassword, long tenantId, Action callback)
        {
            var service = GlobalContainer.Unity.Resolve<IWindowsServiceUserContextManager>();
            // Only a positive tenant id is appended: 42 gives name|42, while 0 or a negative id
            // sends the bare name.
            service.InstantLogon(
                string.Format("{0}{1}", defaultUserName, tenantId > 0 ? "|" + tenantId : string.Empty),
                defaultPassword,
                callback);
        }

        public static async Task InstantLogonAsync(string defaultUserName, string defaultPassword, long tenantId, Func<Task> callback)
        {
            var service = GlobalContainer.Unity.Resolve<IWindowsServiceUserContextManager>();
            // Same name rule as the synchronous tenant overload; the returned task completes when
            // the manager's asynchronous logon completes.
            await service.InstantLogonAsync(
                string.Format("{0}{1}", defaultUserName, tenantId > 0 ? "|" + tenantId : string.Empty),
                defaultPassword,
                callback);
        }
    }
}
