using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Identity of a record: its database Id and its UniqueId. Every contract that stands for a
    /// stored record derives from it, and requests that only name a record send it alone.
    /// </summary>
    [DataContract]
    public class DataContractBase : IDataContractBase<DataContractBase>
    {
        #region Constructors

        public DataContractBase()
        {
        }

        public DataContractBase(Guid uniqueId)
        {
            UniqueId = uniqueId;
        }

        public DataContractBase(long id)
        {
            Id = id;
        }

        public DataContractBase(long id, Guid uniqueId)
        {
            Id = id;
            UniqueId = uniqueId;
        }

        /// <summary>
        /// Copies the identity of another record; a null source gives an empty identity.
        /// </summary>
        public DataContractBase(IDataContractBase dataContractBase)
        {
            if (dataContractBase != null)
            {
                Id = dataContractBase.Id;
                UniqueId = dataContractBase.UniqueId;
            }
        }

        #endregion

        #region Properties

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public Guid UniqueId { get; set; }

        /// <summary>
        /// True when the record is identified, by its Id or by its UniqueId.
        /// </summary>
        public bool HasValue
        {
            get { return Id != 0 || UniqueId != Guid.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new base contract holding only the identity of this record.
        /// </summary>
        public virtual DataContractBase ToDataContractBase()
        {
            return new DataContractBase(Id, UniqueId);
        }

        #endregion
    }
}
