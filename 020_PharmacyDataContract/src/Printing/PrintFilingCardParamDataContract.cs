/*
 * Filing card print parameters, a copy count and a preview flag, built on
 * PrintingParamDataContractBase rather than PrintingParamDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintFilingCardParamDataContract : PrintingParamDataContractBase
    {
        #region Properties

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }
        #endregion
    }
}
