using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Printing
{
    /// <summary>
    /// A printing preference record (read by its identity through ReadPrintingPreference and
    /// carried with the patient events).
    /// </summary>
    [DataContract]
    public class PrintingPreferenceDataContract : DataContractBase
    {
    }
}
