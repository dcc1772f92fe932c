using System;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.QC
{
    /// <summary>
    /// Holds the state of the DisDosageInstructionItemViewModelQc
    /// </summary>
    public class DisDosageInstructionItemViewModelQC : DisDosageInstructionItemViewModel
    {
        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DisDosageInstructionItemViewModelQC" /> class.
        /// </summary>
        /// <param name="controllerFactory">The controller factory.</param>
        public DisDosageInstructionItemViewModelQC(Func<ICdmDataHandler> controllerFactory)
            : base(controllerFactory)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The QC dosage rows never show the product composition.
        /// </summary>
        public override bool IsDosageProductCompositionVisible
        {
            get { return false; }
        }
        #endregion
    }
}
