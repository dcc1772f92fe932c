namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System.Windows.Controls;

    using Pharmacy.Presentation.Module.Patient.ViewModels;
    using Pharmacy.Presentation.Helpers;
    using System.Windows.Input;
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for CarePlanTemplateManagerView.xaml
    /// </summary>
    public partial class CarePlanTemplateManagerView : UserControl
    {
        /// <summary>
        /// Manager view. Its view model comes from ViewModelCreator rather than from XAML.
        /// </summary>
        public CarePlanTemplateManagerView()
        {
            // Assigned before InitializeComponent so XAML bindings resolve against the view model
            // from the start.
            this.DataContext = ViewModelCreator.TryCreate<CarePlanTemplateManagerViewModel>();
            this.InitializeComponent();

            // Set the initial focus.
            this.Loaded += (a, b) => this.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        // Move focus to the first focusable element in the view.
                        this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    }));
        }
    }
}
