namespace Infrastructure.Server.Data.Interface
{
    /// <summary>
    /// Marks a data access class that components take as their repository.
    /// </summary>
    public interface IRepository
    {
    }
}
