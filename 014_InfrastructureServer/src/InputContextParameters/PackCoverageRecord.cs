/*
 * Records the coverage entries of one pack on one date and can deep-copy them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
	public class PackCoverageRecord : ICloneable
	{
		public Guid PackUniqueId { get; set; }

		public DateTime CoverageDate { get; set; }

		public List<PackCoverageDataContract> Coverages { get; set; }

		/// <summary>
		/// Clones each coverage entry into a new list, so edits to the copy do not reach the
		/// original; Coverages must be non-null or Select throws.
		/// </summary>
		public object Clone()
		{
			return new PackCoverageRecord
			{
				PackUniqueId = PackUniqueId,
				CoverageDate = CoverageDate,
				Coverages = Coverages.Select(packCoverage => (PackCoverageDataContract)packCoverage.Clone()).ToList()
			};
		}
	}
}
