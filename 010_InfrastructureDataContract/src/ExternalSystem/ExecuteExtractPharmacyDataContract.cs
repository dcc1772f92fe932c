/*
 * Abstract base for pharmacy extract requests. It serializes the user context, the task
 * progression id, type and optional report section, and an internal-extract flag, while subclasses
 * each supply a Criteria string.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.ExternalSystem
{
	[DataContract]
	public abstract class ExecuteExtractPharmacyDataContract : DataContractBase
	{
        #region Properties

        [DataMember]
        public SerializableSimpleUserContext SerializableSimpleUserContext { get; set; }

        [DataMember]
        public Guid TaskProgressionUniqueId { get; set; }

        [DataMember]
        public TaskProgressionType TaskProgressionType { get; set; }

        [DataMember]
        public TaskProgressionReportSection? TaskProgressionReportSection { get; set; }

        [DataMember]
        public bool IsInternalExtract { get; set; }

        /// <summary>
        /// It has no DataMember, so it is not serialized and is computed on each side.
        /// </summary>
        public abstract string Criteria { get; }

        #endregion

        protected ExecuteExtractPharmacyDataContract() { }
    }
}
