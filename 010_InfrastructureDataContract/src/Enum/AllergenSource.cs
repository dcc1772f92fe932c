/*
 * An int-backed two-way choice. Ingredient is 0, so it is the default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum AllergenSource : int
    {
        Ingredient = 0,
        Medication = 1
    }
}
