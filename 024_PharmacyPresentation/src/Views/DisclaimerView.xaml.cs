/*
 * Window that loads its XAML and binds to the disclaimer view model passed in.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    public partial class DisclaimerView : Window
    {
        public DisclaimerView(DisclaimerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
