/*
 * Names three kinds of claim group item; Prescription, value 0, is the default that CustomAction
 * uses when no type is passed.
 */
namespace Infrastructure.DataContract.Workflow.Enums
{
    public enum ClaimGroupItemType
    {
        Prescription = 0,
        ProfessionalService = 1,
        Workflow = 2
    }
}
