/*
 * Serializable paging request for a condition text search, checked by Enterprise Library
 * validators.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ConditionSearchParametersDataContract
    {
        /// <summary>
        /// NotNullValidator rejects only null, so an empty search string passes.
        /// </summary>
        [DataMember]
        [NotNullValidator]
        public string SearchString { get; set; }

        /// <summary>
        /// Both PageSize and Page must be at least 1, so zero or negative values fail validation.
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int PageSize { get; set; }

        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Page { get; set; }
    }
}
