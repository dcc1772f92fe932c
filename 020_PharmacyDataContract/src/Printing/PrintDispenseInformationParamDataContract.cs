/*
 * Dispense information print request holding a prescription service as a bare DataContractBase and
 * a copy count; it derives from DataContractBase, not PrintingParamDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintDispenseInformationParamDataContract : DataContractBase
    {
        #region Properties

        [DataMember]
        public DataContractBase PrescriptionService { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        #endregion
    }
}
