using System.Data.Entity.Core.Objects;

namespace Infrastructure.Server.Common.Interfaces
{
    public interface IObjectContextAssignable
    {
        void SetObjectContext(ObjectContext objectContext);
    }
}
