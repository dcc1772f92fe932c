/*
 * Holds calendar values as a serializable list. Clone copies each value separately, so values that
 * shared a column or row in the source each get their own copies, unlike the copies made by
 * HoaCalendarDataContract.Clone.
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
    public class HoaCalendarValues : List<HoaCalendarValue>, ICloneable
    {
        public object Clone()
        {
            var hoaCalendarValues = new HoaCalendarValues();
            hoaCalendarValues.AddRange((from value in (from hoaCalendarValue in this select hoaCalendarValue.Clone()) select value).Cast<HoaCalendarValue>());
            return hoaCalendarValues;
        }
    }
}
