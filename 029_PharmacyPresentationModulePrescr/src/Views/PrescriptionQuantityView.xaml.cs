using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionQuantityView.
    /// </summary>
    public partial class PrescriptionQuantityView
    {
        /// <summary>
        /// Initializes a new instance of the PrescriptionQuantityView class.
        /// </summary>
        public PrescriptionQuantityView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Here when the focus on KeyboardNavigationContainer changed, we update some controls accordingly.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">The data related to this event.</param>
        private void KeyboardNavigationContainer_OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // These three boxes are tab stops only while focus is already inside the container.
            // Tabbing from outside skips them, but once one is entered, Tab moves between them.
            if (KeyboardNavigationContainer.IsKeyboardFocusWithin)
            {
                NextQtyIssuedTextBox.IsTabStop = true;
                NextDaysSupplyTextBox.IsTabStop = true;
                MinimumRefillIntervalTextBox.IsTabStop = true;
            }
            else
            {
                NextQtyIssuedTextBox.IsTabStop = false;
                NextDaysSupplyTextBox.IsTabStop = false;
                MinimumRefillIntervalTextBox.IsTabStop = false;
            }
        }

        /// <summary>
        /// On the Quantity Issued IsEnabled change, if the focus is in it,
        /// and if it is disabled, focus is set on the DaysSupplyTextBox if it is enabled.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">The data related to this event.</param>
        private void QtyissuedTextBox_OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            
            // We need to change focus if the QtyissuedTextBox has the keyboard focus,
            // if it becomes disabled and the DaysSupplyTextBox is enabled
            if (QtyissuedTextBox.IsFocused && !(bool)e.NewValue && DaysSupplyTextBox.IsEnabled)
            {
                // Focus moves only when the quantity box is being disabled (NewValue false) while
                // it holds focus. Otherwise focus would stay on a control the user can no longer
                // edit. If DaysSupplyTextBox is also disabled, focus is left where it is.
                DaysSupplyTextBox.Focus();
            }
        }
    }
}
