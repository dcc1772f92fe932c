using System;

namespace Infrastructure.Server.Context
{
    public interface IInputContextParameterLoader
    {
        void Load(Guid userUniqueId);
    }
}
