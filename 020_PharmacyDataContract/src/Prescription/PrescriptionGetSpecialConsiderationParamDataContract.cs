/*
 * Serializable pair of a code string and a prescription service; it holds data only and validates
 * neither member itself.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionGetSpecialConsiderationParamDataContract
    {
        #region Members

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        #endregion
    }
}
