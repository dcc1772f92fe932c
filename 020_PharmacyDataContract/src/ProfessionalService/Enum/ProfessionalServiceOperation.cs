/*
 * Professional service operations; Creation is 0 and therefore the default value.
 */
namespace Pharmacy.DataContract.ProfessionalService.Enum
{
    public enum ProfessionalServiceOperation
    {
        Creation,
        Modification,
        Display,
        RxConsultActionGet
    }
}
