/*
 * Extends the user context manager with username and password logon. InstantLogon takes a
 * synchronous callback and InstantLogonAsync an awaited one, and both report success as a bool. It
 * also adds session listing with an optional tenant filter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Infrastructure.DataContract.Session;

namespace Infrastructure.Client.Security
{
    public interface IWindowsServiceUserContextManager : IUserContextManager
    {
        bool InstantLogon(string username, string password, Action actionCallback);

        Task<bool> InstantLogonAsync(string username, string password, Func<Task> callback);

        bool LogonSession(string username, string password);

        IList<SessionDataContract> GetList(Guid applicationId, int? tenantId = null);

    }
}
