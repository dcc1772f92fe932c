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
    public class ClinicalServiceThirdPartySettingsGridViewModel :
        GridViewModel<IThirdPartySettingsGridViewItemModel, IThirdPartySettingsEditorViewModel, ThirdPartySpecialConsiderationDataContract>,
        IClinicalServiceThirdPartySettingsGridViewModel
    {
        private ICollectionView _items;
        private bool _isShowEditor;
        private ProfessionalServiceDataContract _currentClinicalService;

        public ClinicalServiceThirdPartySettingsGridViewModel(Func<ISpecialConsiderationsEditorViewModel> specialConsiderationsEditorViewModelFactory)
            : base(typeof(ClinicalServiceThirdPartySettingsGridViewModel).Name)
        {
            _specialConsiderationsEditorViewModelLazy = new Lazy<ISpecialConsiderationsEditorViewModel>(specialConsiderationsEditorViewModelFactory);
            CreateItemsCommand = new CompositeCommand();
            DeleteItemCommand = new CompositeCommand();
        }

        public void ExecuteAction(Action action)
        {
            Dispatcher.RunInUiThread(action);
        }

        #region DataModel

        public event Func<IThirdPartySettingsGridViewItemModel, bool> DataModelCreatedFunc;

        public event Func<ThirdPartySpecialConsiderationDataContract[], bool> DataModelItemsUpdatedFunc; 

        /// <summary>
        /// Sends the host a snapshot array of every data contract in Binding; nothing is sent when
        /// no handler is attached.
        /// </summary>
        private void UpdateItemCollection()
        {
            if (DataModelItemsUpdatedFunc != null)
            {
                DataModelItemsUpdatedFunc(Binding.Select(GetDataContract).ToArray());
            }
        }

        #region Save/Cancel

        /// <summary>
        /// The editor is hidden before the list changes, and FinalizeEditorView runs last so the
        /// host is told the final list and the editor is reset.
        /// </summary>
        protected override void DoSave(ModalResult<ThirdPartySpecialConsiderationDataContract> resultEvent)
        {
            IsShowEditor = false;
             AddOrUpdate(resultEvent.Argument.Data, resultEvent.Argument.IsNewOne);
            FinalizeEditorView();
        }

        private void AddOrUpdate(ThirdPartySpecialConsiderationDataContract item, bool isNewOne)
        {
            if (isNewOne)
            {
                // A new entry is dropped only when an existing entry has the same insurance card
                // UniqueId and the same SpecialConsiderationCode; entries where either side has no
                // card are never counted as duplicates, so they are always added.
                if (!Binding.Where(a => GetDataContract(a).PatientInsuranceCard != null && item.PatientInsuranceCard != null &&
                                        GetDataContract(a).PatientInsuranceCard.UniqueId == item.PatientInsuranceCard.UniqueId).Any(t => GetDataContract(t).SpecialConsiderationCode == item.SpecialConsiderationCode))
                {
                    // This check runs after item has already been dereferenced in the duplicate
                    // test above, so it never prevents a null item from reaching that test.
                    if (item != null)
                    {
                        // A new entry starts with SpecialConsiderationThirdParty set to None; a
                        // clinical service entry is tied to no prescription.
                        item.SpecialConsiderationThirdParty = SpecialConsiderationThirdParty.None;
                        AddItem(item);
                    }
                }
            }
            else
            {
                if (Items != null)
                {
                    // The grid row is matched by the special consideration UniqueId so that
                    // UpdateItem applies to it as CurrentItem; when no row matches, CurrentItem
                    // keeps its previous value and that row is the one updated.
                    var itemModel = Items.SourceCollection.Cast<IThirdPartySettingsGridViewItemModel>().FirstOrDefault(i => i.SpecialConsiderationUniqueId == item.SpecialConsideration?.UniqueId);

                    if (itemModel != null)
                    {
                        CurrentItem = itemModel;
                    }
                }
                UpdateItem(item);
            }

            // HeaderColumnsVisibility depends on whether Items is empty, so it is raised together
            // with Items after every add or update.
            RaisePropertyChanged(() => Items);
            RaisePropertyChanged(() => HeaderColumnsVisibility);
        }

        protected override void DoCancel(ModalResult<ThirdPartySpecialConsiderationDataContract> resultEvent)
        {
            IsShowEditor = false;
            FinalizeEditorView();
        }

        #endregion

        #region ExtraOption

        public void ShowThirdParty(IThirdPartySettingsGridViewItemModel item, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList)
        {
            CurrentItem = item;
            // A second call while the editor is open acts as a toggle and closes it instead of
            // reopening it.
            if (!IsShowEditor)
            {
                var gridViewModel = TypeDescriptor.GetConverter(typeof(ThirdPartySettingsGridViewItemModel)).ConvertFrom(item) as ThirdPartySettingsGridViewItemModel;
                // The editor gets a clone, so changes made there reach the grid only through
                // DoSave, and cancelling leaves the row untouched.
                var dataContract = GetDataContract(CurrentItem)?.Clone() as ThirdPartySpecialConsiderationDataContract;
                InitializeEditorView(dataContract, false, gridViewModel?.CurrentGroup, patientThirdPartyList);
            }
            else
            {
                IsShowEditor = false;    
            }
        }

        public void CreateDataContract(IThirdPartyGroupViewModel groupViewModel, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList)
        {
            if (!IsShowEditor)
            {
                // A new entry starts with an empty SpecialConsiderationId; IsNewOne true later
                // sends it through the duplicate check in AddOrUpdate.
                var dataContract = new ThirdPartySpecialConsiderationDataContract
                {
                    SpecialConsiderationId = new DataContractBase()
                };
                InitializeEditorView(dataContract, true, groupViewModel, patientThirdPartyList);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        private void InitializeEditorView(ThirdPartySpecialConsiderationDataContract binding, bool newOne, IThirdPartyGroupViewModel prescriptionThirdPartyGroup, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList)
        {
            RequestNavigate(EditorViewModel, NavigationRequestType.Associate, new ViewParameterCollection
            {
                {"IsNewOne", newOne},
                {"ProductUniqueId", CurrentProductUniqueId},
                {"PatientThirdPartyList", patientThirdPartyList},
                {typeof(ThirdPartySpecialConsiderationDataContract).Name, binding},
                { typeof(IThirdPartyGroupViewModel).Name, prescriptionThirdPartyGroup },
                { "ServiceDate",  GetServiceDate() }
            });

            IsShowEditor = true;
        }

        /// <summary>
        /// Resets the editor with empty parameters (Guid.Empty product, null binding and group) so
        /// it keeps no reference to the entry just edited, after first telling the host the current
        /// list.
        /// </summary>
        private void FinalizeEditorView()
        {
            UpdateItemCollection();
            RequestNavigate(EditorViewModel, NavigationRequestType.Associate, new ViewParameterCollection
            {
                {"IsNewOne", false},
                {"ProductUniqueId", Guid.Empty},
                {"PatientThirdPartyList", null},
                {typeof(ThirdPartySpecialConsiderationDataContract).Name, null},
                { typeof(IThirdPartyGroupViewModel).Name, null },
                { "ServiceDate",  GetServiceDate() }
            });
        }

        #endregion

        #region Service
        public void Delete(IThirdPartySettingsGridViewItemModel item)
        {
            // A null item is ignored, and in that case the host is not notified.
            if (item == null) return;
            
            DeleteItem(item);
            // CurrentItem is cleared because it may point at the row just removed.
            CurrentItem = null;
            UpdateItemCollection();
        }

        /// <summary>
        /// Replaces the caller's array with a fresh snapshot of the list instead of filling the one
        /// it passed in.
        /// </summary>
        public void AssignDataContext(ref ThirdPartySpecialConsiderationDataContract[] dataContract)
        {
            dataContract = Binding.Select(GetDataContract).ToArray();
        }

        public void AssignDataContractCollection(ThirdPartySpecialConsiderationDataContract[] dataContractCollection)
        {
            AssignCollection(dataContractCollection);
        }

        public void AddSpecialConsideration(ThirdPartySpecialConsiderationDataContract dataContract, bool validateManageDirtyRow = true, bool forceRefresh = false)
        {
            AddItem(dataContract, validateManageDirtyRow, forceRefresh);
            UpdateItemCollection();
        }

        public bool HasMedicationWithCode(string medicationCode)
        {
            // A null Binding counts as no match. The code is compared with string.Equals, which is
            // case-sensitive, and an entry whose code is null throws here.
            return Binding != null && Binding.Any(sc => GetDataContract(sc).SpecialConsiderationCode.Equals(medicationCode));
        }
        #endregion

        #endregion

        #region OverridenMethods

        /// <summary>
        /// Every new row gets a back reference to this grid, is announced to the host, and is told
        /// to load with the current product id, so that id should be set before rows are created.
        /// </summary>
        protected override IThirdPartySettingsGridViewItemModel CreateDataModel(ThirdPartySpecialConsiderationDataContract dataContract)
        {
            var model = base.CreateDataModel(dataContract);
            if (model != null)
            {
                model.ThirdPartySettingsGridViewModel = this;

                if (DataModelCreatedFunc != null)
                {
                    DataModelCreatedFunc(model);
                }

                RequestNavigate(model, NavigationRequestType.Apply, new ViewParameterCollection
                {
                    {"Load", true},
                    {"ParameterSpecialConsiderationProductUniqueId", CurrentProductUniqueId}
                });
            }

            return model;
        }

        public void DataItemUpdated()
        {
            RequestNavigate(SpecialConsiderationsEditorViewModel, NavigationRequestType.Apply, new ViewParameterCollection {
                { "ParameterSpecialConsiderationItemModified", null }
            });
        }
        #endregion

        #region Properties

        private DateTime? GetServiceDate()
        {
            return CurrentClinicalService?.ServiceDate;
        }

        #endregion

        public ICollectionView Items
        {
            get
            {
                return _items;
            }

            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => HeaderColumnsVisibility);
            }
        }

        public string HeaderColumnsVisibility
        {
            // The strings "None" and "Column" are returned for the view to bind against; an empty
            // or unassigned list hides the header columns.
            get { return _items == null || _items.IsEmpty ? "None" : "Column"; }
        }

        public bool IsShowEditor
        {
            get
            {
                return _isShowEditor;
            }
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }
        
        public IThirdPartySettingsEditorViewModel EditorViewModel
        {
            get
            {
                return base.EditorViewModel;
            }
        }

        public Guid CurrentProductUniqueId { get; set; }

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

        private readonly Lazy<ISpecialConsiderationsEditorViewModel> _specialConsiderationsEditorViewModelLazy;
        
        /// <summary>
        /// On first access the bulk editor is linked to this grid and its cancel and update events
        /// are subscribed. Later accesses return it as is, so these subscriptions happen once.
        /// </summary>
        public ISpecialConsiderationsEditorViewModel SpecialConsiderationsEditorViewModel
        {
            get
            {
                if (_specialConsiderationsEditorViewModelLazy.IsValueCreated) return _specialConsiderationsEditorViewModelLazy.Value;

                _specialConsiderationsEditorViewModelLazy.Value.ThirdPartySettingsGridViewModel = this;
                Subscribe<SpecialConsiderationsEditorViewModelEvent.CancelEvent>(_specialConsiderationsEditorViewModelLazy.Value, SpecialConsiderationsEditorViewModelCancel);
                Subscribe<SpecialConsiderationsEditorViewModelEvent.UpdateBindingEvent>(_specialConsiderationsEditorViewModelLazy.Value, UpdateBinding);

                return _specialConsiderationsEditorViewModelLazy.Value;
            }
        }

        public void ShowSpecialConsiderationsEditor(Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyList, Guid? productUniqueId)
        {
            if (!IsShowSpecialConsiderationsEditor)
            {
                // The host is sent the current list before the bulk editor opens, so both start
                // from the same entries.
                UpdateItemCollection();
                // Only a non-empty product id replaces the current one; null or Guid.Empty keeps
                // the product taken from the clinical service.
                if (productUniqueId != null && productUniqueId.Value != Guid.Empty) CurrentProductUniqueId = productUniqueId.Value;
                
                RequestNavigate(SpecialConsiderationsEditorViewModel, NavigationRequestType.Associate, new ViewParameterCollection
                {
                    { "ParameterSpecialConsiderationBinding", Binding },
                    { "ParameterSpecialConsiderationItemsGroupDescriptions" , Items.GroupDescriptions},
                    { "ParameterSpecialConsiderationProductUniqueId", CurrentProductUniqueId },
                    { "ParameterSpecialConsiderationServiceDate", GetServiceDate() },
                });

                IsShowSpecialConsiderationsEditor = true;
            }
            else
            {
                IsShowSpecialConsiderationsEditor = false;
            }
        }

        private bool _isShowSpecialConsiderationsEditor;
        public bool IsShowSpecialConsiderationsEditor
        {
            get { return _isShowSpecialConsiderationsEditor; } 
            set
            {
                _isShowSpecialConsiderationsEditor = value;
                RaisePropertyChanged(() => IsShowSpecialConsiderationsEditor);
            }
        }
        public ICommand CreateItemsCommand { get; private set; }

        public ICommand DeleteItemCommand { get; private set; }


        private void SpecialConsiderationsEditorViewModelCancel(SpecialConsiderationsEditorViewModelEvent.CancelEvent obj)
        {
            IsShowSpecialConsiderationsEditor = false;
        }

        private void UpdateBinding(SpecialConsiderationsEditorViewModelEvent.UpdateBindingEvent e)
        {
            // A null event or argument leaves the bulk editor open and changes nothing.
            if (e == null || e.Argument == null) return;

            IsShowSpecialConsiderationsEditor = false;
            // The flags are tested in the order deleted, new, updated, so a row marked both
            // deleted and new is only deleted. Afterwards all flags are cleared so the same change
            // is not applied twice.
            foreach (var thirdPartySettingsGridViewItemModel in e.Argument)
            {
                if (thirdPartySettingsGridViewItemModel.IsDeleted)
                {
                    Delete(thirdPartySettingsGridViewItemModel);                                    
                }
                else if (thirdPartySettingsGridViewItemModel.IsNew)
                {
                    AddOrUpdate(GetDataContract(thirdPartySettingsGridViewItemModel), true);
                }
                else if (thirdPartySettingsGridViewItemModel.IsUpdated)
                {
                    AddOrUpdate(GetDataContract(thirdPartySettingsGridViewItemModel), false);
                }

                thirdPartySettingsGridViewItemModel.IsDeleted = false;
                thirdPartySettingsGridViewItemModel.IsNew = false;
                thirdPartySettingsGridViewItemModel.IsUpdated = false;
            }
            UpdateItemCollection();
        }

        #region Convert contracts to binding and backwards
        ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> IThirdPartySettingsGridViewModel.Binding
        {
            get
            {
                return Binding;
            }
            set
            {
                Binding = value;
            }
        }

        ThirdPartySpecialConsiderationDataContract IThirdPartySettingsGridViewModel.GetDataContract(IThirdPartySettingsGridViewItemModel gridViewItem)
        {
            return GetDataContract(gridViewItem);
        }

        #endregion
    }
}
