namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Data;
    using System.Windows.Threading;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.ProfessionalService;
    using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
    using static Pharmacy.Presentation.Container.Event.GridViewItemEditorEvent;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Professional;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;

    using Container = Pharmacy.Presentation.Container;

    [TypeConverter(typeof(ViewModelConverter<ClinicalServiceThirdPartySettingsGridViewModel, IClinicalServiceThirdPartySettingsGridViewModel>))]
    public class ClinicalServiceThirdPartySettingsGridViewModel : ThirdPartySettingsGridViewModelBase, IClinicalServiceThirdPartySettingsGridViewModel
    {
        private ProfessionalServiceDataContract _currentClinicalService;

        public ClinicalServiceThirdPartySettingsGridViewModel(Func<ISpecialConsiderationsEditorViewModel> specialConsiderationsEditorViewModelFactory)
            : base(typeof(ClinicalServiceThirdPartySettingsGridViewModel).Name, specialConsiderationsEditorViewModelFactory)
        {
        }

        protected override DateTime? GetServiceDate()
        {
            return CurrentClinicalService?.ServiceDate;
        }

        public ProfessionalServiceDataContract CurrentClinicalService
        {
            get { return _currentClinicalService; }
            set
            {
                _currentClinicalService = value;
                // Keeps CurrentProductUniqueId in step with the clinical service; Guid.Empty means
                // there is no service or it has no product.
                CurrentProductUniqueId = _currentClinicalService?.ProductUniqueId ?? Guid.Empty;
            }
        }

        /// <summary>
        /// The patient's cards and their third parties, given to the editors.
        /// </summary>
        public Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdParties { get; set; }

        /// <summary>
        /// Shows the special considerations of the clinical service.
        /// </summary>
        public void LoadSpecialConsiderationCollection(ThirdPartySpecialConsiderationDataContract[] thirdPartySpecialConsiderations)
        {
            AssignCollection(thirdPartySpecialConsiderations ?? new ThirdPartySpecialConsiderationDataContract[0]);
            Items = new ListCollectionView(Binding);
        }
    }
}
