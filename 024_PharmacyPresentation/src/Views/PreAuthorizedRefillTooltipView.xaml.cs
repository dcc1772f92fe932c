/*
 * Code-behind for a tooltip view whose constructor attaches a view model, made by the helper's
 * TryCreate, as data context before the XAML content is built.
 */
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    ///     Interaction logic for PreAuthorizedRefillTooltipView.xaml
    /// </summary>
    public partial class PreAuthorizedRefillTooltipView
    {
        public PreAuthorizedRefillTooltipView()
        {
            DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillTooltipViewModel>();
            InitializeComponent();
        }
    }
}
