/*
 * Serializable list of patient contracts. The constructor taking an enumerable copies its items
 * into the new list; the parameterless one starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient
{
    [CollectionDataContract]
    [UssIncluded(Name = "PatientCollection")]
    public class PatientDataContractCollection : List<PatientDataContract>
    {
        public PatientDataContractCollection( IEnumerable<PatientDataContract> collection) : base(collection)
        {
        }

        public PatientDataContractCollection()
        {

        }
    }
}
