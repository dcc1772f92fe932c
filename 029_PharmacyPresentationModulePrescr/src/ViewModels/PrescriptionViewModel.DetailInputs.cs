using System;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region Detail inputs and lists

        private bool _areDetailListsLoaded;

        /// <summary>The date that the compound's expiration duration counts from: the service date, else the written date.</summary>
        private DateTime DetailProductCompoundExpirationBaseDate
        {
            get { return (DetailIdentificationServiceDate ?? DetailIdentificationWrittenDate ?? DateTime.MinValue).Date; }
        }

        /// <summary>The patient-support programs to choose from.</summary>
        public ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> DetailAdminServPatientSupportProgramSupportProgramList
        {
            get { return _detailAdminServPatientSupportProgramSupportProgramList; }
        }

        /// <summary>The chosen patient-support program.</summary>
        public Nullable<Guid> DetailAdminServPatientSupportProgramSupportProgram
        {
            get { return _detailAdminServPatientSupportProgramSupportProgram; }
            set
            {
                if (Equals(_detailAdminServPatientSupportProgramSupportProgram, value)) return;
                _detailAdminServPatientSupportProgramSupportProgram = value;
                RaisePropertyChanged("DetailAdminServPatientSupportProgramSupportProgram");
            }
        }

        /// <summary>The accounts that the Rx can be charged to.</summary>
        public ObservableConcurrentCollection<AccountViewModel> OtherDetailAccounts
        {
            get { return _otherDetailAccounts ?? (_otherDetailAccounts = new ObservableConcurrentCollection<AccountViewModel>()); }
        }

        /// <summary>The active patient's accounts, and no account, for the loaded Rx.</summary>
        private void LoadOtherDetailAccounts()
        {
            OtherDetailAccounts.Clear();
            OtherDetailAccounts.AddRange((ViewModelFactory.ApplicationContext.ActivePatient?.AccountCollection ?? new AccountDataContract[0]).Select(account => new AccountViewModel(account.UniqueId, account.Type)));
            OtherDetailAccounts.Add(new AccountViewModel());
        }

        /// <summary>
        /// The treatment types (the province's list) and the administrative services' deprescribing
        /// services, vaccines and patient-support programs (the products of their categories), read once.
        /// The three reads share one last-action queue, so each starts from the previous one's callback.
        /// </summary>
        private void LoadDetailLists()
        {
            if (_areDetailListsLoaded)
            {
                return;
            }
            _areDetailListsLoaded = true;

            _prescriptionDetailControllerLazy.Value.ReadList(
                new ReadListArgumentDataContract { Province = ViewModelFactory.ApplicationContext.ActiveProvince, StandardLists = new[] { StandardList.TreatmentType } },
                list => Dispatcher.RunInUiThread(() =>
                {
                    _detailIdentificationTreatmentTypeList = list == null ? null : list.Items;
                    RaisePropertyChanged("DetailIdentificationTreatmentTypeList");
                }, DispatcherPriority.Normal));

            LoadDetailAdminServProducts(ProductCategory.Deprescribing, _detailAdminServDeprescribingAdminDeprescribingServiceList,
                () => LoadDetailAdminServProducts(ProductCategory.VaccineAdministration, _detailAdminServVaccineAdministeredVaccineList,
                    () => LoadDetailAdminServProducts(ProductCategory.PatientSupportProgram, _detailAdminServPatientSupportProgramSupportProgramList, null)));
        }

        /// <summary>Fills an administrative service's list with the products of its category, then starts the next read.</summary>
        private void LoadDetailAdminServProducts(ProductCategory productCategory, ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> list, Action next)
        {
            _prescriptionProductCategoryControllerLazy.Value.ReadAllByProductCategories(new[] { productCategory },
                products => Dispatcher.RunInUiThread(() =>
                {
                    list.Clear();
                    list.AddRange(products ?? Enumerable.Empty<ReadAllByProductCategoriesResultDataContract>());
                    next?.Invoke();
                }, DispatcherPriority.Normal));
        }

        /// <summary>The loaded Rx's pack description, read with its product pack.</summary>
        private void LoadDetailProductProductPackDescriptionText()
        {
            DetailProductProductPackDescriptionText = null;
            if (_currentPrescriptionDataContext == null || DetailProductProductPackUniqueId == Guid.Empty)
            {
                return;
            }

            _prescriptionDetailControllerLazy.Value.GetPrescriptionDetail(
                new ReloadPrescriptionDetailParam { ProductPackUniqueId = DetailProductProductPackUniqueId, Language = ViewModelFactory.ApplicationContext.ActivePatientLanguage },
                result => Dispatcher.RunInUiThread(() => DetailProductProductPackDescriptionText = result == null || result.ProductPack == null ? null : result.ProductPack.PackFullDescription, DispatcherPriority.Normal));
        }

        /// <summary>The loaded Rx's transfer out: its completion, the receiving pharmacy's fax and DIS location, and its date.</summary>
        private void LoadTransferTransferOut(RxTransferDataContext transfer)
        {
            var transferOut = transfer == null ? null : transfer.TransferOut;
            TransferTransferOutComplete = transferOut != null && transferOut.Complete;
            TransferTransferOutEstablishmentFaxNumber = transferOut == null ? null : transferOut.EstablishmentFaxNumber;
            TransferTransferOutTransferDate = transferOut == null ? default(DateTime) : transferOut.TransferDate;
            TransferTransferOutEstablishmentDisLocationId = transferOut == null ? null : transferOut.EstablishmentDisLocationId;
        }

        /// <summary>The transfer out's inputs go back to the loaded Rx's transfer before a save.</summary>
        private RxTransferDataContext AssignTransferTransferOut(RxTransferDataContext transfer)
        {
            if (transfer != null && transfer.TransferOut != null)
            {
                transfer.TransferOut.Complete = TransferTransferOutComplete;
                transfer.TransferOut.EstablishmentFaxNumber = TransferTransferOutEstablishmentFaxNumber;
                transfer.TransferOut.TransferDate = TransferTransferOutTransferDate;
                transfer.TransferOut.EstablishmentDisLocationId = TransferTransferOutEstablishmentDisLocationId;
            }
            return transfer;
        }

        #endregion
    }
}
