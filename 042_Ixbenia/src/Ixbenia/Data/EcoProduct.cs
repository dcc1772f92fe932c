/*
 * Plain product record with Din, name and decimal quantity, listed in
 * EcoPrescriptionViewModel.Products.
 */
namespace Ixbenia.Data
{
    public class EcoProduct
    {
        public string Din { get; set; }

        public string Name { get; set; }

        public decimal Quantity { get; set; }
    }
}
