/*
 * Code-behind for a WPF user control that, once loaded, queues a request to move keyboard focus to
 * the never-filled check box, but only if the transfer-in panel is visible then.
 */
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.ViewPortContentPanelControl;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionXferInView.xaml
    /// </summary>
    public partial class PrescriptionXferInView : UserControl
    {
        public PrescriptionXferInView()
        {
            InitializeComponent();
        }

        private void FocusCheckBox()
        {
            if (XFerInViewPortContentPanel.IsVisible) NeverFilledCheckBox.Focus();
        }

        private void PrescriptionXferInView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Input priority is below Loaded and Render, so the focus call runs after pending
            // layout finishes rather than inside the Loaded handler.
            Dispatcher.BeginInvoke((System.Action)FocusCheckBox, System.Windows.Threading.DispatcherPriority.Input);
        }
    }
}
