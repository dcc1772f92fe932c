/*
 * Refill electronic authorization print parameters: the shared printing fields plus one
 * TorsaTroERarResponseDataContract, serialized with the rest.
 */
using Pharmacy.DataContract.TorsaTro;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingRefillElectronicAuthorizationParamDataContract : PrintingParamDataContract
    {
        #region Properties

        [DataMember]
        public TorsaTroERarResponseDataContract TorsaTroERarResponseDataContract { get; set; }
        #endregion
    }
}
