/*
 * Response holding the list of provider details found, as DisHealthProviderDetailDataContract
 * items.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.DIS
{
    public class DisProviderDetailResponseDataContract: DisResponseDataContract
    {
        public List<DisHealthProviderDetailDataContract> HealthProviderDetails { get; set; }


    }
}
