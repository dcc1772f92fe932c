/*
 * Holds a sync type and an enrollment type and can copy itself through ICloneable.
 */
using Pharmacy.DataContract.TorsaTro.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSynchronizationDataContract : ICloneable
    {
        [DataMember]
        public TorsaTroSyncType SyncType { get; set; }

        [DataMember]
        public TorsaTroEnrollmentType EnrollmentType { get; set; }

        /// <summary>
        /// Copies both enum values into a new instance, so the clone shares nothing with the
        /// original. A member added later has to be copied here too, or clones will carry its
        /// default.
        /// </summary>
        public object Clone()
        {
            return new TorsaTroSynchronizationDataContract
            {
                SyncType = this.SyncType,
                EnrollmentType = this.EnrollmentType,
            };
        }
    }
}
