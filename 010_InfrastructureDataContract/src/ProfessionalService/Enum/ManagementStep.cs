/*
 * Steps 0 to 3 of a management sequence, with InitialMeeting as the default.
 */
namespace Infrastructure.DataContract.ProfessionalService.Enum  {
    public enum ManagementStep  {
        InitialMeeting = 0,
        FollowUpMeeting,
        StopSupport,
        StepOther
    }
}
