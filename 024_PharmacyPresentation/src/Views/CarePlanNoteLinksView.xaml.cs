/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for CarePlanNoteLinksView.xaml
    /// </summary>
    public partial class CarePlanNoteLinksView : UserControl
    {
        public CarePlanNoteLinksView()
        {
            InitializeComponent();
        }
    }
}
