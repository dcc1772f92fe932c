/*
 * Command keywords; as consts, their values are compiled into callers, so changing one requires
 * rebuilding them.
 */
namespace Pharmacy.Dispensing.ScriptPro.Constants
{
    public static class ScriptProMessage
    {
        public const string Fill = "FILL";
        public const string Cancel = "CANCEL";
        public const string DoctorAuthorization = "DRAUTH";
        public const string InsurancerAuthorization = "INSAUTH";
    }
}
