/*
 * Step in message polling; None, value 0, is the default.
 */
namespace Pharmacy.DataContract.DIS
{
    public enum MessageAction
    {
        None = 0,
        StartPoll = 1,
        GetNext = 2,
        EndPoll = 3,
        EndPollNoDelete = 4
    }
}
