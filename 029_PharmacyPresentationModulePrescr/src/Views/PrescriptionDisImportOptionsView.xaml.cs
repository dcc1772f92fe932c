/*
 * Code-behind for the dispense import options panel: once loaded it puts keyboard focus in the
 * signature text box, and whenever its visibility changes it scrolls both instruction viewers back
 * to the top.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisImportOptionsView.xaml
    /// </summary>
    public partial class PrescriptionDisImportOptionsView : UserControl
    {
        public PrescriptionDisImportOptionsView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher rather than run directly, so Focus is called after the
                // Loaded handling finishes.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    RxSigTextBox.Focus();
                }));
            };

            IsVisibleChanged += PrescriptionDisImportOptionsView_IsVisibleChanged;
        }

        private void PrescriptionDisImportOptionsView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisibleChanged fires on both showing and hiding, so the reset happens either way
            // and the panel always reappears scrolled to the top.
            DispenseInstructionScrollViewer.ScrollToTop();
            DosageInstructionScrollViewer.ScrollToTop();
        }
    }
}
