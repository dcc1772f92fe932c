/*
 * Answer to a family coverage update: whether it was cancelled, the coverage selections made, and
 * the ids of patients left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class UpdateFamilyCoverageResponseDataContract
    {
        [DataMember]
        public bool IsCancel { get; set; }

        [DataMember]
        public List<UpdateFamilyCoverageSelectionDataContract> UpdateFamilyCoverageSelections { get; set; }

        [DataMember]
        public List<Guid> NotUpdatedPatients { get; set; }
    }
}
