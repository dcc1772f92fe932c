/*
 * WPF code-behind that loads the control's markup and redraws the clinical problem grid's rows
 * each time that grid is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientClinicalInformationView.xaml
    /// </summary>
    public partial class PatientClinicalInformationView : UserControl
    {
        public PatientClinicalInformationView()
        {
            InitializeComponent();
        }

        private void ClinicalProblemGrid_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The event fires both when the grid is hidden and when it is shown, so this check
            // limits the work to becoming visible.
            if (ClinicalProblemGrid.IsVisible)
            {
                // Refreshing rebuilds the grid's view of its items, so edits made while it was
                // hidden appear.
                ClinicalProblemGrid.Items.Refresh();
            }
        }
    }
}
