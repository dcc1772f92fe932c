/*
 * Paged search criteria for subjects: optional search text, source module and source reference,
 * with validators bounding the text and the paging values.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Note
{
    [DataContract]
    public class SubjectSearchParametersDataContract
    {
        [DataMember]
        [NullStringLengthValidator(150, true, true)]
        public string SearchString { get; set; }

        [DataMember]
        public ModuleType SourceType { get; set; }
        
        [DataMember]
        public DataContractBase SourceId { get; set; }

        /// <summary>
        /// Page and PageSize must each be at least 1 to pass validation; zero, the default of an
        /// unset int, fails.
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int PageSize { get; set; }

        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int Page { get; set; }
    }
}
