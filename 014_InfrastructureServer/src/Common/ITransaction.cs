using System;

namespace Infrastructure.Server.Common
{
    public interface ITransaction : IDisposable
    {
        void Complete();
    }
}
