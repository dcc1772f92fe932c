/*
 * Selectable item for one prescription, owning a product list that internal code edits through
 * Addproduct and Removeproduct.
 */
using System.Collections.Generic;
using System.Windows;

namespace Ixbenia.ViewModel
{
    public class EcoPrescriptionViewModel : EcoItemViewModel
    {
        public IList<Data.EcoProduct> Products { get; private set; } = new List<Data.EcoProduct>();

        public EcoPrescriptionViewModel(int prescriptionIndex) : base(prescriptionIndex)
        {
        }

        internal void Addproduct(Data.EcoProduct ecoPrescriptionProduct)
        {
            Products.Add(ecoPrescriptionProduct);
        }

        internal void Removeproduct(Data.EcoProduct ecoPrescriptionProduct)
        {
            // Removes only the first match, compared by reference because EcoProduct does not
            // override Equals.
            Products.Remove(ecoPrescriptionProduct);
        }
    }
}
