/*
 * Serializable lesson record with a user id, a lesson number, a name, a description, target
 * pharmacy ids, an optional offset date, a status and a copy flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class TrainingLessonsDataContract : DataContractBase
    {
        /// <summary>
        /// Matches an uppercase L followed by exactly seven digits: L0001234 matches, while L123
        /// and l0001234 do not.
        /// </summary>
        public const string LessonPattern = @"^L\d{7}$";

        [DataMember]
        public Guid UserId { get; set; }

        [DataMember]
        public long Lesson { get; set; }

        [DataMember]
        public string LessonName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<long> TargetedPharmacies { get; set; }

        [DataMember]
        public DateTime? OffsetDate { get; set; }

        [DataMember]
        public TenantStatus Status { get; set; }

        [DataMember]
        public bool IsCopy { get; set; }

    }
}
