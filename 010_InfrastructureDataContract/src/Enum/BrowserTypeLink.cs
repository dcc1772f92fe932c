/*
 * Short-backed link targets numbered 0–11 with 2 skipped, so VigilanceProductMonograph is 3 and 2
 * names no member. LoginHome is 0 and therefore the default.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum BrowserTypeLink : short
    {
        LoginHome = 0,
        VigilanceHome = 1,
        VigilanceProductMonograph = 3,
        VigilancePatientLeaflet = 4,
        AdministrativePortal = 5,
        OldPharmacistPrescriberProfessionalService = 6,
        OldProfessionalServiceEoc = 7,
        OldProfessionalServiceOpinion = 8,
        OldProfessionalServiceRefusal = 9,
        OldProfessionalServiceMedCheck = 10,
        CentralDataManager = 11
    }
}
