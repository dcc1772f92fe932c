using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for the balance owing label report
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.PrintingParamDataContract" />
    [DataContract]
    public class PrintingBalanceOwingLabelParamDataContract : PrintingParamDataContract
    {
    }
}
