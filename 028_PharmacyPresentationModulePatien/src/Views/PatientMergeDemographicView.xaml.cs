using System;
using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Represents the view for presenting differences in demographic information
    /// between the source patient and the destination patient of a merge.
    /// </summary>
    public partial class PatientMergeDemographicView : UserControl
    {
        /// <summary>
        /// Creates an instance of <see cref="PatientMergeDemographicView"/>.
        /// </summary>
        public PatientMergeDemographicView()
        {
            InitializeComponent();
            
            // Focus is deferred to the dispatcher so Next receives it after loading completes,
            // letting Enter advance the merge at once.
            Loaded += (s, e) => Dispatcher.BeginInvoke(new Action(() => this.ButtonMergeNext.Focus()));
            
            // Set after the Loaded handler, but the bindings only resolve once this DataContext is
            // assigned.
            DataContext = ViewModelCreator.TryCreate<PatientMergeDemographicViewModel>();
        }
    }
}
