/*
 * Create is 0, so a default value means Create; None is 3.
 */
namespace Pharmacy.DataContract.ProfessionalService
{
    public enum ActionRequest
    {
        Create,
        Update,
        Delete,
        None
    }
}
