using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{    
    /// <summary>
    /// Receipt parameters. The KnownType entries let those three parameter types be resolved when
    /// this type is declared.
    /// </summary>
    [DataContract]
    [Loggable]
    [KnownType(typeof(PrintingMedicationAdministrationRecordParamDataContract))]
    [KnownType(typeof(PrintCompliancePackParamDataContract))]
    [KnownType(typeof(PrintPrescriptionListParamDataContract))]
    public partial class PrintingReceiptParamDataContract : PrintingParamDataContract
    {
    }
}
