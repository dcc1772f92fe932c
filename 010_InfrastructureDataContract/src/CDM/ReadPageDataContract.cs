/*
 * Paging request whose Size and Offset are each validated to lie between 1 and int.MaxValue
 * inclusive.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class ReadPageDataContract : DataContractBase
    {
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int Size { get; set; }

        /// <summary>
        /// An Offset of 0 fails validation, so the lowest allowed offset is 1.
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int Offset { get; set; }
    }
}
