/*
 * Parameters for an inventory min/max calculation: a start date, the pack ids to cover and a batch
 * size; the list may be null because nothing here initializes it.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    using System.Runtime.Serialization;

    [DataContract]
    public class PrescriptionServiceInventoryMinMaxCalculationParameterDataContract
    {
        #region Properties

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public List<Guid> PackUniqueIds { get; set; }

        [DataMember]
        public int BatchSize { get; set; }

        #endregion Properties

        #region Constructor

        #endregion Constructor
    }
}
