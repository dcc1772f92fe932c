/*
 * Helpers for pharmacy link sources. One method tests for the shared patient link source, and a
 * list holds the two pairing-code sources named as supporting new codes.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public static class PatientPharmacyLinkSourceExtensions
    {
        public static bool IsSharedLink(this PatientPharmacyLinkSource linkSource)
        {
            return linkSource == PatientPharmacyLinkSource.SharedPatientLink;
        }

        public static List<PatientPharmacyLinkSource> NewCodeSupportedLinkSources = new List<PatientPharmacyLinkSource>()
        {
            PatientPharmacyLinkSource.LeafletPairingCode,
            PatientPharmacyLinkSource.EmailPairingCode,
        };
    }

}
