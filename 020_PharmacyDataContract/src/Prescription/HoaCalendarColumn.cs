/*
 * Serializable, cloneable column that holds one time of day as Hour. Clone returns a new column
 * with the same Hour, and the debugger shows that Hour.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [DebuggerDisplay("{Hour}")]
    [UssIncluded(Name = "HoaCalendarColumn")]
    public class HoaCalendarColumn : ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "Hour")]
        public TimeSpan Hour { get; set; }

        public object Clone()
        {
            return new HoaCalendarColumn {Hour = Hour};
        }
    }
}
