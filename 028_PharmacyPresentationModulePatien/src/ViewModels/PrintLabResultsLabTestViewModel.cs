using Pharmacy.Presentation.Container;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Container for a lab test in the Print Lab Results Parameters.
    /// </summary>
    public class PrintLabResultsLabTestViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Holds the value for lab test name
        /// </summary>
        private string _labTestName;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the lab test should be included or not when printing
        /// </summary>
        private bool _isChecked;

        #endregion

        #region Constructor

        public PrintLabResultsLabTestViewModel()
            : base(typeof(PrintLabResultsLabTestViewModel).Name)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set once when the row is created. It raises no change notification because the
        /// identifier is never rebound.
        /// </summary>
        public Guid LabTestUniqueId { get; set; }

        public string LabTestName
        {
            get { return _labTestName; }
            set
            {
                _labTestName = value;

                RaisePropertyChanged(() => LabTestName);
            }
        }

        /// <summary>
        /// The parent view model listens for this change notification to enable or disable its
        /// Print command.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;

                RaisePropertyChanged(() => IsChecked);
            }
        }

        #endregion
    }
}
