/*
 * WPF user control that loads its XAML layout, then sets its data context to a view model created
 * by a helper.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class RecurringTaskItemQuestionView : UserControl
    {
        public RecurringTaskItemQuestionView()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so the XAML bindings resolve against this view
            // model.
            DataContext = ViewModelCreator.TryCreate<RecurringTaskItemQuestionViewModel>();
        }
    }
}
