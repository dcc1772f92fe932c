/*
 * Identifies a calendar row by RowIndex and CycleLength, where CycleLength is validated as above 0
 * and at most 2147483647. Clone copies both ints into a new, separate row object.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    [UssIncluded]
    [DataContract]
    public class HoaCalendarRow: ICloneable
    {
        [DataMember, UssIncluded]
        public int RowIndex { get; set; }

        [DataMember, UssIncluded, RangeValidator(0, RangeBoundaryType.Exclusive, 2147483647, RangeBoundaryType.Inclusive)]
        public int CycleLength { get; set; }

        public object Clone()
        {
            return new HoaCalendarRow {RowIndex = RowIndex, CycleLength = CycleLength};
        }
    }
}
