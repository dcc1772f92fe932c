/*
 * Sets its DataContext to a PatientSearchDisViewModel obtained from ViewModelCreator. On every
 * visibility change it either moves keyboard focus to the next focusable element when shown, or
 * runs the view model's Reset command when hidden.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.Module.Patient.ViewModels;

using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    ///     Interaction logic for PatientSearchDisView
    /// </summary>
    public partial class PatientSearchDisView : UserControl
    {
        public PatientSearchDisView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<PatientSearchDisViewModel>();

            IsVisibleChanged += UserControlIsVisibleChanged;
        }

        private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                Action action = () => { MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); };

                // Queued at Input priority so that the focus move runs after the newly shown
                // control has been laid out.
                Dispatcher.BeginInvoke(action, DispatcherPriority.Input);
            }
            else
            {
                // A null DataContext casts to null and skips the reset, but a DataContext of any
                // other type throws here.
                var vm = (PatientSearchDisViewModel)DataContext;

                if (vm == null) return;

                vm.Reset.Execute();
            }
        }
    }
}
