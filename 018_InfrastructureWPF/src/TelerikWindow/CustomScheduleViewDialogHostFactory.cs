/*
 * Factory that opens every schedule view dialog in a new WindowDialogHost window with
 * SchedulerDialog content, whatever dialog type is requested.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace Infrastructure.WPF.TelerikWindow
{
    public class CustomScheduleViewDialogHostFactory : ScheduleViewDialogHostFactory
    {
        protected override IScheduleViewDialogHost CreateNew(ScheduleViewBase scheduleView, DialogType dialogType)
        {
            return new WindowDialogHost() { Content = new SchedulerDialog(), ScheduleView = scheduleView };
        }
    }
}
