/*
 * Numbers appointment types 0–5, tied to its resource class. Other is 0 and therefore the default,
 * and the three vaccination kinds sit at 2–4.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Type de rendez-vous, used in EO 7.1
    /// </summary>
    [EnumResource(typeof(Resources.Enum.AppointmentType))]
    public enum AppointmentType
    {
        Other = 0,
        GeneralConsultation = 1,
        OtherVaccination = 2,
        InfluenzaVaccination = 3,
        Covid19Vaccination = 4,
        IdentityVerification = 5
    }
}
