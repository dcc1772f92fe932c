/*
 * Code-behind for a WPF user control that builds its XAML content on construction and, when
 * loaded, queues FocusCheckBox on the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionXferView.xaml
    /// </summary>
    public partial class PrescriptionXferView : UserControl
    {
        public PrescriptionXferView()
        {
            InitializeComponent();
        }

        private void FocusCheckBox()
        {
        }

        private void PrescriptionXferView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Queuing at Input priority lets the call run after pending higher-priority dispatcher
            // work, such as layout and rendering, has finished.
            Dispatcher.BeginInvoke(new Action(FocusCheckBox),DispatcherPriority.Input);
        }
    }
}
