using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Specify the search criteria for the DiscernPackSize repository.
    /// Pagination included. Mandatory. Order by Upc Asc
    /// </summary>
    public class PackSizeSearchCriteriaUpcDataContract : DataContractBase
    {
        /// <summary>
        /// UPC
        /// </summary>
        [DataMember]
        public string[] UpcList { get; set; }

        /// <summary>
        /// Size
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Size { get; set; }

        /// <summary>
        /// Offset
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Offset { get; set; }
    }
}
