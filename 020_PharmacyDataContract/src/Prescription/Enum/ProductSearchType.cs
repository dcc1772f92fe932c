/*
 * Selects a product search by BrandName 0 or Ingredient 1.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum ProductSearchType : short
    {
        BrandName,
        Ingredient
    }
}
