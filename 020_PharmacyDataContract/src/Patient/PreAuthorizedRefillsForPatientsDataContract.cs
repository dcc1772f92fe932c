/*
 * Serializable data contracts that group a patient with that patient's pre-authorized refills and
 * consent flags, plus a wrapper listing such groups for several patients.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
/// <summary>
/// The three flags are plain values set by whoever fills the contract; nothing in this class
/// derives them.
/// </summary>
[DataContract]
public class PreAuthorizedRefillsForPatientDataContract
{
    [DataMember]
    public PatientDataContract Patient { get; set; }

    [DataMember]
    public bool HasActivePreAuthorizedRefillsConsent { get; set; } 

    [DataMember]
    public bool IsPreAuthorizedRefillsConsentExpiringSoon { get; set; }

    [DataMember]
    public bool IsAutoRefillOnly { get; set; }

    [DataMember]
    public List<PreAuthorizedRefillDataContract> PreAuthorizedRefills { get; set; }
}

[DataContract]
public class PreAuthorizedRefillsForPatientsDataContract
{
    [DataMember]
    public List<PreAuthorizedRefillsForPatientDataContract> PreAuthorizedRefillsForPatients { get; set; }
}
}
