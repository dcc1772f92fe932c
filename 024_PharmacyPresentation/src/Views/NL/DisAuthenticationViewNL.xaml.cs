/*
 * User control that loads its XAML and uses the supplied authentication view model as its data
 * context, so its bindings resolve against that model.
 */
using Pharmacy.Presentation.ViewModel.NL;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views.NL
{
    /// <summary>
    /// Interaction logic for DISAuthenticationViewNL.xaml
    /// </summary>
    public partial class DisAuthenticationViewNL : UserControl
    {
        public DisAuthenticationViewNL(DisAuthenticationViewModelNL viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
