/*
 * Code-behind for a WPF user control whose only logic is loading its markup-defined layout when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Pharmacy.Presentation;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class CarePlanSearchAutoCompleteBoxView : UserControl
    {
        public CarePlanSearchAutoCompleteBoxView()
        {
            InitializeComponent();
        }
    }
}
