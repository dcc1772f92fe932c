/*
 * Patient advices print parameters; it adds no members to PrintingParamDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingPatientAdvicesParamDataContract : PrintingParamDataContract
    {
    }
}
