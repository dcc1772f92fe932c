/*
 * Only builds the popup's XAML content; unlike the other views, it assigns no DataContext itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public partial class TimeSlotLockedPopupView
    {
        public TimeSlotLockedPopupView()
        {
            InitializeComponent();
        }
    }
}
