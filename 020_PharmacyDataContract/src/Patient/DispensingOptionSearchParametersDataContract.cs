/*
 * Holds a paged dispensing option search request, whose validators require a non-null search
 * string and a page and page size of at least 1.
 */
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class DispensingOptionSearchParametersDataContract
	{
		[DataMember]
		[NotNullValidator]
		public string SearchString { get; set; }

		[DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int PageSize { get; set; }

		/// <summary>
		/// The lowest accepted page is 1, so a caller passing 0 as the first page fails validation.
		/// </summary>
		[DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int Page { get; set; }
	}
}
