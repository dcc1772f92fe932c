using System.Runtime.Serialization;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Identity of a record created by a conversion (e.g. a prescription brought in from another system).
    /// </summary>
    [DataContract]
    public class ConversionDataContractBase : DataContractBase
    {
    }
}
