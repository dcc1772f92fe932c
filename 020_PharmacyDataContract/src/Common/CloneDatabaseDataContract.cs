/*
 * Serializable clone request in which callers set the tenant ids and two flags, while the suffix,
 * offset and database list are fixed by their getters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class CloneDatabaseDataContract
    {
        [DataMember]
        public string TenantIds { get; set; }

        [DataMember]
        public string DatabaseSuffix
        {
            get { return "Extraction"; }
            // The empty setter accepts any incoming value and drops it, so the getter's constant
            // always wins.
            private set { }
        }

        [DataMember]
        public string Offset
        {
            get { return "0"; }
            private set { }
        }

        [DataMember]
        public bool IsForMigration { get; set; }

        [DataMember]
        public bool IsLinkedToRDS { get; set; }


        [DataMember]
        public List<Tuple<string, string>> DatabaseNamesAndParentTenantIds
        {
            get
            {
                // Each read builds a new list, so changes made to it are not kept; all four parent
                // tenant ids are empty strings.
                return new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("CDM",""),
                    new Tuple<string, string>("Pharmacy",""),
                    new Tuple<string, string>("Commerce",""),
                    new Tuple<string, string>("Ordering","")
                };
            }
        }
    }
}
