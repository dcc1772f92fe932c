using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Printing
{
    /// <summary>
    /// A reference to a printing preference record.
    /// </summary>
    [DataContract]
    public class PrintingPreferenceReferenceDataContract : DataContractBase
    {
    }
}
