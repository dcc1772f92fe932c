/*
 * Three vaccination form kinds; Influenza is 0, so it is the default value.
 */
namespace Pharmacy.DataContract.Printing.Enum
{
    public enum VaccinationFormType
    {
        Influenza,
        Covid19,
        OtherVaccine,
    }
}
