/*
 * Contracts describing dispenser stock: each product carries an NDC, drug name, quantity and the
 * devices holding it with their own quantities, and DispenserProductsDataContract serializes a
 * list of products as a collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Dispenser
{
    [CollectionDataContract()]
    public class DispenserProductsDataContract : List<DispenserProductDataContract>
    {
    }

    [DataContract]
    public class DispenserDeviceDataContract
    {
        [DataMember]
        public string DeviceName
        {
            get;
            set;
        }

        [DataMember]
        public int Qty
        {
            get;
            set;
        }
    }

    [DataContract]
    public class DispenserProductDataContract
    {
        /// <summary>
        /// NdcDevices starts as an empty list, so callers can add devices right after construction
        /// without a null check.
        /// </summary>
        public DispenserProductDataContract()
        {
            NdcDevices = new List<DispenserDeviceDataContract>();
        }

        [DataMember]
        public string Ndc
        {
            get;
            set;
        }

        [DataMember]
        public string DrugName
        {
            get;
            set;
        }

        [DataMember]
        public int Qty
        {
            get;
            set;
        }

        [DataMember]
        public List<DispenserDeviceDataContract> NdcDevices { get; set; }
    }
}
