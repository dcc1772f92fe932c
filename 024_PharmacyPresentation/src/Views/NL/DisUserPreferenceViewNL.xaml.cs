/*
 * Window for user preferences that loads its XAML and binds to the supplied preference view model,
 * with no further code-behind logic.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using EO.Wpf;
using Pharmacy.Presentation.ViewModel.NL;
using Pharmacy.Presentation.Views.NL.Resources;

namespace Pharmacy.Presentation.Views.NL
{
    public partial class DisUserPreferenceViewNL : Window
    {
        public DisUserPreferenceViewNL(DisUserPreferenceViewModelNL disUserPreferenceViewModel)
        {
            InitializeComponent();
            DataContext = disUserPreferenceViewModel;
        }
    }
}
