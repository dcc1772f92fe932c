namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
    using static Pharmacy.Presentation.Container.Event.GridViewItemEditorEvent;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Prescription;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;

    using Container = Pharmacy.Presentation.Container;

    [TypeConverter(typeof(ViewModelConverter<PrescriptionThirdPartySettingsGridViewModel, IPrescriptionThirdPartySettingsGridViewModel>))]
    public class PrescriptionThirdPartySettingsGridViewModel : ThirdPartySettingsGridViewModelBase, IPrescriptionThirdPartySettingsGridViewModel
    {
        private PrescriptionDataContext _currentPrescription;

        public PrescriptionThirdPartySettingsGridViewModel(Func<ISpecialConsiderationsEditorViewModel> specialConsiderationsEditorViewModelFactory)
            : base(typeof(PrescriptionThirdPartySettingsGridViewModel).Name, specialConsiderationsEditorViewModelFactory)
        {
        }

        /// <summary>
        /// A new entry is tied to the current prescription; with no current prescription the link is left null.
        /// </summary>
        protected override void PrepareNewItem(ThirdPartySpecialConsiderationDataContract item)
        {
            item.PrescriptionService = CurrentPrescription?.ToDataContractBase();
        }

        protected override void AddSpecialConsiderationsEditorParameters(ViewParameterCollection parameters)
        {
            parameters.Add("ParameterSpecialConsiderationCurrentPrescription", CurrentPrescription?.ToDataContractBase());
            parameters.Add("ParameterSpecialConsiderationWrittenDate", GetWrittenDate());
        }

        #region Properties

        protected override DateTime? GetServiceDate()
        {
            return CurrentPrescription?.Detail.Identification.ServiceDate;
        }

        private DateTime? GetWrittenDate()
        {
            return CurrentPrescription?.Detail.Identification.WrittenDate;
        }

        #endregion

        public PrescriptionDataContext CurrentPrescription
        {
            get { return _currentPrescription; }
            set
            {
                _currentPrescription = value;
                // Keeps CurrentProductUniqueId in step with the prescription; Guid.Empty means
                // there is no prescription or it has no product id.
                CurrentProductUniqueId = _currentPrescription == null
                                             ? Guid.Empty
                                             : (_currentPrescription.Detail.Product.ProductUniqueId ?? Guid.Empty);
            }
        }
    }
}
