/*
 * Single buttons that a workflow message can carry; Ok is 0.
 */
namespace Pharmacy.DataContract.Workflow
{
    public enum WorkflowMessageButton
    {
        Ok = 0,
        Yes,
        No,
    }
}
