/*
 * Returns database synchronization as a bool?, so the result can be null.
 */
using System;

namespace Infrastructure.Server.Repository.Interfaces
{
    public interface IVersionRepository
    {
        Nullable<bool> GetDatabaseSynchronized();
    }
}
