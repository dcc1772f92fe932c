using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// CacheHistory information
    /// </summary>
    [DataContract]
    public class CacheHistoryDataContract : DataContractBase, ICloneable
    {
        #region Member

        /// <summary>
        /// Gets or sets the user's unique identifier
        /// </summary>
        [DataMember]
        public Guid UserUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Patient
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Gets or sets the Date
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        #endregion

        #region Cloneable Members

        /// <summary>
        /// The ref modifier does not replace the target here. The fields of the caller's instance
        /// are overwritten.
        /// </summary>
        public void Clone(ref CacheHistoryDataContract cacheHistoryDataContract)
        {
            cacheHistoryDataContract.Id = Id;
            cacheHistoryDataContract.UniqueId = UniqueId;
            cacheHistoryDataContract.UserUniqueId = UserUniqueId;
            // The patient is deep-cloned, while the user id and date are plain values.
            cacheHistoryDataContract.Patient = Patient!=null?(PatientDataContract)Patient.Clone():null;
            cacheHistoryDataContract.Date = Date;
        }

        public object Clone()
        {
             var d = new CacheHistoryDataContract();

            Clone(ref d);

            return d;
        }

        #endregion

    }
}
