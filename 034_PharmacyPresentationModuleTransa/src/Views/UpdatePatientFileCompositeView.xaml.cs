/*
 * The view creates its own view model when it is constructed. Whenever a ScrollViewer's visibility
 * changes, it moves keyboard focus to the first focusable element.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    ///     Interaction logic for UpdatePatientFileCompositeView.xaml
    /// </summary>
    public partial class UpdatePatientFileCompositeView
    {
        public UpdatePatientFileCompositeView()
        {
            InitializeComponent();

            // DataContext is set to whatever ViewModelCreator.TryCreate returns for
            // UpdatePatientFileCompositeViewModel.
            DataContext = ViewModelCreator.TryCreate<UpdatePatientFileCompositeViewModel>();
        }

        private void ScrollViewer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This runs on both showing and hiding, since e is not checked, and the dispatcher
            // defers the focus move until after this handler returns.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }
    }
}
