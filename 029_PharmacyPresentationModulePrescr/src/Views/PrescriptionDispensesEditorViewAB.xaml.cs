/*
 * Code-behind for a WPF user control; its layout, bindings and behaviour are declared in the
 * paired XAML, not here.
 */
using System.Windows.Controls;
using Infrastructure.WPF.ViewPortContentPanelControl;
using Microsoft.Practices.Prism.Regions;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDispensesEditorViewAB.xaml
    /// </summary>
    public partial class PrescriptionDispensesEditorViewAB : UserControl
    {
        public PrescriptionDispensesEditorViewAB()
        {
            // Named elements from the XAML stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
