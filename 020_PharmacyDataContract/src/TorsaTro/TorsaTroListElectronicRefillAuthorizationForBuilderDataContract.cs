/*
 * Builder request carrying a list of ERar oid strings, a nullable patient unique id, an array of
 * ERar states and a RetrievePrescriptions flag, plus CurrentUser and the connection fields from
 * its base classes. It has the same PatientUniqueId and States members as the list-count request,
 * plus the oid list and the flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public List<String> ERarOIDs { get; set; }   
     
        [DataMember]
        public bool RetrievePrescriptions { get; set; }   

        [DataMember]      
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public TorsaTroERarState[] States { get; set; }

    }
}
