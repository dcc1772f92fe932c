/*
 * Code-behind for a WPF user control with no logic of its own; everything it shows comes from its
 * XAML.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Infrastructure.WPF.ViewPortContentPanelControl;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for PrescriptionExternalCommunicationView.xaml
    /// </summary>
    public partial class PrescriptionExternalCommunicationView : UserControl
    {
        public PrescriptionExternalCommunicationView()
        {
            // Parses and attaches the XAML content when the view is constructed.
            this.InitializeComponent();
        }
    }
}
