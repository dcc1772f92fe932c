/*
 * Code-behind for a refund work-order control. After the XAML tree is built, it attaches a view
 * model from ViewModelCreator. Once the control is loaded, it moves keyboard focus to the first
 * focusable element inside it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.ViewModels;


namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for RefundWorkOrderView.xaml
    /// </summary>
    public partial class RefundWorkOrderView : UserControl
    {
        public RefundWorkOrderView()
        {
            InitializeComponent();

            this.DataContext = ViewModelCreator.TryCreate<RefundWorkOrderViewModel>();

            Loaded += (a, b) =>
            {
                // The focus move is queued on the dispatcher, so it runs after the Loaded handler
                // has returned rather than inside it.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
        }
    }
}
