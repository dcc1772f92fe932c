/*
 * Holds Name and CryptedData strings; Clone returns a new instance with both strings carried over,
 * but it does not copy members inherited from DataContractBase.
 */
using System.Runtime.Serialization;
using System;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DeviceAgentDeployDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string CryptedData { get; set; }

        #endregion

        #region Clone

        public object Clone()
        {
            return new DeviceAgentDeployDataContract
            {
                Name = this.Name,
                CryptedData = this.CryptedData
            };
        }

        #endregion
    }
}
