using System;

namespace Infrastructure.Cache.Interface
{
    /// <summary>
    /// A batch of cache writes held for the life of a using block; disposing it ends the batch.
    /// </summary>
    public interface ICacheBatch : IDisposable
    {
    }
}
