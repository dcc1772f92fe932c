/*
 * Code-behind for a user control that, once loaded, puts keyboard focus on its dispense date
 * picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchRefillParametersView : UserControl
    {
        public GroupBatchRefillParametersView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so Focus is called after the Loaded event has finished.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.DispenseDatePicker.Focus();

                }));
            };
        }
    }
}
