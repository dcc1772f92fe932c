/*
 * Code-behind that attaches the provider-management view model and, once loaded, moves focus to
 * the control that follows Cancel in tab order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for RxManageProviderView.xaml
    /// </summary>
    public partial class RxManageProviderView : UserControl
    {
        public RxManageProviderView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<RxManageProviderViewModel>();
            Loaded += (sender, args) =>
            {
                // Focus is moved relative to CancelButton, so it lands on the next tab stop rather
                // than on Cancel itself.
                Dispatcher.BeginInvoke(new Action(() => { CancelButton.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); }));
            };
        }
    }
}
