/*
 * Adds no members; only its own serialized type distinguishes it from PrintingParamDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintErarRxFilingCardParamDataContract : PrintingParamDataContract
    {
    }
}
