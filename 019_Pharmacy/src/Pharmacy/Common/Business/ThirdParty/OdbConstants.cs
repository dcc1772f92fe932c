/*
 * Fixed eight-digit PIN strings, grouped by name into medication check, follow-up and opinion
 * codes. Because they are const, their values are copied into each calling assembly at compile
 * time, so changing one requires rebuilding the callers to take effect.
 */
namespace Pharmacy.Common.Business.ThirdParty
{
    public static class OdbConstants
    {
        public const string BaseMedsCheckPin = "93899979";
        public const string DiabetesMedsCheckPin = "93899988";
        public const string HomeMedsCheckPin = "93899987";
        public const string LtcMedsCheckPin = "93899985";
        public const string AnnualMedsCheckFollowUpPin = "93899982";
        public const string DiabetesMedsCheckFollowUpPin = "93899989";
        public const string LtcCheckFollowUpPin = "93899986";
        public const string AnnualMedsCheckHospitalDischargeFollowUpPin = "93899981";
        public const string AnnualMedsCheckPhysicianReferralFollowUpPin = "93899983";
        public const string AnnualMedsCheckHospitalAdmissionFollowUpPin = "93899984";
        public const string OpinionNotFilled = "93899991";
        public const string OpinionNochangeRx = "93899992";
        public const string OpinionchangeRx = "93899993";
    }
}
