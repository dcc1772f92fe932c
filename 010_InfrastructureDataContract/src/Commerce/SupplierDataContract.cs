/*
 * Defines a serializable supplier data contract that extends the business contract and sets each
 * new instance's Type to ClientType.Business.
 */
using System.Runtime.Serialization;
using System;

namespace Infrastructure.DataContract.Commerce
{
    using Infrastructure.DataContract.Commerce.Enum;

    [DataContract]
    public class SupplierDataContract : BusinessDataContract
    {
        public SupplierDataContract()
        {
            Type = ClientType.Business;
        }
    }
}
