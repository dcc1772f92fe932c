/*
 * Defines the grid view model for third-party special considerations. It holds the bound rows, a
 * collection view over them, the current row, an editor view model and the current product id, and
 * it offers create and delete commands. Rows are loaded from an array of data contracts, added one
 * at a time, turned back into contracts, and shown or created against a map of patient cards to
 * third parties. Two Func events let an outside handler answer with a bool when a row is created
 * or when the contract array is updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IThirdPartySettingsGridViewModel
    {
        ICollectionView Items { get; set; }
        IThirdPartySettingsGridViewItemModel CurrentItem { get; set; }
        bool IsShowEditor { get; set; }
        IThirdPartySettingsEditorViewModel EditorViewModel { get; }
        Guid CurrentProductUniqueId { get; set; }

        ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> Binding { get; set; }

        ICommand CreateItemsCommand { get; }
        ICommand DeleteItemCommand { get; }

        void ExecuteAction(Action action);
        void OnLanguageChange(CultureInfo culture);
        void Delete(IThirdPartySettingsGridViewItemModel item);
        void AssignDataContractCollection(ThirdPartySpecialConsiderationDataContract[] dataContractCollection);
        /// <summary>
        /// Both flags are optional: omitting them passes validateManageDirtyRow as true and
        /// forceRefresh as false.
        /// </summary>
        void AddSpecialConsideration(ThirdPartySpecialConsiderationDataContract dataContract, bool validateManageDirtyRow = true, bool forceRefresh = false);
        ThirdPartySpecialConsiderationDataContract GetDataContract(IThirdPartySettingsGridViewItemModel gridViewItem);
        void ShowThirdParty(IThirdPartySettingsGridViewItemModel item, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList);
        void CreateDataContract(IThirdPartyGroupViewModel groupViewModel, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList);
        void ShowSpecialConsiderationsEditor(Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList, Guid? productUniqueId);
        bool HasMedicationWithCode(string medicationCode);
        void DataItemUpdated();
        /// <summary>
        /// When several handlers are attached, raising this multicast Func returns only the last
        /// handler's bool.
        /// </summary>
        event Func<IThirdPartySettingsGridViewItemModel, bool> DataModelCreatedFunc;

        event Func<ThirdPartySpecialConsiderationDataContract[], bool> DataModelItemsUpdatedFunc;

    }
}
