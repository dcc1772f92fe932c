using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One service of a prescription as the services exchange it: the prescription-level data
    /// (PrescriptionSpecific), the data of this service (PrescriptionServiceSpecific), the data
    /// common to the prescription and its services (Common) and the common data as the
    /// prescription was first written (OriginalCommon). The four parts are created with the
    /// contract, so converters can fill them directly.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceDataContract : DataContractBase, ICloneable
    {
        #region Constructors

        public PrescriptionServiceDataContract()
        {
            PrescriptionSpecific = new PrescriptionSpecificDataContract();
            PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract();
            Common = new PrescriptionServiceCommonDataContract();
            OriginalCommon = new PrescriptionServiceCommonDataContract();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the creation of a new prescription, before it has its own identifiers.
        /// </summary>
        [DataMember]
        public Guid CreationIdentifier { get; set; }

        [DataMember]
        [ObjectValidator]
        public PrescriptionSpecificDataContract PrescriptionSpecific { get; set; }

        [DataMember]
        [ObjectValidator]
        public PrescriptionServiceSpecificDataContract PrescriptionServiceSpecific { get; set; }

        [DataMember]
        [ObjectValidator]
        public PrescriptionServiceCommonDataContract Common { get; set; }

        [DataMember]
        public PrescriptionServiceCommonDataContract OriginalCommon { get; set; }

        /// <summary>
        /// The drug information system's observations on this service.
        /// </summary>
        [DataMember]
        public List<Pharmacy.DataContract.DIS.DisObservationDataContract> Observations { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// True when both stand for the same prescription service: the same creation, prescription
        /// and service identifiers (two services not yet saved both have empty identifiers).
        /// </summary>
        public static bool CompareInstance(PrescriptionServiceDataContract a, PrescriptionServiceDataContract b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            return a.CreationIdentifier == b.CreationIdentifier &&
                   a.PrescriptionSpecific.UniqueId == b.PrescriptionSpecific.UniqueId &&
                   a.PrescriptionServiceSpecific.UniqueId == b.PrescriptionServiceSpecific.UniqueId;
        }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Deep copy: each part is copied through its own Clone, a null part stays null.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionServiceDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                CreationIdentifier = CreationIdentifier,
                PrescriptionSpecific = PrescriptionSpecific == null ? null : (PrescriptionSpecificDataContract)PrescriptionSpecific.Clone(),
                PrescriptionServiceSpecific = PrescriptionServiceSpecific == null ? null : (PrescriptionServiceSpecificDataContract)PrescriptionServiceSpecific.Clone(),
                Common = Common == null ? null : (PrescriptionServiceCommonDataContract)Common.Clone(),
                OriginalCommon = OriginalCommon == null ? null : (PrescriptionServiceCommonDataContract)OriginalCommon.Clone(),
                Observations = Observations == null ? null : new List<Pharmacy.DataContract.DIS.DisObservationDataContract>(Observations)
            };
        }

        #endregion
    }
}
