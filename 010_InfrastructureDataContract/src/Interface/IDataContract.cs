namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Marks a type as a data contract exchanged with the services.
    /// </summary>
    public interface IDataContract
    {
    }
}
