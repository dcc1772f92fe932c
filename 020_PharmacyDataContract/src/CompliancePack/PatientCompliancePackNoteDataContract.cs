/*
 * Serializable compliance pack note that inherits DataContractBase and links to its pack through a
 * DataContractBase reference. The creation user id and date are non-nullable value types, whereas
 * the modification fields and the Deleted date are nullable and may be absent.
 */
using System;
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackNoteDataContract : DataContractBase
    {
        [DataMember] public DataContractBase PatientCompliancePack { get; set; }

        [DataMember] public String Text { get; set; }

        [DataMember] public Guid CreationUserUniqueId { get; set; }

        [DataMember] public String CreationUserFullName { get; set; }

        [DataMember] public DateTime CreationDate { get; set; }

        [DataMember] public Guid? ModificationUserUniqueId { get; set; }

        [DataMember] public String ModificationUserFullName { get; set; }

        [DataMember] public DateTime? ModificationDate { get; set; }

        [DataMember] public DateTime? Deleted { get; set; }
    }
}
