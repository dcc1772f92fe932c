/*
 * Declares the patient-level dispensing option grid contract. It combines the general dispensing
 * option grid, language awareness and the patient detail composite child role, and adds read-only
 * access to the compliance pack preparation fee settings and the selected fee option.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Common;
using Unity;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Every member added here is get-only, so callers can read the fee settings but can change
    /// them only through the implementing view model. Both fee values are nullable, so callers must
    /// handle null.
    /// </summary>
    public interface IPatientDispensingOptionGridViewModel : IDispensingOptionGridViewModel, ILanguageAware, IPatientDetailCompositeChildViewModel
    {
        /// <summary>
        /// Gets the CompliancePackPreparationFee
        /// </summary>
        decimal? CompliancePackPreparationFee { get; }

        /// <summary>
        /// Gets the CompliancePackPreparationFeeType
        /// </summary>
        CompliancePackPreparationFeeType? CompliancePackPreparationFeeTypeValue { get; }

        /// <summary>
        /// Gets if the CompliancePackPreparationFee should be read only
        /// </summary>
        Boolean IsCompliancePackPreparationFeeAtPatientFile { get; }

        /// <summary>
        /// Gets the selected fee options
        /// </summary>
        DispensingOptionFees SelectedFeeOption { get; }
    }
}
