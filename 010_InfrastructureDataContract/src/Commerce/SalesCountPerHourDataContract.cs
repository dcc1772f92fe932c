/*
 * One row of hourly sales results: the hour, two counts, the day of week, the prescription type
 * and an optional grouping key.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesCountPerHourDataContract
    {

        [DataMember]
        public int Hour { get; set; }


        [DataMember]
        public int NewCount { get; set; }

        [DataMember]
        public int RenCount { get; set; }

        [DataMember]
        public EnumDayOfWeek DayOfWeek { get; set; }

        [DataMember]
        public PrescriptionType PrescriptionAttribute { get; set; }

        /// <summary>
        /// Nullable, so a row can carry no grouping key.
        /// </summary>
        [DataMember]
        public short? GroupKey { get; set; }

    }
}
