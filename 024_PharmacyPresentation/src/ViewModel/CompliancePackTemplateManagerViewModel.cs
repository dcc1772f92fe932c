/*
 * Manages the compliance pack template list shown in a shell popup and turns its create, edit,
 * copy and delete commands into navigation to the template editor. Items, the current item and the
 * template array all live in a lazily created grid view model. The first read of GridViewModel
 * subscribes DoCancel and DoSave to that model's modal results, and both handlers close the
 * editor. A ShowCompliancePackTemplateManagerEvent clears the validation message and asks the grid
 * to load templates; the load callback then refreshes Binding and IsNoDataVisible. OkCommand and
 * an ApplicationInactiveEvent both publish an event that hides this popup.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Composite;
using static Pharmacy.Presentation.Container.Event.GridViewItemEditorEvent;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using CompliancePackTemplateManagerViewModelResource = Pharmacy.Presentation.ViewModel.Resources.CompliancePackTemplateManagerViewModel;

namespace Pharmacy.Presentation.ViewModel
{
  public class CompliancePackTemplateManagerViewModel : CompositeViewModel, ICompliancePackTemplateManagerViewModel
  {
    #region Private Members

    /// <summary>
    /// Drives editor visibility; the edit and create commands read it to decide whether to open the
    /// editor or close it.
    /// </summary>
    private bool _isShowEditor;

    /// <summary>
    /// Always read through GridViewModel, because that getter wires the save and cancel
    /// subscriptions on first use; reading .Value directly first would skip them.
    /// </summary>
    private readonly Lazy<ICompliancePackTemplateManagerGridViewModel> _gridViewModel;
    private string _validationMessage;

    #endregion Private Members

    #region Public Properties

    public bool IsShowEditor
    {
      get => _isShowEditor;
      set
      {
        // Returning early on an unchanged value avoids raising PropertyChanged when the value did
        // not change.
        if (value == _isShowEditor)
          return;
        _isShowEditor = value;
        RaisePropertyChanged(() => IsShowEditor);
      }
    }

    public override Infrastructure.Workflow.Client.Enum.ViewState ViewState
    {
      get
      {
        // Fixed at ActionEdit whatever the editor or list state is.
        return Infrastructure.Workflow.Client.Enum.ViewState.ActionEdit;
      }
    }

    private ICompliancePackTemplateManagerGridViewModel GridViewModel
    {
      get
      {
        // IsValueCreated is false only until the first Value read; the first Subscribe call
        // creates the instance, so both subscriptions are made exactly once.
        if (!_gridViewModel.IsValueCreated)
        {
          // Cancel listens for the ModalResult nested in GridViewItemEditorEvent, while save
          // listens for the editor-specific ModalResult, so the two results reach different
          // handlers.
          Subscribe<ModalResult<PrintCompliancePackParamDataContract>>(_gridViewModel.Value, DoCancel);
          Subscribe<CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract>>(_gridViewModel.Value, DoSave);
        }
        return _gridViewModel.Value;
      }
    }

    public ObservableConcurrentCollection<ICompliancePackTemplateManagerGridItemViewModel> Binding
    {
      get => GridViewModel.BindingItems;
      set
      {
        GridViewModel.BindingItems = value;
        RaisePropertyChanged(() => Binding);
      }
    }

    public ICompliancePackTemplateManagerGridItemViewModel CurrentItem
    {
      get => GridViewModel.CurrentItem;
      set
      {
        GridViewModel.CurrentItem = value;
        RaisePropertyChanged(() => CurrentItem);
      }
    }

    public virtual ICompliancePackTemplateEditorViewModel CompliancePackTemplateEditor
    {
      get
      {
        return GridViewModel.EditorViewModel;
      }
    }

    public PrintCompliancePackParamDataContract[] CompliancePackTemplateBinding
    {
      get
      {
        return GridViewModel.TemplateBinding;
      }
    }

    /// <summary>
    /// Derived from the grid's template array and never notified by itself, so delete, save and the
    /// load callback raise it explicitly.
    /// </summary>
    public bool IsNoDataVisible
    {
      get
      {
        return CompliancePackTemplateBinding.Length == 0;
      }
    }

    public string ValidationMessage
    {
      get
      {
        return _validationMessage;
      }
      set
      {
        // IsValidationMessageVisible depends on this value, so both notifications are raised
        // together.
        _validationMessage = value;
        RaisePropertyChanged(() => ValidationMessage);
        RaisePropertyChanged(() => IsValidationMessageVisible);
      }
    }

    public bool IsValidationMessageVisible
    {
      get
      {
        return !string.IsNullOrEmpty(ValidationMessage);
      }
    }

    #endregion //Public Properties

    #region Constructors

    public CompliancePackTemplateManagerViewModel() : base(typeof(CompliancePackTemplateManagerViewModel).Name)
    {
      _gridViewModel = GetViewModelFactory<ICompliancePackTemplateManagerGridViewModel>();

      OkCommand = new DelegateCommand(OkCommandExecute);
      CreateCommand = new DelegateCommand(DoCreateDataContractCommand);
      EditCommand = new DelegateCommand<ICompliancePackTemplateManagerGridItemViewModel>(DoEditCommand);
      CopyCommand = new DelegateCommand<ICompliancePackTemplateManagerGridItemViewModel>(DoCopyCommand);
      DeleteCommand = new DelegateCommand<ICompliancePackTemplateManagerGridItemViewModel>(DoDeleteCommand);
      EventManager.Subscribe<ShowCompliancePackTemplateManagerEvent>(OnShowCompliancePackTemplateManagerEvent);
      // Going inactive hides the popup exactly as OkCommand does.
      EventManager.Subscribe<ApplicationInactiveEvent>((e) => OkCommandExecute());
    }
    #endregion //Constructors

    #region Properties

    public DelegateCommand OkCommand { get; }

    public ICommand EditCommand { get; }
    public ICommand CreateCommand { get; }
    public ICommand CopyCommand { get; }
    public ICommand DeleteCommand { get; }

    #endregion //Properties

    #region Command

    /// <summary>
    /// Acts as a toggle: with the editor open, the command only closes it. The item is cast to the
    /// concrete grid item type to reach its Binding.
    /// </summary>
    private void DoEditCommand(ICompliancePackTemplateManagerGridItemViewModel item)
    {
      if (!IsShowEditor)
      {
        InitializeDetailView((item as CompliancePackTemplateManagerGridItemViewModel).Binding, false);
      }
      else
      {
        IsShowEditor = false;
      }
    }

    /// <summary>
    /// Same toggle as edit, but it opens the editor on a fresh contract marked as new.
    /// </summary>
    private void DoCreateDataContractCommand()
    {
      if (!IsShowEditor)
      {
        InitializeDetailView(new PrintCompliancePackParamDataContract(), true);
      }
      else
      {
        IsShowEditor = false;
      }
    }

    private void DoDeleteCommand(ICompliancePackTemplateManagerGridItemViewModel item)
    {
      // A non-empty return means the template could not be deleted; that text fills the
      // CantDeleteBecauseReference format. A successful delete leaves any earlier message in
      // place.
      string cantDeleteMsg = GridViewModel.DeleteTemplate(item);
      if (!string.IsNullOrEmpty(cantDeleteMsg))
      {        
        ValidationMessage = string.Format(CompliancePackTemplateManagerViewModelResource.CantDeleteBecauseReference, cantDeleteMsg);
      }
      RaisePropertyChanged(() => IsNoDataVisible);
    }

    private void DoCopyCommand(ICompliancePackTemplateManagerGridItemViewModel item)
    {
      // The copy is a clone whose id is reset to Guid.Empty, so the editor treats it as new. Its
      // name is cut so that name plus the Copy suffix stays within 100 characters. For example,
      // with a 7-character suffix, a 120-character name is cut to 93 and ends at exactly 100.
      PrintCompliancePackParamDataContract clonedDataContract = ((PrintingParamDataContract)(item as CompliancePackTemplateManagerGridItemViewModel).Binding).Clone() as PrintCompliancePackParamDataContract;
      clonedDataContract.PrintingPreferenceUniqueId = Guid.Empty;
      int maxLength = 100 - CompliancePackTemplateManagerViewModelResource.Copy.Length;
      if (clonedDataContract.PrintingPreferenceName.Length > maxLength) clonedDataContract.PrintingPreferenceName = clonedDataContract.PrintingPreferenceName.Substring(0, maxLength);
      clonedDataContract.PrintingPreferenceName += CompliancePackTemplateManagerViewModelResource.Copy;
      InitializeDetailView(clonedDataContract, true);
    }

    private void OkCommandExecute()
    {
      // Hides the popup by publishing its smart popup type with Show set to false.
      EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = false, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CompliancePackTemplateManager });
    }

    #endregion //Command

    #region Tasks Handling

    #region Cancel

    protected void DoCancel(ModalResult<PrintCompliancePackParamDataContract> resultEvent)
    {
      IsShowEditor = false;
    }

    #endregion //Cancel

    #region Save

    /// <summary>
    /// Saving may add the first template, so the no-data flag is re-evaluated after the editor
    /// closes.
    /// </summary>
    [ValidationErrorHandling]
    protected void DoSave(CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract> resultEvent)
    {
      IsShowEditor = false;
      RaisePropertyChanged(() => IsNoDataVisible);
    }

    #endregion //Save

    #endregion //Tasks Handling

    #region Initialize Method

    /// <summary>
    /// Navigates the editor with two parameters, IsNewOne and the contract keyed by its type name.
    /// Navigation happens before IsShowEditor is set, and passing openEditor false prepares the
    /// editor without showing it.
    /// </summary>
    public void InitializeDetailView(PrintCompliancePackParamDataContract binding, bool newOne, bool openEditor = true)
    {
      RequestNavigate(CompliancePackTemplateEditor, Presentation.ViewModelService.Navigation.NavigationRequestType.Navigate, new ViewParameterCollection()
        {
          { "IsNewOne", newOne },
          { typeof(PrintCompliancePackParamDataContract).Name, binding }
        });
      if (openEditor) IsShowEditor = true;
    }

    #endregion // Initialize Method

    #region PrismEventAgregator Stuff

    private void OnShowCompliancePackTemplateManagerEvent(ShowCompliancePackTemplateManagerEvent obj)
    {
      ValidationMessage = null;
      GridViewModel.LoadTemplates(LoadAllTemplateCallback);
    }

    /// <summary>
    /// The templates argument is ignored; bindings re-read the values through the grid view model.
    /// </summary>
    private void LoadAllTemplateCallback(PrintCompliancePackParamDataContract[] templates)
    {
      RaisePropertyChanged(() => Binding);
      RaisePropertyChanged(() => IsNoDataVisible);
    }

    #endregion //PrismEventAgregator Stuff
  }
}
