/*
 * Code-behind for a list user control whose only job is to set its data context.
 */
using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupsListCompositeView : UserControl
    {
        public GroupsListCompositeView()
        {
            InitializeComponent();

            // This view uses TryCreate without the model factory that GroupCompositeView uses.
            this.DataContext = ViewModelCreator.TryCreate<GroupsListCompositeViewModel>();
        }
    }
}
