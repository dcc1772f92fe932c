/*
 * Contract for a read-only ingredient line, with every value, including the quantity, exposed as a
 * string.
 */
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IDisIngredientItemViewModel
    {
        string IngredientQuantity { get; }
        string IngredientName { get; }
        string IngredientDin { get; }
        string IngredientExceptionCode { get; }
        string IngredientExceptionText { get; }
    }
}
