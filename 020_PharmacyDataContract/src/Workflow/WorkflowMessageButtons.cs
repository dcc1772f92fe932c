/*
 * Button sets for a message: Ok alone is 0, YesNo is 1.
 */
namespace Pharmacy.DataContract.Workflow
{
    public enum WorkflowMessageButtons
    {
        Ok = 0,
        YesNo,
    }
}
