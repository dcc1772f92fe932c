/*
 * Requests clinical service subtypes for a set of clinical service id strings.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
	public class ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract
	{
		public IEnumerable<string> ClinicalServiceIds { get; set; }
	}
}
