/*
 * Names the four states of a claim group item, with explicit values 0 to 3.
 */
namespace Infrastructure.DataContract.Workflow.Enums
{
    public enum ClaimGroupItemState
    {
        Processing = 0,
        Claimed = 1,
        ReadyToPrint = 2,
        Done = 3
    }
}
