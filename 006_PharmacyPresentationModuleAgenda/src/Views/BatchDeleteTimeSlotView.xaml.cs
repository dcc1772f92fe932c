/*
 * Code-behind for the batch time-slot deletion view, which only moves keyboard focus to the start
 * date picker once the view has loaded.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    /// <summary>
    /// Interaction logic for BatchDeleteTimeSlotView.xaml
    /// </summary>
    public partial class BatchDeleteTimeSlotView : UserControl
    {
        public BatchDeleteTimeSlotView()
        {
            InitializeComponent();
            this.Loaded += (o, _) =>
            {
                this.StartDateDatePicker.Focus();
            };
        }
    }
}
