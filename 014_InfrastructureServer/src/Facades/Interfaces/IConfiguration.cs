namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IConfiguration
    {
        bool IsLogEnabled { get; }
    }
}
