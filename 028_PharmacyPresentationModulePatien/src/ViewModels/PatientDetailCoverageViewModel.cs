/*
 * Presents a patient's insurance coverages as a prioritized grid and drives the coverage editor
 * that adds or edits them. Add and edit open the editor through InitializeDetailView, and the
 * editor calls back DoSave or DoCancel. DoSave places new coverages by priority: the provincial
 * card always goes first, SAAQ and CNESST_IVAC cards go right after the fixed cards, and all
 * others go last. The move commands swap Priority values between neighbours and refuse to move any
 * of those fixed cards. Insurance lookups use a cached list of insurances with their cards, which
 * is dropped when a CardChangedEvent arrives or the language changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Generator;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
  [System.ComponentModel.TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<PatientDetailCoverageViewModel, IPatientDetailCoverageViewModel>))]
  public class PatientDetailCoverageViewModel : Pharmacy.Presentation.ViewModel.GridViewModel<IPatientDetailCoverageGridViewItemModel, IPatientDetailCoverageEditorViewModel, Pharmacy.DataContract.Patient.PatientCardDataContract>, IPatientDetailCoverageViewModel, Pharmacy.Presentation.ViewModelService.Navigation.INavigationService
  {
    /// <summary>
    /// Created from the factory delegate on first use, so building the view model does not resolve
    /// the data handler.
    /// </summary>
    private readonly System.Lazy<IInsuranceDataHandler> _insuranceDataHandler;

    public IInsuranceDataHandler InsuranceDataHandler
    {
      get
      {
        return this._insuranceDataHandler.Value;
      }
    }

    private IPatientDetailCoverageEditorViewModel _editorCoverageViewModel;

      /// <summary>
      /// Takes the base EditorViewModel on first access and sets its back reference to this grid,
      /// so the editor can reach InsuranceListWithCards and the card checks. Later calls return the
      /// same instance.
      /// </summary>
      public IPatientDetailCoverageEditorViewModel CoverageEditorViewModel
      {
          get
          {
              if (_editorCoverageViewModel != null)
                  return this._editorCoverageViewModel;

              _editorCoverageViewModel = EditorViewModel;
              _editorCoverageViewModel.PatientDetailCoverageViewModel = this;
             return this._editorCoverageViewModel;
          }
      }

      /// <summary>
      /// Turns the application's active province into the Guid that ProvincialCard uses to read the
      /// provincial insurance card.
      /// </summary>
      private readonly Infrastructure.Common.Converter.ProvinceConverter _provinceConverter;
    private CardDataContract _provincialCard;
      /// <summary>
      /// Card UniqueIds compared by IsSAAQCard and IsCNESST_IVACCCard; these cards rank just below
      /// the provincial card.
      /// </summary>
      private Guid _sAAQCard = new Guid("AEC76E8B-5C23-416F-938F-F7AD0D567B7A");
      private Guid _cNESST_IVACCard = new Guid("76D825FB-39BD-46E7-AA47-383593B5F7A8");

    private ObservableConcurrentCollection<Pharmacy.DataContract.Patient.InsuranceDataContract> _insuranceListWithCards;

    /// <summary>
    /// The nullable cast never yields null because IsProvincialCard returns a plain bool. So a
    /// non-provincial card gets a number from CardNumberGenerator, and a provincial card uses its
    /// NAS field value. A provincial card with no FieldValues or no NAS key gives an empty string.
    /// </summary>
    private string GetCardNumber(Pharmacy.DataContract.Patient.PatientCardDataContract patientCardDataContract)
    {
      return !(this.IsProvincialCard(patientCardDataContract) as bool? ?? true) ? CardNumberGenerator.Generate(patientCardDataContract) : (patientCardDataContract.FieldValues == null || !patientCardDataContract.FieldValues.ContainsKey(CardFieldNameEnum.NAS.ToString()) ? string.Empty : patientCardDataContract.FieldValues[CardFieldNameEnum.NAS.ToString()]);
    }

    public Pharmacy.DataContract.Patient.PatientDataContract GetCurrentPatient()
    {
      return PatientComposite != null ? PatientComposite.GetCurrentPatient() : null;
    }

    /// <summary>
    /// Read from the data handler on first access and kept until OnCardChangedEvent or
    /// OnLanguageChange sets the field back to null. The next access then reloads it.
    /// </summary>
    private ObservableConcurrentCollection<Pharmacy.DataContract.Patient.InsuranceDataContract> InsuranceListWithCards
    {
      get
      {
        if (this._insuranceListWithCards == null)
        {
          var diffInsurance = this.InsuranceDataHandler.ReadAllWithCards();
          this._insuranceListWithCards = new ObservableConcurrentCollection<Pharmacy.DataContract.Patient.InsuranceDataContract>(diffInsurance);
        }
        return this._insuranceListWithCards;
      }
    }

    public PatientDetailCoverageViewModel(System.Func<IInsuranceDataHandler> insuranceDataHandler)
      : base("PatientDetailCoverageViewModel")
    {
      // Lazy invokes the delegate once, on first access to InsuranceDataHandler.
      this._insuranceDataHandler = new System.Lazy<IInsuranceDataHandler>(insuranceDataHandler);
      this._provinceConverter = new Infrastructure.Common.Converter.ProvinceConverter();
      this._addCommand = new DelegateCommand(new System.Action(this.DoCreateDataContract), new System.Func<bool>(CanCreateDataContract));
      this._editCommand = new DelegateCommand<IPatientDetailCoverageGridViewItemModel>(new System.Action<IPatientDetailCoverageGridViewItemModel>(this.DoEditDataContract));
      this._deleteCommand = new DelegateCommand(new System.Action(this.DoDelete), new System.Func<bool>(this.IsItemEnable));
      this._moveUpCommand = new DelegateCommand(new Action(this.DoMoveUp), new System.Func<bool>(CanMoveUp));
      this._moveDownCommand = new DelegateCommand(new Action(this.DoMoveDown), new System.Func<bool>(CanMoveDown));
      this.IsShowDetailCoverage = false;
      // The add command's CanExecute depends on PatientComposite.CanAdd, so it is re-evaluated
      // whenever the patient's save/cancel state changes.
      EventManager.Subscribe<PatientSaveCancelCanExecuteChangedEvent>((Action<PatientSaveCancelCanExecuteChangedEvent>) (e => this._addCommand.RaiseCanExecuteChanged()));
      EventManager.Subscribe<CardChangedEvent>(OnCardChangedEvent);

    }

    /// <summary>
    /// Only invalidates the cache; the reload happens lazily on the next read of
    /// InsuranceListWithCards.
    /// </summary>
    private void OnCardChangedEvent(CardChangedEvent obj)
    {
      _insuranceListWithCards = null;      
    }

    private bool CheckIfCovergageAlreadyExist(Pharmacy.DataContract.Patient.PatientCardDataContract newPatientCardDataContract)
    {
      return this.SearchPatientCard(newPatientCardDataContract).Any<Pharmacy.DataContract.Patient.PatientCardDataContract>();
    }

    /// <summary>
    /// A row matches only when three things are equal: the card UniqueId, the card number from
    /// GetCardNumber and the Beneficiary. The same card held by a different beneficiary, or with a
    /// different number, does not count as a match. DoSave uses a non-empty result to reject a new
    /// coverage as a duplicate.
    /// </summary>
    public System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientCardDataContract> SearchPatientCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCardDataContract)
    {
      var nASNumberToSearch = GetCardNumber(patientCardDataContract);

      return Binding.Select(item => new { item, dataContract = GetDataContract(item) })
        .Where(a => a.dataContract.Card.UniqueId.Equals(patientCardDataContract.Card.UniqueId) &&
                    nASNumberToSearch.Equals(GetCardNumber(a.dataContract)) &&
                    a.dataContract.Beneficiary == patientCardDataContract.Beneficiary).Select(a => a.dataContract).ToList();
    }

    private bool IsProvincialCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCoverage)
    {
      if (patientCoverage == null || patientCoverage.Card == null)
      {
        return false;
      }
        
      // ProvincialCard may load the card here. If it returns null, no coverage counts as
      // provincial.
      return ProvincialCard != null ? patientCoverage.Card.UniqueId.Equals(_provincialCard.UniqueId) : false;
    }

      private bool IsSAAQCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCard)
      {          
          return (patientCard != null && patientCard.Card != null && patientCard.Card.UniqueId == _sAAQCard);            
      }

      private bool IsCNESST_IVACCCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCard)
      {
          return (patientCard != null && patientCard.Card != null && patientCard.Card.UniqueId == _cNESST_IVACCard);
      }

    /// <summary>
    /// Looked up once from the active province and then cached. Nothing in this class clears it, so
    /// a later province change does not reload it.
    /// </summary>
    private Infrastructure.DataContract.CDM.CardDataContract ProvincialCard
    {
      get
      {     
        if (this._provincialCard == null)
        {
          var guid = (Guid) this._provinceConverter.Convert(this.ViewModelFactory.ApplicationContext.ActiveProvince, typeof (Guid), null, null);
          this._provincialCard = this.InsuranceDataHandler.ReadProvincialInsuranceCard(guid);
        }
        return this._provincialCard;
      }
    }

    /// <summary>
    /// Each row gets a back reference to this view model before PatientCoverageGridItemLoad runs,
    /// so the row can use the lookup methods while it loads.
    /// </summary>
    protected override IPatientDetailCoverageGridViewItemModel CreateDataModel(Pharmacy.DataContract.Patient.PatientCardDataContract dataContract)
    {
      var model = base.CreateDataModel(dataContract);
      model.PatientDetailCoverageViewModel = this;
      model.PatientCoverageGridItemLoad();
      return model;
    }

    public Infrastructure.DataContract.CDM.CardDataContract GetInsuranceCardFromPatient(Pharmacy.DataContract.Patient.PatientCardDataContract patientCardDataContract)
    {
      return this.GetInsuranceCard(patientCardDataContract);
    }

    public Pharmacy.DataContract.Patient.InsuranceDataContract GetInsuranceFromPatient(Pharmacy.DataContract.Patient.PatientCardDataContract patientCardDataContract)
    {
      return this.GetInsuranceInList(patientCardDataContract);
    }

    public bool IsRamqCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCardDataContract)
    {
      return patientCardDataContract != null && patientCardDataContract.Card != null && this.GetIsRamqCard((Infrastructure.DataContract.DataContractBase) patientCardDataContract.Card);
    }

    public bool IsRamqCard(Infrastructure.DataContract.CDM.CardDataContract cardDataContract)
    {
      return this.GetIsRamqCard((Infrastructure.DataContract.DataContractBase) cardDataContract);
    }

    private Pharmacy.DataContract.Patient.InsuranceDataContract GetInsuranceInList(Pharmacy.DataContract.Patient.PatientCardDataContract patientCard)
    {
      // Returns the first insurance whose card list holds a card with the same UniqueId, or null
      // when none does. A null coverage or card also gives null.
      if (patientCard != null && patientCard.Card != null)
        return this.InsuranceListWithCards.Where<Pharmacy.DataContract.Patient.InsuranceDataContract>((Func<Pharmacy.DataContract.Patient.InsuranceDataContract, bool>) (i => i.Cards.Any<Infrastructure.DataContract.CDM.CardDataContract>((Func<Infrastructure.DataContract.CDM.CardDataContract, bool>) (c => c.UniqueId.Equals(patientCard.Card.UniqueId))))).FirstOrDefault<Pharmacy.DataContract.Patient.InsuranceDataContract>();
      return null;
    }

    /// <summary>
    /// Looks up the same insurance as GetInsuranceInList and then returns that insurance's own card
    /// object, not the coverage's card. It returns null for a null coverage or card, an empty list,
    /// or no match.
    /// </summary>
    private Infrastructure.DataContract.CDM.CardDataContract GetInsuranceCard(Pharmacy.DataContract.Patient.PatientCardDataContract patientCard)
    {
      if (patientCard != null && patientCard.Card != null && (this.InsuranceListWithCards != null && this.InsuranceListWithCards.Any<Pharmacy.DataContract.Patient.InsuranceDataContract>()))
      {
        var insuranceDataContract = this.InsuranceListWithCards.FirstOrDefault<Pharmacy.DataContract.Patient.InsuranceDataContract>((Func<Pharmacy.DataContract.Patient.InsuranceDataContract, bool>) (i => i.Cards.Any<Infrastructure.DataContract.CDM.CardDataContract>((Func<Infrastructure.DataContract.CDM.CardDataContract, bool>) (c => c.UniqueId.Equals(patientCard.Card.UniqueId)))));
        if (insuranceDataContract != null)
        {
          return insuranceDataContract.Cards.FirstOrDefault<Infrastructure.DataContract.CDM.CardDataContract>((Func<Infrastructure.DataContract.CDM.CardDataContract, bool>) (c => c.UniqueId.Equals(patientCard.Card.UniqueId)));
        }
      }
      return null;
    }

    private bool GetIsRamqCard(Infrastructure.DataContract.DataContractBase card)
    {
        return this.InsuranceDataHandler.IsRamqCard(card);
    }

    private static bool GetIsBeneficiaryNotInsured(Infrastructure.DataContract.Enum.Beneficiary beneficiary)
    {
      return beneficiary == Infrastructure.DataContract.Enum.Beneficiary.NotInsured;
    }

    /// <summary>
    /// A change of selection re-evaluates all four row commands, because each one depends on which
    /// row is current and where it sits.
    /// </summary>
    public override IPatientDetailCoverageGridViewItemModel CurrentItem
    {
      get
      {
        return base.CurrentItem;
      }
      set
      {
        base.CurrentItem = value;
        this.MoveUpCommand.RaiseCanExecuteChanged();
        this.MoveDownCommand.RaiseCanExecuteChanged();
        this.EditCommand.RaiseCanExecuteChanged();
        this.DeleteCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Delete is enabled only when the grid reports a selection and the base CurrentItem is set.
    /// </summary>
    private bool IsItemEnable()
    {
      if (this.IsSelectedItem)
      {
        return ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem != null;
      }
      return false;
    }

    private bool _isShowDetailCoverage;
    public bool IsShowDetailCoverage
    {
      get
      {
        return this._isShowDetailCoverage;
      }
      set
      {
        if (this._isShowDetailCoverage == value)
          return;
        this._isShowDetailCoverage = value;
        this.RaisePropertyChanged<bool>((System.Linq.Expressions.Expression<System.Func<bool>>) (() => this.IsShowDetailCoverage));
      }
    }


    private bool _isDefaultFieldFocused;
    /// <summary>
    /// Unlike IsShowDetailCoverage, this raises PropertyChanged even when the value is unchanged,
    /// so setting true again still notifies the view.
    /// </summary>
    public bool IsDefaultFieldFocused
    {
      get
      {
          return _isDefaultFieldFocused;
      }
      set
      {
        _isDefaultFieldFocused = value;
        this.RaisePropertyChanged<bool>((System.Linq.Expressions.Expression<System.Func<bool>>) (() => this.IsDefaultFieldFocused));
      }
    }

    readonly DelegateCommand _addCommand;
    public DelegateCommand AddCommand
    {
      get
      {
        return this._addCommand;
      }
    }

    readonly DelegateCommand<IPatientDetailCoverageGridViewItemModel> _editCommand;
    public DelegateCommand<IPatientDetailCoverageGridViewItemModel> EditCommand
    {
      get
      {
        return this._editCommand;
      }
    }

    readonly DelegateCommand _deleteCommand;
    public DelegateCommand DeleteCommand
    {
      get
      {
        return this._deleteCommand;
      }
    }

    readonly DelegateCommand _moveUpCommand;
    public DelegateCommand MoveUpCommand
    {
      get
      {
        return this._moveUpCommand;
      }
    }

    readonly DelegateCommand _moveDownCommand;
    public DelegateCommand MoveDownCommand
    {
      get
      {
        return this._moveDownCommand;
      }
    }

    private bool CanCreateDataContract()
    {
      return PatientComposite != null && PatientComposite.CanAdd();
    }

    /// <summary>
    /// Opens the editor on a blank coverage; newOne=true makes DoSave apply the insert and priority
    /// rules.
    /// </summary>
    private void DoCreateDataContract()
    {
      InitializeDetailView(new Pharmacy.DataContract.Patient.PatientCardDataContract(), true);
    }

    /// <summary>
    /// The editor works on a clone, so changes touch the grid row only when DoSave calls
    /// UpdateItem. Cancelling leaves the row as it was.
    /// </summary>
    private void DoEditDataContract(IPatientDetailCoverageGridViewItemModel patientDetailCoverageGridViewItemModel)
    {
      var dataContract = GetDataContract(patientDetailCoverageGridViewItemModel);
      if (dataContract != null)
      {
        InitializeDetailView(dataContract.Clone() as Pharmacy.DataContract.Patient.PatientCardDataContract, false);
      }
    }

    /// <summary>
    /// The current coverage and the insurance list must be set before the editor loads its data, so
    /// LoadCoverageEditorData sees the coverage that is being opened.
    /// </summary>
    private void InitializeDetailView(Pharmacy.DataContract.Patient.PatientCardDataContract binding, bool newOne)
    {
      CoverageEditorViewModel.SetCurrentCoverage(newOne, InsuranceListWithCards, binding);
      IsShowDetailCoverage = true;
      CoverageEditorViewModel.LoadCoverageEditorData();
    }

    /// <summary>
    /// A duplicate new coverage returns early, before IsShowDetailCoverage is cleared, so the
    /// editor stays open and nothing is added. Edited coverages skip the duplicate check and only
    /// have their status updated and their row replaced.
    /// </summary>
    public override void DoSave(ModalResult<Pharmacy.DataContract.Patient.PatientCardDataContract> modalResult)
    {
      var patientCoverageContract = modalResult.Data;
      if (modalResult.IsNewOne && CheckIfCovergageAlreadyExist(patientCoverageContract))
        return;
      IsShowDetailCoverage = false;
      if (modalResult.IsNewOne)
      {
        // Set to Active first; UpdateIsClaiming then sets it to Inactive when the card is RAMQ and
        // the beneficiary is NotInsured.
        patientCoverageContract.Status = TypeState.Active;
        UpdateIsClaiming(patientCoverageContract);
        if (IsProvincialCard(patientCoverageContract))
        {
          // Every existing row moves down one priority so the provincial card can sit at 0.
          // Example: rows with priorities 0 and 1 become 1 and 2, and the new card is inserted at
          // index 0.
          patientCoverageContract.Priority = 0;
          if (Binding.Any<IPatientDetailCoverageGridViewItemModel>())
          {
            Binding.ToList<IPatientDetailCoverageGridViewItemModel>().ForEach(dataModel =>
            {
              var dataContract = GetDataContract(dataModel);
              dataContract.Priority++;
            });
          }

          InsertItem(0, patientCoverageContract, true);
        }
        else if (IsCNESST_IVACCCard(patientCoverageContract)||IsSAAQCard(patientCoverageContract))
        {          
          // Counts the existing provincial, SAAQ and CNESST_IVAC rows; that count becomes the new
          // card's priority and its insert index. Every other row moves down one. Example:
          // provincial 0, SAAQ 1, other 2 plus a new CNESST_IVAC card gives priority 2 for the new
          // card and 3 for the other row.
          var priority = 0;

          if (Binding.Any<IPatientDetailCoverageGridViewItemModel>())
          {
            Binding.ToList<IPatientDetailCoverageGridViewItemModel>().ForEach(dataModel =>
            {
              var dataContract = GetDataContract(dataModel);
              if (!IsProvincialCard(dataContract) && !IsCNESST_IVACCCard(dataContract) && !IsSAAQCard(dataContract))
              {
                dataContract.Priority++;
              }
              else
              {
                priority++;
              }
            });
          }
          patientCoverageContract.Priority = priority;
          InsertItem(priority, patientCoverageContract, true);
        }
        else
        {
          // Other cards go to the end; their priority equals the row count before the add, e.g. 3
          // existing rows give priority 3.
          patientCoverageContract.Priority = Binding.Count;
          AddItem(patientCoverageContract, true, false);
        }
      }
      else
      {
        UpdateIsClaiming(patientCoverageContract);
        UpdateItem(patientCoverageContract);
      }
        // Clears the editor's coverage and then refreshes the grid and the patient header with the
        // new order.
        CoverageEditorViewModel.SetCurrentCoverage(false, null, null);
        RefreshViewWithBinding();
        RefreshPatientHeader();
    }

    public override void DoCancel(ModalResult<Pharmacy.DataContract.Patient.PatientCardDataContract> modalResult)
    {
      IsShowDetailCoverage = false;
      CoverageEditorViewModel.SetCurrentCoverage(false, null, null);
    }

    /// <summary>
    /// Only RAMQ cards change status: NotInsured makes them Inactive, any other beneficiary makes
    /// them Active. Other cards keep the Status they already have.
    /// </summary>
    private void UpdateIsClaiming(Pharmacy.DataContract.Patient.PatientCardDataContract argument)
    {
      if (GetIsRamqCard(argument.Card))
      {
        argument.Status = GetIsBeneficiaryNotInsured(argument.Beneficiary) ? TypeState.Inactive : TypeState.Active;
      }
    }

    /// <summary>
    /// After deleting, the selection is cleared and the editor hidden, so it cannot stay open on a
    /// removed row.
    /// </summary>
    private void DoDelete()
    {
      if (((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem == null)
        return;
      DeleteItem(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem);
      ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem = null;
      IsShowDetailCoverage = false;
      RefreshPatientHeader();
    }

    /// <summary>
    /// Moving up is refused when there is one row or none, no selection, or the row is first. It is
    /// also refused when the row or the row above is a provincial, SAAQ or CNESST_IVAC card. The
    /// row above is safe to index because the first-row case has already returned.
    /// </summary>
    public bool CanMoveUp()
    {
      if (Binding.Count <= 1)
        return false;
      if (((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem == null)
        return false;
      var dataContract = GetDataContract(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem);
      if (Binding.First<IPatientDetailCoverageGridViewItemModel>() == ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem || IsProvincialCard(dataContract) || (IsCNESST_IVACCCard(dataContract) || IsSAAQCard(dataContract)))
        return false;

      var indexOfPreviousItemBeforeMoveUp = Binding.IndexOf(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>)this).CurrentItem);

      dataContract = GetDataContract(Binding[indexOfPreviousItemBeforeMoveUp - 1]);
      return !(this.IsProvincialCard(dataContract) || (IsCNESST_IVACCCard(dataContract) || IsSAAQCard(dataContract)));
    }

    /// <summary>
    /// Refused for the last row or when the selected row is a provincial, SAAQ or CNESST_IVAC card.
    /// Unlike CanMoveUp, the row below is not checked.
    /// </summary>
    public bool CanMoveDown()
    {
      if (Binding.Count <= 1)
        return false;
      if (((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem == null)
        return false;
      if (Binding.Last<IPatientDetailCoverageGridViewItemModel>() == ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem)
        return false;
      var dataContract = GetDataContract(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem);
      return !(this.IsProvincialCard(dataContract) || (IsCNESST_IVACCCard(dataContract) || IsSAAQCard(dataContract)));
    }

    /// <summary>
    /// Swaps Priority values with the row above before MoveItem runs, so the data contracts already
    /// hold the new order. Example: above 1 and current 2 become 2 and 1. The argument 0 is used
    /// for this upward move and 1 in DoMoveDown.
    /// </summary>
    private void DoMoveUp()
    {
      if (((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem == null)
        return;

      var iCoverageAbove = Binding[Binding.IndexOf(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem) - 1];

      var priority = GetDataContract(iCoverageAbove).Priority;
      iCoverageAbove.SetCoverageGridItemPriority(GetDataContract(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem).Priority);
      ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>)this).CurrentItem.SetCoverageGridItemPriority(priority);
      MoveItem(0);
      MoveUpCommand.RaiseCanExecuteChanged();
      MoveDownCommand.RaiseCanExecuteChanged();
      RefreshPatientHeader();    
    }

    /// <summary>
    /// Mirrors DoMoveUp against the row below. It relies on CanMoveDown having ruled out the last
    /// row, because a last-row call would index past the end.
    /// </summary>
    public void DoMoveDown()
    {
      if (((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem == null)
        return;

      var iCoverageBelow = Binding[Binding.IndexOf(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>) this).CurrentItem) + 1];

      var priority = GetDataContract(((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>)this).CurrentItem).Priority;
      ((GridViewModelNoEditor<IPatientDetailCoverageGridViewItemModel, Pharmacy.DataContract.Patient.PatientCardDataContract>)this).CurrentItem.SetCoverageGridItemPriority(GetDataContract(iCoverageBelow).Priority);
      iCoverageBelow.SetCoverageGridItemPriority(priority);
      MoveItem(1);
      MoveUpCommand.RaiseCanExecuteChanged();
      MoveDownCommand.RaiseCanExecuteChanged();
      RefreshPatientHeader();
    }

    /// <summary>
    /// Suppressed while Loading is true, so SetCurrentPatientCards does not refresh the header once
    /// per assigned row.
    /// </summary>
    public void RefreshPatientHeader()
    {
      if (PatientComposite != null && !Loading)
        PatientComposite.RefreshPatientHeader(false);
    }

    protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
    {
      return true;
    }

    /// <summary>
    /// Active is turned off and Loading turned on around AssignCollection, and both are restored
    /// afterwards. Dirty flags are cleared and the editor hidden, so loading another patient's
    /// cards starts from a clean, closed state.
    /// </summary>
    public void SetCurrentPatientCards(Pharmacy.DataContract.Patient.PatientCardDataContract[] patientCardDataContracts)
    {
      Active = false;
      Loading = true;
      ClearDirtyFlags();
      IsShowDetailCoverage = false;
      AssignCollection(patientCardDataContracts, false);
      AddCommand.RaiseCanExecuteChanged();
      Active = true;
      Loading = false;
    }

    public void AddCoverage()
    {
      DoCreateDataContract();
    }

    /// <summary>
    /// Always throws, so navigation does not land here; coverages are loaded through
    /// SetCurrentPatientCards.
    /// </summary>
    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
    {
      throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
    }

    /// <summary>
    /// Read from application configuration on every access; nothing is cached.
    /// </summary>
    public bool ConfirmationOnInsuranceDeletion
    {
      get
      {
        return this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
      }
    }

    public IPatientDetailCompositeViewModel PatientComposite { get; set; }

    /// <summary>
    /// Writes the current rows, in grid order, back to the caller's array through ref. An empty
    /// grid gives an empty array rather than null.
    /// </summary>
    public void AssignDataContext(ref Pharmacy.DataContract.Patient.PatientCardDataContract[] dataContract)
    {
      dataContract = Binding.Any<IPatientDetailCoverageGridViewItemModel>() ? Binding.Select(GetDataContract).ToArray() : new Pharmacy.DataContract.Patient.PatientCardDataContract[0];
    }

    /// <summary>
    /// Drops the cached insurance list so the next read reloads it after the language change.
    /// </summary>
    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      base.OnLanguageChange(culture);
      _insuranceListWithCards = null;
    }
  }
}
