using Infrastructure.DataContract;

namespace Infrastructure.Server.Data.Interface
{
    public interface IDatabaseRepository : IRepository
    {
        bool DatabaseExists();
    }
}
