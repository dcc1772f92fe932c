/*
 * Code-behind for the price code search control; it only loads its markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PriceCodeSearchView.xaml
    /// </summary>
    public partial class PriceCodeSearchView : UserControl
    {
        public PriceCodeSearchView()
        {
            this.InitializeComponent();
        }
    }
}
