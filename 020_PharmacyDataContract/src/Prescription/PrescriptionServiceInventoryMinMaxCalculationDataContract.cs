/*
 * One issued-quantity record for an inventory min/max calculation: the pack's unique id, its
 * product identifier, the date and the unit quantity issued.
 */
using System;

namespace Pharmacy.DataContract.Prescription
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class PrescriptionServiceInventoryMinMaxCalculationDataContract
    {
        #region Properties

        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public decimal UnitQuantityIssued { get; set; }
        #endregion Properties
        #region Constructor
        #endregion Constructor
    }
}
