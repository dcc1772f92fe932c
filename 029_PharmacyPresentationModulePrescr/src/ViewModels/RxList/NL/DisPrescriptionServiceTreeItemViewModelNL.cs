using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList.NL
{
    /// <summary>
    /// Holds the state of the DisPrescriptionServiceTreeItemViewModelNL.
    /// </summary>
    internal class DisPrescriptionServiceTreeItemViewModelNL : DisPrescriptionServiceTreeItemViewModel
    {
        
        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DisPrescriptionServiceTreeItemViewModelNL" /> class.
        /// </summary>
        /// <param name="cdmDataHandler">The CDM data handler.</param>
        public DisPrescriptionServiceTreeItemViewModelNL(ICdmDataHandler cdmDataHandler)
            : base(cdmDataHandler)
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether [service date is visible].
        /// </summary>
        /// <value><c>true</c> if [service date is visible]; otherwise, <c>false</c>.</value>
        protected override bool IsServiceDateVisible
        {
            // The NL variant always shows the service date, whatever the base class would decide.
            get { return true; }
        }
        #endregion
    }
}
