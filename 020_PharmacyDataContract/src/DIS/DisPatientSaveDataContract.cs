/*
 * Serializable flags and keys used when saving a DIS patient, with a shallow ICloneable copy.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.Common.Search;

using System.Runtime.Serialization;

using Infrastructure.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
	[DataContract]
	public class DisPatientSaveDataContract : DataContractBase, ICloneable
	{		
		[DataMember]
		public bool BypassQuestion { get; set; }

		[DataMember]
		public string PatientKey { get; set; }

        [DataMember]
        public string Ecid { get; set; }

		[DataMember]
		public bool IsImporting { get; set; }

		[DataMember]
		public bool PatientNotFound { get; set; }

		[DataMember]
		public List<SearchKeyword> UsedSearchKeywords { get; set; }

		#region ICloneable Members
		public object Clone()
		{
			// Copies all six members declared here, but Id and UniqueId are not set. The clone and
			// the source share one UsedSearchKeywords list, so adding a keyword through either one
			// shows in both.
			return new DisPatientSaveDataContract() { BypassQuestion = BypassQuestion, PatientKey = PatientKey, IsImporting = IsImporting, PatientNotFound = PatientNotFound, Ecid = Ecid, UsedSearchKeywords = UsedSearchKeywords };
		}

		#endregion
	}
}
