/*
 * Holds HoaCalendarRow items as a serializable, validated list. Clone returns a new list of
 * per-row copies in the same order, made through HoaCalendarRow.Clone, so the copy shares no row
 * object with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [UssIncluded]
    [CollectionDataContract, ObjectCollectionValidator]
    public class HoaCalendarRows : List<HoaCalendarRow>, ICloneable
    {
        public object Clone()
        {
            var hoaCalendarRows = new HoaCalendarRows();
            hoaCalendarRows.AddRange((from row in (from hoaCalendarRow in this select hoaCalendarRow.Clone()) select row).Cast<HoaCalendarRow>());
            return hoaCalendarRows;
        }
    }
}
