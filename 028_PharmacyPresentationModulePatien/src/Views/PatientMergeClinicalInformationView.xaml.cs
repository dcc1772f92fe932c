using System;
using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Represents the view for clinical information differences.
    /// </summary>
    public partial class PatientMergeClinicalInformationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMergeClinicalInformationView"/> class.
        /// </summary>
        public PatientMergeClinicalInformationView()
        {
            InitializeComponent();
            // Focus is queued through the dispatcher so it runs after the Loaded pass finishes; a
            // direct Focus call inside Loaded can be overridden by later layout work. ButtonMerge
            // is set as the default focus.
            Loaded += (s, e) => Dispatcher.BeginInvoke(new Action(() => this.ButtonMerge.Focus()));
            DataContext = ViewModelCreator.TryCreate<PatientMergeClinicalInformationViewModel>();
        }
    }
}
