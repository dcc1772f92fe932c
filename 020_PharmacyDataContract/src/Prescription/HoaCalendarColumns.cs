/*
 * Holds HoaCalendarColumn items as a serializable, validated list. Clone builds a new list of
 * per-item clones in the same order, and the cast throws InvalidCastException if a column's Clone
 * returns any other type.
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
    public class HoaCalendarColumns : List<HoaCalendarColumn>, ICloneable
    {
        public object Clone()
        {
            var hoaCalendarColumns = new HoaCalendarColumns();
            hoaCalendarColumns.AddRange((from column in (from hoaCalendarColumn in this select hoaCalendarColumn.Clone()) select column).Cast<HoaCalendarColumn>());
            return hoaCalendarColumns;
        }
    }
}
