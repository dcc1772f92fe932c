namespace Pharmacy.DataContract.Interface
{
    /// <summary>
    /// Marks the classes that work out a value from a contract: health numbers, body mass index.
    /// </summary>
    public interface IGenerator
    {
    }
}
