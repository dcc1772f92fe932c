/*
 * Adapts the shared dispensing-options grid to a prescription. Saves, deletes and additions made
 * in the grid are pushed to the owning PrescriptionViewModel as an array of clinical information
 * contracts rebuilt from Binding, followed by a request to re-evaluate where the options come
 * from. SetCurrentClinicalInformation loads a new set while Loading is true, which suppresses that
 * push so loading does not echo back to the prescription. The ToCrush and PackAlone flags read and
 * write the first compliance pack contract in DispensingOptionBinding, and the navigation entry
 * points throw.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
  using System;
  using System.ComponentModel;
  using System.Collections.Generic;
  using System.Linq;
  using Infrastructure.DataContract.Common;
  using Infrastructure.Workflow.Client.Enum;
  using Microsoft.Practices.Prism.ViewModel;
  using Pharmacy.Presentation.Container.Interface;
  using Pharmacy.Presentation.Container.Interface.Prescription;
  using Pharmacy.DataContract.Patient;
  using Pharmacy.Presentation.Controller;
  using Pharmacy.Presentation.Helpers;
  using Pharmacy.Presentation.ViewModel;
  using Pharmacy.Presentation.ViewModelService.Converter;
  using Pharmacy.Presentation.ViewModelService.Navigation;

  [TypeConverter(typeof(ViewModelConverter<PrescriptionDispensingOptionGridViewModel, IDispensingOptionPrescriptionGridViewModel>))]
  public class PrescriptionDispensingOptionGridViewModel : DispensingOptionsGridViewModel, IDispensingOptionPrescriptionGridViewModel
  {
    private System.ComponentModel.ICollectionView _items;
    private readonly Lazy<IApplicationLoggerController> _applicationLoggerControllerFactory;

    #region construction
    public PrescriptionDispensingOptionGridViewModel(
      Func<IDispenseOptionController> controller,
      Func<IDispensingOptionSearchAutoCompleteProviderController> dispensingOptionsSearchControl,
      Func<IApplicationLoggerController> applicationLoggerControllerFactory)
      : base(controller, dispensingOptionsSearchControl)
    {
      // Wrapping the factory in Lazy means the logger controller is created on the first read of
      // ApplicationLoggerController and then reused.
      _applicationLoggerControllerFactory = new Lazy<IApplicationLoggerController>(applicationLoggerControllerFactory);
    }
    #endregion

    #region DispensingOptionsGridViewModel

    protected override Type ViewModelType
    {
      get { return typeof(PrescriptionDispensingOptionGridViewModel); }
    }

    public ICollectionView Items
    {
      get { return _items; }
      set
      {
        this._items = value;
        this.RaisePropertyChanged(() => Items);
      }
    }

    public IPrescriptionViewModel PrescriptionViewModel
    {
      get;
      set;
    }

    public override ViewState ViewState
    {
      // Fixed to the edit-enabled state whatever the data, so the grid stays editable inside a
      // prescription.
      get { return ViewState.EditEnabledState; }
    }

    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      base.OnLanguageChange(culture);
      // ItemCollection is raised both before and after the compliance pack texts are
      // re-translated, so the grid re-reads the items and the refreshed lookup texts.
      RaisePropertyChanged(() => this.ItemCollection);
      RefreshLocalizationForCompliancePack(CompliancePackTypeList, DispensingOptionConverter);
      EnumViewModel<Infrastructure.DataContract.Enum.CompliancePackPrintingFormat>.RefreshLocalization(CompliancePackFormatList, PrintingFormatConverter);
      RaisePropertyChanged(() => this.ItemCollection);

    }

    public override void OnCompliancePackChanged(CompliancePackTypeModel selectedCompliancePack)
    {
      if (this.PrescriptionViewModel != null)
      {
        // Compliance pack changes are only forwarded when a prescription is attached; otherwise
        // they are dropped.
        PrescriptionViewModel.OtherDispensingOptionGridSelectedCompliancePackChanged(selectedCompliancePack);
      }
    }

    private void RefreshLocalizationForCompliancePack(System.Collections.Generic.IEnumerable<CompliancePackTypeModel> enumCollection, System.Windows.Data.IValueConverter converter)
    {
      foreach (CompliancePackTypeModel item in enumCollection)
      {
        // Each item's Text is replaced with the converter's string for its Value, so the list
        // shows the current language without rebuilding the items.
        item.Text = (string)converter.Convert(item.Value, typeof(string), null, null);
      }
    }

    #endregion
    #region IDispensingOptionPrescriptionGridViewModel

    public void ExecuteAction(Action action)
    {
      // Lets callers on other threads run work on the UI thread at normal dispatcher priority.
      Dispatcher.RunInUiThread(action, System.Windows.Threading.DispatcherPriority.Normal);
    }

    public void DeleteDispensingOption()
    {
      DeleteItemCommand.Execute();
    }

    public void AddDispensingOption(ClinicalInformationItemDataContract dataContract, bool validateManageDirtyRow = true, bool forceRefresh = false)
    {
      AddItem(dataContract, validateManageDirtyRow, forceRefresh);
    }

    protected override void DoCreateDataContractCommand()
    {
      // Editing is switched on before the base creates the new contract, so the new row can be
      // edited.
      this.IsEditionEnabled = true;
      base.DoCreateDataContractCommand();
    }

    protected override void DoDeleteDataContractCommand()
    {
      // The source is evaluated before the base deletes, then the shortened list is pushed to the
      // prescription.
      EvaluateDispensingOptionSource();
      base.DoDeleteDataContractCommand();
      UpdateItemCollection();
    }

    protected void EvaluateDispensingOptionSource()
    {
      if (PrescriptionViewModel != null)
      {
        PrescriptionViewModel.EvaluateDispensingOptionSource();
      }
    }

    public override void  UpdateDispensingOptions(ClinicalInformationItemDataContract[] clinicalInformationItems)
     {
       if (PrescriptionViewModel != null)
       {
         // The clinicalInformationItems argument is not read; the array sent to the prescription
         // is always rebuilt from Binding through GetDataContract.
         PrescriptionViewModel.UpdateDispensingOptions(Binding.Select<IDispensingOptionGridViewItemModel, ClinicalInformationItemDataContract>(GetDataContract).ToArray());
       }
     }

    protected void UpdateItemCollection()
    {
      // While Loading is true, as during SetCurrentClinicalInformation, nothing is sent, so
      // assigning a collection does not write it straight back to the prescription.
      if (Loading)
      {
        return;
      }
      UpdateDispensingOptions(Binding.Select<IDispensingOptionGridViewItemModel, ClinicalInformationItemDataContract>(GetDataContract).ToArray());
    }

    public void CreateDataContract()
    {
      // Acts as a toggle: with the editor hidden it starts a new contract, and with the editor
      // shown it only hides the editor.
      if (!IsShowEditor)
      {
        DoCreateDataContractCommand();
      }
      else
      {
        IsShowEditor = false;
      }
    }

    public void ShowDispensingOptionNote(IDispensingOptionGridViewItemModel item)
    {
      ShowNoteCommand.Execute(item);
    }

    public override void DoSave(ClinicalInformationItemDataContract[] contracts, bool isNewOne)
    {
      // The editor is closed first so the grid is back in list mode when the saved items are
      // pushed.
      IsShowEditor = false;

      base.DoSave(contracts, isNewOne);

      UpdateItemCollection();
      // Only a save of exactly one contract whose ItemCode is the externally prepared id skips
      // evaluation; a save of two contracts where one is externally prepared still evaluates.
      if (contracts != null && contracts.Length==1 && contracts[0].ItemCode!=null && contracts[0].ItemCode.UniqueId == ConstantUniqueIds.ExternallyPrepared)
      {
        return;
      }
      //we don't want to trigger the patientprofile lock when the item saved is externallyprepared (no conflicts)    
      EvaluateDispensingOptionSource();
    }

    protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
    {
      // Navigation requests are refused with RequestNavigateDeprecatedException carrying this type
      // and the request type, so this view model cannot be a navigation target.
      throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
    }

    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
    {
      throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
    }

    #endregion
    public override void DoAddCustomizedOptions()
    {
      // Compliance pack selections, brand and pack flags are prepared before
      // DoCreateDataContractCommand, which also turns editing on.
      InitializeSelectedCompliancePackTypeFormatAndPackagingType();
      InitializeSelectedBrand();
      InitializePacMedProperties();
      DoCreateDataContractCommand();
    }

    public override void SetCurrentClinicalInformation(ClinicalInformationItemDataContract[] clinicalInformationItems, bool includeInCompliancePack, bool excludeInCompliancePack, bool isDispensingOptionSourceFromPrescription, ClinicalInformationItemDataContract[] patientClinicalInformationItems, bool isCompliancePackPreparationFeeAtPatientFile, decimal? compliancePackPreparationFee, Infrastructure.DataContract.Enum.CompliancePackPreparationFeeType? compliancePackPreparationFeeType)
    {
      // Active false and Loading true bracket the whole reload, and Loading keeps
      // UpdateItemCollection from pushing the half-built list; both are restored only at the end.
      this.Active = false;
      this.Loading = true;
      ClearDirtyFlags();
      IncludeInCompliancePack = includeInCompliancePack;
      ExcludeInCompliancePack = excludeInCompliancePack;
      IsDispensingOptionSourceFromPrescription = isDispensingOptionSourceFromPrescription;
      // Null inputs become empty arrays so later code can enumerate them without null checks.
      PatientClinicalInformationDataContracts = patientClinicalInformationItems ?? new ClinicalInformationItemDataContract[0];
      AssignCollection(clinicalInformationItems ?? new ClinicalInformationItemDataContract[0], false);
      this.RaisePropertyChanged(() => this.DispensingOptionBinding);
      this.IsShowEditor = false;
      LoadTemplateList();
      InitializeSelectedBrand();
      InitializePacMedProperties();
      // The detail view is reset to a blank contract whose ItemCode is a fresh DataContractBase
      // rather than null.
      InitializeDetailView(new ClinicalInformationItemDataContract { ItemCode = new Infrastructure.DataContract.DataContractBase() }, true, false);
      this.Active = true;
      this.Loading = false;
    }

    private IApplicationLoggerController ApplicationLoggerController
    {
      get { return _applicationLoggerControllerFactory.Value; }
    }

    protected override void DeleteItem(IDispensingOptionGridViewItemModel dataModel)
    {
     base.DeleteItem(dataModel);
     // Pushes the list again after the base removes the row so the prescription sees the deletion.
     UpdateItemCollection();   
    }

    public override void OnBindingListChanged()
    {
      base.OnBindingListChanged();
      // The binding list may now hold a different compliance pack, so ToCrush and PackAlone are
      // re-announced.
      InitializePacMedProperties();
    }

    #region Prescription dispensingoptions specific code
    /*
     * In the case of prescription dispensingoptions , the compliancepack in the dispensinobtionscollection can be viewed ,changed.
     * */
    protected void InitializePacMedProperties()
    {
      // Only change notifications are raised here; the values are read from
      // DispensingOptionBinding when the view asks for them.
      this.RaisePropertyChanged(() => ToCrush);
      this.RaisePropertyChanged(() => PackAlone);
    }

    public bool ToCrush
    {
      get
      {
        //dispensingoptions selected in the newRx ?
        if (DispensingOptionBinding == null || !DispensingOptionBinding.Any()) 
        {
          return false;
        }

        // Only the first compliance pack contract counts; with none, or with an empty binding, the
        // flag reads false.
        PharmacyCompliancePackDataContract currentContract = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
        return currentContract != null && currentContract.ToCrush;
      }
      set
      {
        PharmacyCompliancePackDataContract currentContract = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
        // Nothing happens when there is no compliance pack contract or the value is unchanged, so
        // no dirty flag or notification is raised in those cases.
        if (currentContract != null && currentContract.ToCrush != value)
        {
          currentContract.ToCrush = value;
          // Marks the property dirty by its extracted name before notifying the view.
          HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ToCrush));
          this.RaisePropertyChanged(() => ToCrush);
        }
      }
    }

    public bool PackAlone
    {
      get
      {
        //dispensingoptions selected in the newRx ?
        if (DispensingOptionBinding == null || !DispensingOptionBinding.Any())
        {
          return false;
        }

        PharmacyCompliancePackDataContract currentContract = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
        return currentContract != null && currentContract.PackAlone;
      }
      set
      {
        PharmacyCompliancePackDataContract currentContract = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
        // Same rule as ToCrush: changes apply only to the first compliance pack contract and only
        // when the value differs.
        if (currentContract != null && currentContract.PackAlone != value)
        {
          currentContract.PackAlone = value;
          HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => PackAlone));
          this.RaisePropertyChanged(() => PackAlone);
        }
      }
    }
    #endregion

    #region IDispensingOptionPrescriptionGridViewModel interface

    /// <summary>
    /// This and the explicit interface members below forward straight to the base class members of
    /// the same name.
    /// </summary>
    bool IDispensingOptionPrescriptionGridViewModel.IsEditionEnabled
    {
      get
      {
        return base.IsEditionEnabled;
      }
      set
      {
        base.IsEditionEnabled = value;
      }
    }

    System.Windows.Input.ICommand IDispensingOptionPrescriptionGridViewModel.ShowNoteCommand
    {
      get { return base.ShowNoteCommand; }
    }

    System.Windows.Input.ICommand IDispensingOptionPrescriptionGridViewModel.CreateItem
    {
      get { return base.CreateItem; }
    }

    Microsoft.Practices.Prism.Commands.DelegateCommand IDispensingOptionPrescriptionGridViewModel.DeleteItemCommand
    {
      get { return base.DeleteItemCommand; }
    }

    bool IDispensingOptionPrescriptionGridViewModel.IsShowEditor
    {
      get
      {
        return base.IsShowEditor;
      }
      set
      {
        base.IsShowEditor = value;
      }
    }

    Helpers.ObservableConcurrentCollection<IDispensingOptionGridViewItemModel> IDispensingOptionPrescriptionGridViewModel.Binding
    {
      get
      {
        return base.Binding;
      }
      set
      {
        base.Binding = value;
      }
    }
  

    #endregion


  }
}
