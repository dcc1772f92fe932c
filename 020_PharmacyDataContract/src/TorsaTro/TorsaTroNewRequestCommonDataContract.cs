/*
 * Extends TorsaTroNewRequestDataContract with comments wrapped in StringDataContract and the Guid
 * of the patient the request belongs to.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestCommonDataContract : TorsaTroNewRequestDataContract
    {
        [DataMember]
        public StringDataContract Comments { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
