namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// What the user chose on a sign-off request.
    /// </summary>
    public enum SignOffUserSelection
    {
        UserAccepts = 0,
        UserWantsToModifyCounterProposal = 1,
        UserRefuseRequest = 2
    }
}
