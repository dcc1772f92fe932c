/*
 * Returns the pharmacies read by a request as a serializable list.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Infrastructure.DataContract.USS
{
    /// <summary>
    /// CollectionDataContract makes the serializer write this as a plain list of
    /// PharmacyDataContract.
    /// </summary>
    [CollectionDataContract]
    public class ReadPharmacyResultDataContract : List<PharmacyDataContract>
    {
        public ReadPharmacyResultDataContract()
        {
        }

        public ReadPharmacyResultDataContract(IEnumerable<PharmacyDataContract> pharmacies) : base(pharmacies)
        {
        }
    }
}
