using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// This view displays the details of the current group.
    /// </summary>
    public partial class GroupDetailsView : UserControl
    {
        public GroupDetailsView()
        {
            // Display only: every binding reads a CurrentGroup property from the inherited
            // DataContext.
            InitializeComponent();
        }
    }
}
