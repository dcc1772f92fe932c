using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Datacontract used by the get patients rxs state rule.
    /// </summary>
    [DataContract]
    public class GetPatientsRxsStateDataContract
    {
        /// <summary>
        /// Gets or sets the selections. Patient unique Id + prescription service unique id.
        /// </summary>
        /// <value>
        /// The selections.
        /// </value>
        [DataMember]
        public List<KeyValuePair<Guid, Guid>> Selections { get; set; }
    }
}
