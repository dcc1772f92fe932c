using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for AgendaTooltipView.xaml
    /// </summary>
    public partial class AgendaTooltipView : UserControl
    {
        /// <summary>
        /// Sets no DataContext here; it comes from parent or XAML.
        /// </summary>
        public AgendaTooltipView()
        {
            InitializeComponent();
        }
    }
}
