/*
 * Code-behind for an item-selection control. It attaches its view model before building the XAML
 * tree. Once loaded, it moves focus to the first focusable element and scrolls its ScrollViewer
 * back to the top.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Infrastructure.WPF;


namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderSelectItemView.xaml
    /// </summary>
    public partial class WorkOrderSelectItemView : UserControl
    {
        public WorkOrderSelectItemView()
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads already find the view model.
            this.DataContext = ViewModelCreator.TryCreate<WorkOrderSelectItemViewModel>();
            InitializeComponent();

            Loaded += (a, b) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    // The scroll runs after the focus move, so the view opens at its top-left
                    // position.
                    ScrollViewer.ScrollToHome();
                }));
            };
        }
    }
}
