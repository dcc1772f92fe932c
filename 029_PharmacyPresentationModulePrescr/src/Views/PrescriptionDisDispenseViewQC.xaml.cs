/*
 * Code-behind for a WPF user control that scrolls the dispenses grid back to the top on every
 * visibility change and, once the grid loads, makes one column recompute its automatic width.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisDispenseViewQC.xaml
    /// </summary>
    public partial class PrescriptionDisDispenseViewQC : UserControl
    {
        public PrescriptionDisDispenseViewQC()
        {
            InitializeComponent();

            this.DispensesGrid.Loaded += new RoutedEventHandler(DispensesGrid_Loaded);

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(PrescriptionDisDispenseViewQC_IsVisibleChanged);
        }

        void PrescriptionDisDispenseViewQC_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DispensesGridScrollViewer.ScrollToTop();
        }

        void DispensesGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var pickupDateIndex = EHRQCDispenseDrugAndStrength.DisplayIndex;

            // A negative display index means the column is not placed in the grid yet, so there is
            // nothing to resize.
            if (pickupDateIndex < 0)
            {
                return;
            }

            var pickupDateColumn = DispensesGrid.Columns[pickupDateIndex];

            if (pickupDateColumn != null)
            {
                // Collapsing to zero and running a layout pass before restoring Auto makes the
                // grid measure the column again against its loaded cells.
                pickupDateColumn.Width = 0;

                DispensesGrid.UpdateLayout();

                pickupDateColumn.Width = DataGridLength.Auto;

                DispensesGrid.UpdateLayout();
            }
        }
    }
}
