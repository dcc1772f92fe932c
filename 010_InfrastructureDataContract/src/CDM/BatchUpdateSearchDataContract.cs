/*
 * Bundles the inputs of a batch search: tenant, language flag, search type, selection by Guid or
 * by string id, three clause strings, and whether inactive rows are included.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.CDM
{
    public class BatchUpdateSearchDataContract
    {
        public int TenantId { get; set; }
        public bool French { get; set; }
        public short SearchType { get; set; }
        /// <summary>
        /// Uids and Ids are two separate selection lists, and nothing here initializes either, so
        /// both start as null.
        /// </summary>
        public List<Guid> Uids { get; set; }
        public List<string> Ids { get; set; }
        public string WhereClause { get; set; }
        public string CategoryClause { get; set; }
        public string AHFSClause { get; set; }

        public bool IncludeInactive { get; set; }
    }
}
