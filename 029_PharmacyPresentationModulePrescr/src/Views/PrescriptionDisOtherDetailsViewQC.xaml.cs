using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisOtherDetailsViewQC : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisOtherDetailsViewQC()
        {
            // Loads the XAML. The row-detail template names
            // EHRQCIssuesOtherDetailExpander_GotFocus, so renaming the handler must match there.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// to make sure that the outer expander stays opened if it is still in focus
        /// </summary>
        private void EHRQCIssuesOtherDetailExpander_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // GotFocus bubbles, but sender is the Expander the handler is attached to, even when
            // focus lands on a child.
            var expander = (Expander)sender;
            if(!expander.IsExpanded)
                expander.IsExpanded = true;
        }
    }
}
