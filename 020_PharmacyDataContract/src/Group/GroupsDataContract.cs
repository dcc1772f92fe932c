/*
 * Wraps a list of groups and can produce a clone of itself.
 */
using Infrastructure.DataContract;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupsDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public List<GroupDataContract> Groups { get; set; }

        /// <summary>
        /// The clone points at the same list object, so adding or removing a group through either
        /// instance shows in both. Members inherited from DataContractBase are not set on the copy.
        /// </summary>
        public object Clone()
        {
            GroupsDataContract result = new GroupsDataContract()
                                            {
                                                Groups = Groups
                                            };
            return result;
        }
    }
}
