/*
 * Loads the similar-patient markup and focuses its close button after each Loaded event.
 */
using System;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class SimilarPatientView
    {
        public SimilarPatientView()
        {
            InitializeComponent();
            Loaded += (sender, e) => Dispatcher.BeginInvoke(new Action(() => CloseButton.Focus()));
        }
    }
}
