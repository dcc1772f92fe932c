/*
 * WPF code-behind for a user control whose layout lives in its paired XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionLinksView.xaml
    /// </summary>
    public partial class PrescriptionLinksView : UserControl
    {
        public PrescriptionLinksView()
        {
            // Loads the XAML-defined content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
