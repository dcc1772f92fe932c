/*
 * Code-behind for the batch time-slot creation view; once loaded, it focuses the start date picker
 * and scrolls the allowed-type list back to its top.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    /// <summary>
    /// Interaction logic for BatchCreateTimeSlotView.xaml
    /// </summary>
    public partial class BatchCreateTimeSlotView : UserControl
    {
        public BatchCreateTimeSlotView()
        {
            this.InitializeComponent();
            this.Loaded += (o, _) =>
            {
                this.StartDateDatePicker.Focus();
                this.AllowedTypeScrollViewer.ScrollToHome();
            };
        }
    }
}
