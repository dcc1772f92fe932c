using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A prescription without its services: the prescription-level data and the data common to
    /// its services. Both parts are created with the contract.
    /// </summary>
    [DataContract]
    public class PrescriptionDataContract : DataContractBase, ICloneable
    {
        #region Constructors

        public PrescriptionDataContract()
        {
            PrescriptionSpecific = new PrescriptionSpecificDataContract();
            Common = new PrescriptionServiceCommonDataContract();
        }

        #endregion

        #region Properties

        [DataMember]
        [ObjectValidator]
        public PrescriptionSpecificDataContract PrescriptionSpecific { get; set; }

        [DataMember]
        [ObjectValidator]
        public PrescriptionServiceCommonDataContract Common { get; set; }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Deep copy: each part is copied through its own Clone.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PrescriptionSpecific = PrescriptionSpecific == null ? null : (PrescriptionSpecificDataContract)PrescriptionSpecific.Clone(),
                Common = Common == null ? null : (PrescriptionServiceCommonDataContract)Common.Clone()
            };
        }

        #endregion
    }
}
