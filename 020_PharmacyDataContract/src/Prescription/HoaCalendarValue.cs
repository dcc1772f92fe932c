/*
 * Places one optional number at a column and a row of the calendar. Clone gives the copy its own
 * new column and row, so values cloned one by one never share them; HoaCalendarDataContract.Clone
 * re-links them afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Prescription
{
    [DebuggerDisplay("{Column.Hour},{Row.RowIndex} => {Value}")]
    [UssIncluded]
    [DataContract]
    public class HoaCalendarValue : ICloneable
    {
        [DataMember, UssIncluded]
        public HoaCalendarColumn Column { get; set; }

        [DataMember, UssIncluded]
        public HoaCalendarRow Row { get; set; }

        [DataMember, UssIncluded]
        public double? Value { get; set; }

        public object Clone()
        {
            return new HoaCalendarValue {Column = (HoaCalendarColumn) Column.Clone(), Row = (HoaCalendarRow) Row.Clone(), Value = Value};
        }
    }
}
