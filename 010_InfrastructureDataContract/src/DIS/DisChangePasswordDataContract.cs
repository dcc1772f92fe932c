/*
 * Extends BaseDisRequest with one serialized NewPassword string; every other request field comes
 * from the base type.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Policy;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    [DataContract]
    public class DisChangePasswordDataContract : BaseDisRequest
    {
        #region Properties

        [DataMember]
        public String NewPassword { get; set; }

        #endregion
    }
}
