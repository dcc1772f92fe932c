/*
 * Plain reporting record pairing a client id with a group type and name.
 */
using System;

namespace Infrastructure.DataContract.Commerce.Reporting
{
    public class TransactionTypesGroup
    {
        public Guid ClientUniqueId { get; set; }

        public string GroupType { get; set; }

        public string GroupName { get; set; }
    }
}
