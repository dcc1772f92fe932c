using System.Data.Entity.Core.Objects.DataClasses;

namespace Infrastructure.Server.Data.Interface
{
    public interface IDeleteCascade
    {
        void Delete(EntityObject entity);
        event DeleteEntityEventHandler DeleteEntity;
    }
}
