/*
 * How a patient and pharmacy link arose. LeafletPairingCode is 0, so an unset value reads as a
 * leaflet pairing code.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum PatientPharmacyLinkSource
    {
        LeafletPairingCode = 0,
        VirtualPharmacyRegistration = 1,
        SharedPatientLink = 2,
        PatientSelfRegistration = 3,
        UserAccountToken = 4,
        DeferredPairingCode = 5,
        EmailPairingCode = 6,

        PairingCodeFromDependentInvite = 7
    }
}
