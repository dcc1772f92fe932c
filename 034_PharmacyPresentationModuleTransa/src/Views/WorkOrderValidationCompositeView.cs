/*
 * Code-behind for a composite validation control. After the XAML tree is built, it attaches its
 * view model. On each Loaded event, it queues a scroll of its ScrollViewer back to the top.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderValidationCompositeView.xaml
    /// </summary>
    public partial class WorkOrderValidationCompositeView : UserControl
    {
        public WorkOrderValidationCompositeView()
        {
            InitializeComponent();

            this.DataContext = ViewModelCreator.TryCreate<WorkOrderValidationCompositeViewModel>();

            Loaded += (a, b) =>
            {
                // Queued on the dispatcher, so the scroll runs after the Loaded handler returns
                // and the view opens at the top.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ScrollViewer.ScrollToHome();
                }));
            };
        }
    }
}
