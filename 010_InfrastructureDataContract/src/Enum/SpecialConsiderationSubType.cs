/*
 * Combinable subtype flags with resource text; each member is its own bit, from 1 to 2048.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SpecialConsiderationSubType))]
    public enum SpecialConsiderationSubType
    {
        /// <summary>
        /// No member is 0, so an empty combination has no name and its ToString gives "0".
        /// </summary>
        EarlyRefillCode = 1,
        AccomodationCode = 2,
        ExtendedEarlyRefillCode = 4,
        SameDayRefillCode = 8,
        EmergencyTransportation = 16,
        ProfessionalService = 32,
        Syringe = 64,
        Vaccination = 128,
        EmergencyDrugAdministration = 256,
        NaloxoneTrainingCode = 512,
        Antivirals = 1024,
        Covid19 = 2048
    }
}
