namespace Pharmacy.Presentation.Module.Prescription.Views
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class PrescriptionDispensesEditorViewQC : UserControl
    {
        public PrescriptionDispensesEditorViewQC()
        {
            // Creates the named tab control and scroll viewer that the visibility handler uses.
            this.InitializeComponent();

            // handler to manage the content of the tabs in the dispense editor
            this.IsVisibleChanged += this.PrescriptionDispensesEditor_IsVisibleChanged;
        }

        /// <summary>
        /// Resets the tab view of the dispense editor whenever its visibility changes so that the first tab is shown and the instructions are scrolled to the top.
        /// </summary>
        private void PrescriptionDispensesEditor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler runs on both show and hide, since e.NewValue is not checked, so the
            // first tab is always restored.
            this.PrescriptionDispenseEditor.SelectedIndex = 0;                
            this.DispensesInstructionScrollViewer.ScrollToTop();
        }
    }
}
