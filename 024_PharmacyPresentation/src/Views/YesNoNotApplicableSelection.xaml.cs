/*
 * Code-behind for a user control whose constructor only loads its XAML markup and adds no logic.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for YesNoNotApplicableSelection.xaml
    /// </summary>
    public partial class YesNoNotApplicableSelection : UserControl
    {
        public YesNoNotApplicableSelection()
        {
            InitializeComponent();
        }
    }
}
