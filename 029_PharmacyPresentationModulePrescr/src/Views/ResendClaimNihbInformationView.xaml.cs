/*
 * Gives the view a view model from ViewModelCreator.TryCreate and, once loaded, moves keyboard
 * focus to the first focusable element inside it.
 */
using System.Windows.Input;
using Infrastructure.WPF.ViewPortContentPanelControl;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for ResendClaimNihbInformationView.xaml
    /// </summary>
    public partial class ResendClaimNihbInformationView 
    {
        public ResendClaimNihbInformationView()
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads already see the view model.
            DataContext = ViewModelCreator.TryCreate<ResendClaimNihbInformationViewModel>();
            InitializeComponent();
            Loaded += (a, b) =>
                    Dispatcher.BeginInvoke(new System.Action(() => MoveFocus(new TraversalRequest(FocusNavigationDirection.First))));
        }
    }
}
