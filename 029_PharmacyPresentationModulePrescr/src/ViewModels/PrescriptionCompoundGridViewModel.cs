using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionCompoundGridViewItemModelEvent;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionCompoundGridViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Derives from GridViewModelNoEditor, whose Binding collection, AddItem, DeleteItem, MoveItem,
    /// GetDataContract and Loading flag are used throughout. The last row of Binding is normally
    /// the empty row appended by AddEditionRow, and the Up, Down and Delete guards, the multi-row
    /// validation and the save-as ingredient list all leave that last row out.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionCompoundGridViewModel, IPrescriptionCompoundGridViewModel>))]
    public class PrescriptionCompoundGridViewModel : GridViewModelNoEditor<IPrescriptionCompoundGridViewItemModel, PrescriptionCompoundCompositionDataContract>, IPrescriptionCompoundGridViewModel
    {
        #region Field

        /// <summary>
        /// Each controller is wrapped in Lazy, so the factory passed to the constructor runs only
        /// on the first read of the matching private property, and later reads reuse that same
        /// instance.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        /// <summary>
        /// The patient's third parties exactly as last passed to UpdateThirdParties. They are kept
        /// apart from the effective set so that clearing the insurer type can fall back to them.
        /// </summary>
        private Dictionary<StandardThirdParty, Guid> _originalThirdPartiesPatient;
        /// <summary>
        /// Effective third parties, rebuilt by UpdateAllThirdParties from either the insurer type
        /// or the patient's own set. They are pushed to every row and are also used to pick the
        /// coverage third party when special considerations and programs are preloaded.
        /// </summary>
        private Dictionary<StandardThirdParty, Guid> _thirdParties;
        /// <summary>
        /// Clone of the prescription's composition taken by SaveStateOnOpen at the end of
        /// AssignBinding. RestoreStateOnCancel writes it back onto the prescription when the editor
        /// is cancelled.
        /// </summary>
        private PrescriptionCompoundCompositionsDataContract _savedBinding;
        private readonly Lazy<IPrescriptionCompoundController> _controller;
        private readonly Lazy<IPrescriptionCompoundCompositionController> _prescriptionCompoundCompositionController;
        /// <summary>
        /// Id of the recipe whose content was last applied, or that came with the prescription.
        /// FillRecipe compares it with CompoundRecipeId so that opening and closing the recipe list
        /// without a change does not reload the recipe and overwrite the rows.
        /// </summary>
        private Guid? _lastCompoundRecipeIdSelected = null;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        /// <value>The workflow client controller.</value>
        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        /// <summary>
        /// Bound by the view and created once in the constructor. Each guard is re-queried through
        /// RaiseCanExecuteChanged whenever the state it reads changes, which is why so many setters
        /// below refresh CompoundCloseCommand.
        /// </summary>
        public DelegateCommand CompoundLinkCommand { get; set; }
        public DelegateCommand CompoundUpCommand { get; set; }
        public DelegateCommand CompoundDownCommand { get; set; }
        public DelegateCommand CompoundDeleteCommand { get; set; }
        public DelegateCommand CompoundCloseCommand { get; set; }
        public DelegateCommand CompoundCancelCommand { get; set; }

        /// <summary>
        /// Gets the saved compound compositions
        /// </summary>
        public PrescriptionCompoundCompositionsDataContract SavedCompoundCompositions
        {
            // Exposes the clone taken when the editor opened, or null when the prescription had no
            // composition to clone.
            get { return _savedBinding; }
        }

        /// <summary>
        /// CompoundType, CompoundDetail and CompoundCategory hold the selected objects. The
        /// bindable CompoundingType, CompoundingDetail and CompoundingCategory properties below
        /// read and write these same fields, exposing type and detail by UniqueId and raising the
        /// notifications.
        /// </summary>
        public Infrastructure.DataContract.CDM.CompoundingTypeDataContract CompoundType { get; set; }
        public Infrastructure.DataContract.CDM.CompoundingDetailDataContract CompoundDetail { get; set; }
        public CompoundingCategoryDataContract CompoundCategory { get; set; }
        /// <summary>
        /// Light entry from CompoundRecipeList that matches CompoundRecipeId, or null. It is set by
        /// FillRecipe and as a side effect of reading CompoundRecipeList.
        /// </summary>
        public CompoundRecipeResponseDataContract CompoundRecipe { get; set; }

        /// <summary>
        /// Gets the data context.
        /// </summary>
        /// <value>The data context.</value>
        public PrescriptionDataContext Prescription { get; protected set; }

        private IPrescriptionCompoundController Controller
        {
            get { return _controller.Value; }
        }

        private IPrescriptionCompoundCompositionController PrescriptionCompoundCompositionController
        {
            get { return _prescriptionCompoundCompositionController.Value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Takes factories rather than instances and invokes none of them here, so constructing the
        /// view model makes no service call. The commands must exist before any setter runs,
        /// because most setters call CompoundCloseCommand.RaiseCanExecuteChanged.
        /// </summary>
        public PrescriptionCompoundGridViewModel(Func<IPrescriptionCompoundController> controller, Func<IPrescriptionCompoundCompositionController> prescriptionCompoundCompositionController, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PrescriptionCompoundGridViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _controller = new Lazy<IPrescriptionCompoundController>(controller);
            _prescriptionCompoundCompositionController = new Lazy<IPrescriptionCompoundCompositionController>(prescriptionCompoundCompositionController);

            CompoundLinkCommand = new DelegateCommand(CompoundLinkExecute, CompoundLinkCanExecute);
            CompoundUpCommand = new DelegateCommand(CompoundUpExecute, CompoundUpCanExecute);
            CompoundDownCommand = new DelegateCommand(CompoundDownExecute, CompoundDownCanExecute);
            CompoundDeleteCommand = new DelegateCommand(CompoundDeleteExecute, CompoundDeleteCanExecute);
            CompoundCloseCommand = new DelegateCommand(CompoundCloseExecute, CompoundCloseCanExecute);
            CompoundCancelCommand = new DelegateCommand(CompoundCancelExecute, CompoundCancelCanExecute);
        }
        #endregion

        #region Compound Recipe

        /// <summary>
        /// Full recipe, with its texts and ingredients. It is loaded asynchronously, with
        /// ingredients after a recipe pick or alone when a saved prescription refers to a recipe,
        /// and it is null while nothing is loaded.
        /// </summary>
        private CompoundRecipeDataContract _completeCompoundRecipe;

        /// <summary>
        /// Gets or sets the complete compound recipe.
        /// </summary>
        /// <value>The complete compound recipe.</value>
        private CompoundRecipeDataContract CompleteCompoundRecipe
        {
            get { return _completeCompoundRecipe; }
            // Setting it raises IsCompoundRecipeSelected and every recipe-derived text, so those
            // read-only properties need no setters of their own.
            set
            {
                _completeCompoundRecipe = value;
                RaisePropertyChanged(() => IsCompoundRecipeSelected);
                RaisePropertyChanged(() => RequiredEquipment);
                RaisePropertyChanged(() => PreparationProtocol);
                RaisePropertyChanged(() => FinalAppearance);
                RaisePropertyChanged(() => StabilityConservation);
                RaisePropertyChanged(() => Packaging);
                RaisePropertyChanged(() => Reference);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is compound recipe selected.
        /// </summary>
        /// <value><c>true</c> if this instance is compound recipe selected; otherwise, <c>false</c>.</value>
        public bool IsCompoundRecipeSelected
        {
            get { return CompleteCompoundRecipe != null; }
        }

        /// <summary>
        /// Gets the required equipment.
        /// </summary>
        /// <value>The required equipment.</value>
        public string RequiredEquipment
        {
            // Each recipe text below returns the Current value of its StringDataContract, and
            // returns null when no recipe is loaded or when that particular text is absent from
            // the recipe.
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.RequiredEquipment != null) ? CompleteCompoundRecipe.RequiredEquipment.Current : null; }
        }

        /// <summary>
        /// Gets the preparation protocol.
        /// </summary>
        /// <value>The preparation protocol.</value>
        public string PreparationProtocol
        {
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.PreparationProtocol != null) ? CompleteCompoundRecipe.PreparationProtocol.Current : null; }
        }

        /// <summary>
        /// Gets the final appearance.
        /// </summary>
        /// <value>The final appearance.</value>
        public string FinalAppearance
        {
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.FinalAppearance != null) ? CompleteCompoundRecipe.FinalAppearance.Current : null; }
        }

        /// <summary>
        /// Gets the stability conservation.
        /// </summary>
        /// <value>The stability conservation.</value>
        public string StabilityConservation
        {
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.StabilityConservation != null) ? CompleteCompoundRecipe.StabilityConservation.Current : null; }
        }

        /// <summary>
        /// Gets the packaging.
        /// </summary>
        /// <value>The packaging.</value>
        public string Packaging
        {
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.Packaging != null) ? CompleteCompoundRecipe.Packaging.Current : null; }
        }

        /// <summary>
        /// Gets the reference.
        /// </summary>
        /// <value>The reference.</value>
        public string Reference
        {
            get { return (CompleteCompoundRecipe != null && CompleteCompoundRecipe.Reference != null) ? CompleteCompoundRecipe.Reference.Current : null; }
        }
        #endregion

        #region Compound Recipe

        private int _selectedCompoundTabIndex;

        /// <summary>
        /// Gets or sets the index of the selected compound tab.
        /// </summary>
        /// <value>The index of the selected compound tab.</value>
        public int SelectedCompoundTabIndex
        {
            // Set back to 0 by ClearBinding, so the editor reopens on the first tab.
            get { return _selectedCompoundTabIndex; }
            set
            {
                _selectedCompoundTabIndex = value;
                RaisePropertyChanged(() => SelectedCompoundTabIndex);
            }
        }

        private bool _compoundSaveAsOnClose;

        /// <summary>
        /// Gets or sets a value indicating whether [compound save as on close].
        /// </summary>
        /// <value><c>true</c> if [compound save as on close]; otherwise, <c>false</c>.</value>
        public bool CompoundSaveAsOnClose
        {
            // When true, closing first saves the grid as a recipe through CompoundSaveAsExecute.
            // ClearBinding resets it to false.
            get { return _compoundSaveAsOnClose; }
            set
            {
                if (_compoundSaveAsOnClose == value)
                {
                    return;
                }
                _compoundSaveAsOnClose = value;
                RaisePropertyChanged(() => CompoundSaveAsOnClose);
            }
        }

        private bool _isSaving;
        /// <summary>
        /// Gets the is saving.
        /// </summary>
        /// <value>The is saving.</value>
        public bool IsSaving
        {
            get { return _isSaving; }
            set
            {
                // Saving disables both Close and Cancel. The loading flags below refresh only
                // Close, so Cancel stays usable to abort a pending read while packs or recipes
                // load.
                _isSaving = value;
                RaisePropertyChanged(() => IsSaving);
                RaisePropertyChanged(() => IsProgressBarVisible);
                CompoundCloseCommand.RaiseCanExecuteChanged();
                CompoundCancelCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isLoadingProductPacks;
        public bool IsLoadingProductPacks
        {
            get { return _isLoadingProductPacks; }
            set
            {
                _isLoadingProductPacks = value;
                RaisePropertyChanged(() => IsLoadingProductPacks);
                RaisePropertyChanged(() => IsProgressBarVisible);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isLoadingCompoundRecipe;
        public bool IsLoadingCompoundRecipe
        {
            get { return _isLoadingCompoundRecipe; }
            set
            {
                _isLoadingCompoundRecipe = value;
                RaisePropertyChanged(() => IsLoadingCompoundRecipe);
                RaisePropertyChanged(() => IsProgressBarVisible);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isLoadingCompoundRecipeWithIngredients;
        public bool IsLoadingCompoundRecipeWithIngredients
        {
            get { return _isLoadingCompoundRecipeWithIngredients; }
            set
            {
                _isLoadingCompoundRecipeWithIngredients = value;
                RaisePropertyChanged(() => IsLoadingCompoundRecipeWithIngredients);
                RaisePropertyChanged(() => IsProgressBarVisible);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsProgressBarVisible
        {
            get
            {
                // True while a save or any of the three asynchronous reads is pending;
                // CompoundCloseCanExecute refuses to close while it is true.
                return (IsSaving || IsLoadingProductPacks || IsLoadingCompoundRecipe || IsLoadingCompoundRecipeWithIngredients);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a new instance.
        /// </summary>
        /// <value><c>true</c> if this instance is a new instance; otherwise, <c>false</c>.</value>
        public bool IsCreation
        {
            // A prescription whose unique id is Guid.Empty has not been stored yet. Close uses
            // this to suppress the modified flag, and Cancel uses it to decide whether the
            // compound should be removed.
            get { return Prescription == null || Prescription.UniqueId == Guid.Empty; }
        }

        /// <summary>
        /// Set by AssignBinding to whether the prescription already carried a compound, and set to
        /// IsCreation when the editor closes. Cancel reads it together with IsCreation.
        /// </summary>
        public bool IsCompoundCreate { get; set; }

        private bool _compoundGridHasErrors;

        /// <summary>
        /// Gets or sets a value indicating whether [compound grid has errors].
        /// </summary>
        /// <value><c>true</c> if [compound grid has errors]; otherwise, <c>false</c>.</value>
        public bool CompoundGridHasErrors
        {
            get { return _compoundGridHasErrors; }
            set
            {
                if (_compoundGridHasErrors == value)
                {
                    return;
                }
                // Only the Close guard is refreshed here; the setter raises no PropertyChanged, so
                // bindings reading this flag are not notified by it.
                _compoundGridHasErrors = value;
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private string _compoundName;

        /// <summary>
        /// Gets or sets the compound name.
        /// </summary>
        /// <value>The compound name.</value>
        public virtual string CompoundName
        {
            get { return _compoundName; }
            [NotifyWhenDirty]
            set
            {
                if (value == _compoundName)
                {
                    return;
                }
                _compoundName = value;
                RaisePropertyChanged(() => CompoundName);
                // Close needs a non-blank name, so each change of the name refreshes its guard.
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private string _compoundStrength;

        /// <summary>
        /// Gets or sets the compound strength.
        /// </summary>
        /// <value>The compound strength.</value>
        public virtual string CompoundStrength
        {
            get { return _compoundStrength; }
            [NotifyWhenDirty]
            set
            {
                if (value == _compoundStrength)
                {
                    return;
                }
                _compoundStrength = value;
                RaisePropertyChanged(() => CompoundStrength);
            }
        }

        private short? _compoundPreparationTime;

        /// <summary>
        /// Gets or sets the compound preparation time.
        /// </summary>
        /// <value>The compound preparation time.</value>
        public virtual short? CompoundPreparationTime
        {
            get { return _compoundPreparationTime; }
            [NotifyWhenDirty]
            set
            {
                if (value == _compoundPreparationTime)
                {
                    return;
                }
                _compoundPreparationTime = value;
                // The preparation time is stored as given; nothing in this view model derives
                // another value from it.
                RaisePropertyChanged(() => CompoundPreparationTime);
            }
        }

        private short? _compoundExpirationDuration;

        public virtual short? CompoundExpirationDuration
        {
            get { return _compoundExpirationDuration; }
            [NotifyWhenDirty]
            set
            {
                // Duration and date are kept in step: setting either one recomputes the other from
                // the service date, falling back to the written date.
                _compoundExpirationDuration = value;
                RaisePropertyChanged(() => CompoundExpirationDuration);
                UpdateExpirationDate();
            }
        }

        private DateTime? _compoundExpirationDate;

        public virtual DateTime? CompoundExpirationDate
        {
            get { return _compoundExpirationDate; }
            [NotifyWhenDirty]
            set
            {
                _compoundExpirationDate = value;
                RaisePropertyChanged(() => CompoundExpirationDate);
                UpdateExpirationDuration();
            }
        }

        public bool CompoundingCategoryMandatory
        {
            get
            {
                // With no categories to choose from, none can be required.
                if (CompoundingCategoryList == null || !CompoundingCategoryList.Any())
                {
                    return false;
                }

                // Looks up the active patient's card whose third party is
                // ConstantUniqueIds.RamqThirdPartyUniqueId; a missing patient or card collection
                // gives null.
                PatientCardDataContract ramqCard = ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection != null ? ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection.FirstOrDefault(pc => pc.ThirdPartyUniqueId == Infrastructure.DataContract.Common.ConstantUniqueIds.RamqThirdPartyUniqueId) : null;
                // Not required when there is no such card and the insurer type is anything but
                // None, which includes a null insurer type, or when the card is active. The check
                // below therefore runs only for a patient with no card and insurer type None, or
                // with a card that is not active.
                if ((ramqCard == null && PatientInsurerType != Pharmacy.DataContract.Prescription.Enum.PatientInsurerType.None) || (ramqCard != null && ramqCard.Status == Pharmacy.DataContract.Common.TypeState.Active))
                {
                    return false;
                }
                if (CompoundingType.HasValue && CompoundingDetail.HasValue)
                {
                    // Required only when some type-detail pair for the selected type and detail
                    // has CompoundingCategoryRequired. For example, with type T whose detail D
                    // requires a category and detail E does not, choosing T with D makes the
                    // category mandatory and T with E does not.
                    return CompleteCompoundingTypeDetailList.Any(i => i.CompoundingType.UniqueId == CompoundingType.Value && i.CompoundingDetail.UniqueId == CompoundingDetail.Value && i.CompoundingCategoryRequired);
                }
                return false;
            }
        }

        public virtual CompoundingCategoryDataContract CompoundingCategory
        {
            get { return CompoundCategory; }
            [NotifyWhenDirty]
            set
            {
                if (CompoundCategory == value)
                {
                    return;
                }
                // Writes the shared CompoundCategory field, which AssignBinding, the recipe
                // callback and ClearBinding also set directly without passing through this setter.
                CompoundCategory = value;
                RaisePropertyChanged(() => CompoundingCategory);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private CompoundingCategoryDataContract[] _compoundingCategoryList;
        private ObservableCollection<CompoundingCategoryDataContract> _observableCompoundingCategoryList;

        /// <summary>
        /// Gets the compounding category list.
        /// </summary>
        /// <value>The compounding category list.</value>
        public ObservableCollection<CompoundingCategoryDataContract> CompoundingCategoryList
        {
            get
            {
                // The category array is cached for the life of the instance and is read for the
                // province active at the first read; ClearBinding does not reset it.
                if (_compoundingCategoryList == null)
                {
                    //we want the option none available with sequence 0
                    List<ListItemDataContract> compoundingCategoryList = Controller.ReadAllCompoundingCategory(ViewModelFactory.ApplicationContext.ActiveProvince).ToList();
                    compoundingCategoryList.Add(new ListItemDataContract { Sequence = 0 });
                    // Each item gets a bilingual tooltip from GetToolTipForCompoundingCategory;
                    // the added empty item, and any category it does not recognise, get null.
                    _compoundingCategoryList = compoundingCategoryList.Select(i => new CompoundingCategoryDataContract { CompoundingCategory = i, ToolTip = GetToolTipForCompoundingCategory(i) }).ToArray();
                }
                // OrderBy is stable, so entries with equal Sequence keep their read order. The
                // observable wrapper is created once as well, so bindings keep the same instance
                // on every read.
                return _observableCompoundingCategoryList ?? (_observableCompoundingCategoryList = new ObservableCollection<CompoundingCategoryDataContract>(_compoundingCategoryList.OrderBy(i => i.CompoundingCategory.Sequence)));
            }
        }

        private string _sig;

        public virtual string Sig
        {
            get { return _sig; }
            [NotifyWhenDirty]
            set
            {
                // Always written and raised, even when unchanged. AssignBinding and ClearBinding
                // bypass it through the backing field.
                _sig = value;
                RaisePropertyChanged(() => Sig);
            }
        }

        private bool _isExternallyPrepared;

        public virtual bool IsExternallyPrepared
        {
            get { return _isExternallyPrepared; }
            [NotifyWhenDirty]
            set
            {
                _isExternallyPrepared = value;
                RaisePropertyChanged(() => IsExternallyPrepared);
            }
        }

        private bool _isPreparedWithCapsuleFiller;

        public virtual bool IsPreparedWithCapsuleFiller
        {
            get { return _isPreparedWithCapsuleFiller; }
            [NotifyWhenDirty]
            set
            {
                _isPreparedWithCapsuleFiller = value;
                RaisePropertyChanged(() => IsPreparedWithCapsuleFiller);
            }
        }

        private bool _isPreparedForAnotherEstablishment;

        public virtual bool IsPreparedForAnotherEstablishment
        {
            get { return _isPreparedForAnotherEstablishment; }
            [NotifyWhenDirty]
            set
            {
                _isPreparedForAnotherEstablishment = value;
                RaisePropertyChanged(() => IsPreparedForAnotherEstablishment);
                // Preparing for another establishment defaults the insurer to None when none is
                // set. Turning it off clears the insurer, transport and packaging values; the
                // patient's original third parties are kept, so clearing the insurer gives the
                // rows the patient's own third parties again.
                if (_isPreparedForAnotherEstablishment && !_patientInsurerType.HasValue)
                {
                    PatientInsurerType = Pharmacy.DataContract.Prescription.Enum.PatientInsurerType.None;
                }
                else if (!_isPreparedForAnotherEstablishment)
                {
                    PatientInsurerType = null;
                    EmergencyTransportation = null;
                    PackagingFee = null;
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<Pharmacy.DataContract.Prescription.Enum.PatientInsurerType>> PatientInsurerTypeList
        {
            // EnumViewModel.GetItems is called on every read, and OnLanguageChange raises this
            // property so the view fetches the names again.
            get { return EnumViewModel<Pharmacy.DataContract.Prescription.Enum.PatientInsurerType>.GetItems(); }
        }

        private Pharmacy.DataContract.Prescription.Enum.PatientInsurerType? _patientInsurerType;

        public virtual Pharmacy.DataContract.Prescription.Enum.PatientInsurerType? PatientInsurerType
        {
            get { return _patientInsurerType; }
            [NotifyWhenDirty]
            set
            {
                _patientInsurerType = value;
                RaisePropertyChanged(() => PatientInsurerType);
                // The mandatory-category rule depends on the insurer type, so it is re-raised
                // along with the Close guard.
                RaisePropertyChanged(() => CompoundingCategoryMandatory);
                CompoundCloseCommand.RaiseCanExecuteChanged();
                // While the base class is loading, only notifications run. Otherwise each row
                // recomputes its costs for the service date with false, the effective third
                // parties are rebuilt from the new insurer type, and special considerations and
                // programs are reloaded against them.
                if (!Loading)
                {
                    foreach (IPrescriptionCompoundGridViewItemModel composition in Binding)
                    {
                        composition.UpdateCosts(GetServiceDate(), false);
                    }
                    //Update thirdparties with patientInsurerType
                    UpdateAllThirdParties();
                    ReloadSpecialList();
                }
            }
        }

        private decimal? _emergencyTransportation;

        public virtual decimal? EmergencyTransportation
        {
            get { return _emergencyTransportation; }
            [NotifyWhenDirty]
            set
            {
                _emergencyTransportation = value;
                RaisePropertyChanged(() => EmergencyTransportation);
            }
        }

        private decimal? _packagingFee;

        public virtual decimal? PackagingFee
        {
            get { return _packagingFee; }
            [NotifyWhenDirty]
            set
            {
                _packagingFee = value;
                RaisePropertyChanged(() => PackagingFee);
            }
        }

        private StringDataContract GetToolTipForCompoundingCategory(ListItemDataContract compoundingCategory)
        {
            // Returns a StringDataContract carrying the English and French resource texts for the
            // three known non-sterile category ids. Any other item returns null.
            if (compoundingCategory.UniqueId == ConstantUniqueIds.NonSterileCompoundingCategory1ListItemUniqueId)
            {
                return new StringDataContract(Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory1ToolTip", StringDataContract.EnglishCultureInfo), Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory1ToolTip", StringDataContract.FrenchCultureInfo));
            }
            if (compoundingCategory.UniqueId == ConstantUniqueIds.NonSterileCompoundingCategory2ListItemUniqueId)
            {
                return new StringDataContract(Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory2ToolTip", StringDataContract.EnglishCultureInfo), Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory2ToolTip", StringDataContract.FrenchCultureInfo));
            }
            if (compoundingCategory.UniqueId == ConstantUniqueIds.NonSterileCompoundingCategory3ListItemUniqueId)
            {
                return new StringDataContract(Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory3ToolTip", StringDataContract.EnglishCultureInfo), Resources.PrescriptionCompoundGridViewModel.ResourceManager.GetString("NonSterileCompoundingCategory3ToolTip", StringDataContract.FrenchCultureInfo));
            }
            return null;
        }

        public bool IsEstablishement
        {
            get
            {
                // True when the active patient is of PersonType.Establishement; AssignBinding
                // raises it at the end of every load.
                return ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.Type == Infrastructure.DataContract.Enum.PersonType.Establishement;
            }
        }

        public virtual Guid? CompoundingType
        {
            get
            {
                // Reports null while there is no grid collection, even when a type object is held.
                if (Binding == null || CompoundType == null)
                {
                    return null;
                }
                return CompoundType.UniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                // The id is resolved against the cached type list. If that list has not been read
                // yet, or does not hold the id, the selection becomes null. Raising the detail
                // list makes the view re-read it, and that getter filters details for the new
                // type.
                CompoundType = value.HasValue && _compoundingTypeList != null ? _compoundingTypeList.FirstOrDefault(ct => ct.UniqueId == value.Value) : null;
                RaisePropertyChanged(() => CompoundingType);
                RaisePropertyChanged(() => CompoundingDetailList);
                RaisePropertyChanged(() => CompoundingDetailListAvailable);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingTypeDataContract> _compoundingTypeList;

        /// <summary>
        /// Gets the compounding type list.
        /// </summary>
        /// <value>The compounding type list.</value>
        public ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingTypeDataContract> CompoundingTypeList
        {
            get
            {
                if (_compoundingTypeList == null)
                {
                    IEnumerable<Infrastructure.DataContract.CDM.CompoundingTypeDataContract> compoundingTypeList = Controller.ReadAllCompoundingType();
                    // A null answer from the controller leaves the cache null, so the next read
                    // queries the controller again.
                    _compoundingTypeList = (compoundingTypeList != null) ? new ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingTypeDataContract>(compoundingTypeList) : null;
                }
                if (_compoundingTypeList != null)
                {
                    // The list is rebuilt on every read: types other than None are sorted by
                    // current-language name and the None type is put last. For example, Ointment,
                    // None, Capsule comes out as Capsule, Ointment, None. The result replaces the
                    // cache, so the next read sorts the already-ordered list again.
                    List<Infrastructure.DataContract.CDM.CompoundingTypeDataContract> result = _compoundingTypeList.Where(ct => ct.Type != StandardCompoundingType.None).OrderBy(ct => ct.Name.Current).ToList();
                    Infrastructure.DataContract.CDM.CompoundingTypeDataContract noneCompoundingType = _compoundingTypeList.FirstOrDefault(ct => ct.Type == StandardCompoundingType.None);
                    if (noneCompoundingType != null)
                    {
                        result.Add(noneCompoundingType);
                    }
                    _compoundingTypeList = new ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingTypeDataContract>(result);
                }
                return _compoundingTypeList;
            }
        }

        private ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> _compoundingDetailList;
        /// <summary>
        /// Every type-detail pair, read from the controller once, on the first call of
        /// GetCompoundingDetailList. It serves both to list the details of a type and to decide
        /// whether a category is required.
        /// </summary>
        private IEnumerable<Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract> CompleteCompoundingTypeDetailList;

        public virtual Guid? CompoundingDetail
        {
            get
            {
                if (Binding == null || CompoundDetail == null)
                {
                    return null;
                }
                return CompoundDetail.UniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                // Resolved against the detail list last built by the CompoundingDetailList getter
                // or by LoadCompoundingDetail; an id that is not in that list gives null.
                CompoundDetail = value.HasValue && _compoundingDetailList != null ? _compoundingDetailList.FirstOrDefault(cd => cd.UniqueId == value.Value) : null;
                RaisePropertyChanged(() => CompoundingDetail);
                RaisePropertyChanged(() => CompoundingCategoryMandatory);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> CompoundingDetailList
        {
            get
            {
                if (CompoundingType.HasValue)
                {
                    List<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> detailsList = null;
                    detailsList = GetCompoundingDetailList();
                    if (detailsList != null)
                    {
                        // Same ordering rule as the type list: ordinary details are sorted by name
                        // and the Complementary detail goes last.
                        List<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> result = detailsList.Where(cd => cd.StandardDetail != StandardCompoundingDetail.Complementary)
                            .OrderBy(cd => cd.Name.Current)
                            .ToList();
                        Infrastructure.DataContract.CDM.CompoundingDetailDataContract complementaryDetails = detailsList.FirstOrDefault(cd => cd.StandardDetail == StandardCompoundingDetail.Complementary);
                        if (complementaryDetails != null)
                        {
                            result.Add(complementaryDetails);
                        }
                        _compoundingDetailList = new ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingDetailDataContract>(result);

                        // Reading the list has a side effect: when the type offers exactly one
                        // detail, that detail is selected through the CompoundingDetail setter,
                        // which raises its notifications and refreshes Close.
                        if (detailsList != null && detailsList.Count == 1)
                        {
                            CompoundingDetail = detailsList.Single().UniqueId;
                        }
                    }
                }
                else
                {
                    // With no type selected, the list is dropped, so the CompoundingDetail setter
                    // then resolves any id to null.
                    _compoundingDetailList = null;
                }
                return _compoundingDetailList;
            }
        }

        private List<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> GetCompoundingDetailList()
        {
            if (!CompoundingType.HasValue)
            {
                return null;
            }
            if (CompleteCompoundingTypeDetailList == null)
            {
                CompleteCompoundingTypeDetailList = Controller.ReadAllCompoundingTypeDetail();
            }
            // Several pairs may carry the same detail for one type, so the details are
            // deduplicated by UniqueId through CompoundingDetailDataContractUniqueIdComparer.
            return CompleteCompoundingTypeDetailList.Where(i => i.CompoundingType.UniqueId == CompoundingType.Value).Select(i => i.CompoundingDetail).Distinct(new CompoundingDetailDataContractUniqueIdComparer()).ToList();
        }

        public bool CompoundingDetailListAvailable
        {
            get
            {
                // Details can be chosen only once a type is selected, because the detail list is
                // filtered by type.
                return CompoundingType.HasValue;
            }
        }

        private Guid? _compoundRecipeId;

        public virtual Guid? CompoundRecipeId
        {
            get { return _compoundRecipeId; }
            [NotifyWhenDirty]
            set
            {
                // Guid.Empty is stored as null, so an empty id and a missing id compare equal here
                // and in FillRecipe.
                if (value == Guid.Empty)
                {
                    value = null;
                }
                if (_compoundRecipeId == value)
                {
                    return;
                }
                _compoundRecipeId = value;
                // FillRecipe decides whether the new recipe is loaded now or only once the
                // drop-down closes.
                FillRecipe();
            }
        }

        private bool _compoundRecipeListIsOpen;

        public virtual bool CompoundRecipeListIsOpen
        {
            get
            {
                return _compoundRecipeListIsOpen;
            }
            set
            {
                if (_compoundRecipeListIsOpen == value)
                {
                    return;
                }
                _compoundRecipeListIsOpen = value;
                // Closing the drop-down is what lets FillRecipe load a recipe that was picked
                // while it was open.
                FillRecipe();
            }
        }

        /// <summary>
        /// Loads the selected recipe once the recipe list is closed.
        /// </summary>
        private void FillRecipe()
        {
            // Nothing is done when the id matches the recipe already applied. Example: the id
            // moves from A to B while the list is open; the loaded recipe is cleared but nothing
            // is read, and the last selection stays A. When the list closes, B still differs from
            // A, so B is read and becomes the last selection.
            if (_lastCompoundRecipeIdSelected == CompoundRecipeId)
            {
                return;
            }
            // The previous recipe's texts are dropped at once, before any new read completes.
            CompleteCompoundRecipe = null;
            // Also requires the recipe list to have been read, since the pick is looked up in its
            // cache.
            if (!CompoundRecipeListIsOpen && _compoundRecipeList != null)
            {
                CompoundRecipe = _compoundRecipeList.SingleOrDefault(s => s.UniqueId == CompoundRecipeId);
                UpdateCompoundRecipeValueFromSelection(CompoundRecipe);
                _lastCompoundRecipeIdSelected = CompoundRecipeId;
            }
            RaisePropertyChanged(() => CompoundRecipeId);
            CompoundLinkCommand.RaiseCanExecuteChanged();
            // Validation is refreshed before the Close guard, because that guard reads
            // IsAllCompoundItemsDataValidated.
            CheckItemsDataValidated();
            CompoundCloseCommand.RaiseCanExecuteChanged();
        }

        private ReadPackSearchResultByCriteriaDataContract GetPackSearchResultCriteria()
        {
            // Pack criteria for recipe ingredients. Coverage uses the prescription's service date
            // as is, which may be null, while the service date itself falls back to today's UTC
            // date. Requires Prescription to be set.
            return new ReadPackSearchResultByCriteriaDataContract
            {
                CoverageDate = Prescription.Detail.Identification.ServiceDate,
                FilterByHasPrescriptionUnit = true,
                DisplayStocks = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisplayStocks),
                DefaultCostBase = ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase),
                ServiceDate = Prescription.Detail.Identification.ServiceDate ?? DateTime.UtcNow.Date
            };
        }

        private void UpdateCompoundRecipeValueFromSelection(CompoundRecipeResponseDataContract compoundRecipeSelection)
        {
            if (compoundRecipeSelection == null)
            {
                return;
            }
            // The progress flag raised here blocks Close until
            // ReadCompoundRecipeWithIngredientsCallback clears it at its end.
            IsLoadingCompoundRecipeWithIngredients = true;
            CompleteCompoundRecipe = null;
            ReadCompoundRecipeWithIngredientsDataContract criteria = new ReadCompoundRecipeWithIngredientsDataContract
            {
                UniqueId = compoundRecipeSelection.UniqueId,
                PackCriteria = GetPackSearchResultCriteria()
            };
            // The read is asynchronous; the compound fields and the rows are replaced in the
            // callback.
            Controller.ReadCompoundRecipeWithIngredients(criteria, (r) => ReadCompoundRecipeWithIngredientsCallback(r));
        }

        private void ReadCompoundRecipeWithIngredientsCallback(CompoundRecipeDataContract compoundRecipe)
        {
            // Replaces the compound fields and every row with the recipe's content.
            // LoadCompoundingDetail runs first, so the type is set and the detail list is built
            // for it before CompoundDetail is taken from the recipe.
            CompleteCompoundRecipe = compoundRecipe;
            LoadCompoundingDetail(CompleteCompoundRecipe);
            // Name, strength, reference number, preparation time and expiration duration are
            // written to backing fields, which skips their setters and whatever their
            // [NotifyWhenDirty] marking does; the notifications are raised together further down.
            _compoundName = CompleteCompoundRecipe.Name.Current;
            CompoundDetail = CompleteCompoundRecipe.CompoundingDetail;
            _compoundStrength = CompleteCompoundRecipe.Strength.Current;
            _compoundRecipeReferenceNumber = CompleteCompoundRecipe.ReferenceNumber;
            _compoundPreparationTime = CompleteCompoundRecipe.PreparationTime;
            _compoundExpirationDuration = CompleteCompoundRecipe.ExpirationDuration;
            // The expiration date is derived from the recipe's duration and the prescription's
            // service or written date.
            UpdateExpirationDate();
            // Form and category are matched by UniqueId against this view model's own lists, so
            // the selected objects are the instances the combo boxes hold; a recipe value missing
            // from those lists gives null.
            _actualForm = CompleteCompoundRecipe.Form != null ? FormsList.FirstOrDefault(i => i.UniqueId == CompleteCompoundRecipe.Form.UniqueId) : null;
            CompoundCategory = CompleteCompoundRecipe.CompoundingCategory != null ? CompoundingCategoryList.FirstOrDefault(i => i.CompoundingCategory.UniqueId == CompleteCompoundRecipe.CompoundingCategory.UniqueId) : null;
            // DefaultPriceCode, Sig and IsPreparedWithCapsuleFiller go through their setters. Sig
            // uses the patient's language when the recipe has a text for it, falls back to the
            // current text, and is empty when there is no sig or no active patient.
            DefaultPriceCode = CompleteCompoundRecipe.PricingPolicy?.PriceCode;
            Sig = CompleteCompoundRecipe.Sig == null || ViewModelFactory.ApplicationContext.ActivePatient == null
                ? string.Empty
                : CompleteCompoundRecipe.Sig.GetForLanguage(ViewModelFactory.ApplicationContext.ActivePatient.Language) ?? CompleteCompoundRecipe.Sig.Current;
            IsPreparedWithCapsuleFiller = CompleteCompoundRecipe.IsPreparedWithCapsuleFiller;
            RaisePropertyChanged(() => CompoundName);
            RaisePropertyChanged(() => CompoundingDetail);
            RaisePropertyChanged(() => CompoundStrength);
            RaisePropertyChanged(() => CompoundRecipeReferenceNumber);
            RaisePropertyChanged(() => CompoundPreparationTime);
            RaisePropertyChanged(() => ActualForm);
            RaisePropertyChanged(() => CompoundExpirationDuration);
            RaisePropertyChanged(() => CompoundingCategory);
            RaisePropertyChanged(() => CompoundingCategoryMandatory);

            // Every row is removed, edited ingredients and the empty row included, before the
            // ingredients are added.
            Binding.Clear();
            if (CompleteCompoundRecipe.Ingredients != null)
            {
                int index = 0;
                foreach (CompoundRecipeIngredientDataContract ingredient in CompleteCompoundRecipe.Ingredients)
                {
                    AddItem(new PrescriptionCompoundCompositionDataContract
                    {
                        ProductPackUniqueId = Guid.Empty,
                        ProductUniqueId = Guid.Empty
                    });
                    // The grid was cleared and rows are added in order, so Binding[index] is
                    // expected to be the row AddItem just created; the product and pack are then
                    // filled from the ingredient through the row model.
                    IPrescriptionCompoundGridViewItemModel item = Binding[index];
                    item.SetPrescriptionCompoundData(ingredient.Product, ingredient.Pack, false);
                    if (ingredient.Pack != null)
                    {
                        // A recipe may reference a pack that is no longer active; the row is
                        // flagged rather than skipped.
                        item.PackInactive = !ingredient.Pack.PackActive;
                    }
                    // Quantities are written straight to the row's data contract, with billed
                    // equal to prepared, and the row then recomputes its total cost from them.
                    PrescriptionCompoundCompositionDataContract composition = GetDataContract(item);
                    composition.ActiveIngredient = ingredient.Active;
                    composition.QtyPrepared = ingredient.Quantity;
                    composition.QtyBilled = ingredient.Quantity;
                    composition.IsDevice = ingredient.IsDevice;
                    item.UpdateTotalCost();
                    index++;
                }
                // Special considerations and programs are reloaded for the new products only when
                // the recipe has an ingredient list.
                ReloadSpecialList();
            }
            // A fresh empty row follows the ingredients so the next one can be entered.
            AddEditionRow();
            ResizeTabControlOnSelectRecipe();
            IsLoadingCompoundRecipeWithIngredients = false;
        }

        public Action OnResizeTabControlOnSelectRecipe { get; set; }

        public void ResizeTabControlOnSelectRecipe()
        {
            // Invokes the callback supplied by the view, if any; the view model holds no reference
            // to the tab control itself.
            if (OnResizeTabControlOnSelectRecipe != null)
            {
                OnResizeTabControlOnSelectRecipe();
            }
        }

        private void LoadCompoundingDetail(CompoundRecipeDataContract compoundRecipeSelection)
        {
            List<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> detailsList = null;
            // Sets the type from the recipe and rebuilds its detail list with the same ordering as
            // the CompoundingDetailList getter, but without selecting a lone detail, since the
            // caller takes the detail from the recipe right after.
            CompoundType = compoundRecipeSelection.CompoundingType;
            RaisePropertyChanged(() => CompoundingType);
            detailsList = GetCompoundingDetailList();
            if (detailsList != null)
            {
                List<Infrastructure.DataContract.CDM.CompoundingDetailDataContract> result = detailsList.Where(cd => cd.StandardDetail != StandardCompoundingDetail.Complementary)
                    .OrderBy(cd => cd.Name.Current)
                    .ToList();
                Infrastructure.DataContract.CDM.CompoundingDetailDataContract complementaryDetails = detailsList.FirstOrDefault(cd => cd.StandardDetail == StandardCompoundingDetail.Complementary);
                if (complementaryDetails != null)
                {
                    result.Add(complementaryDetails);
                }
                _compoundingDetailList = new ObservableConcurrentCollection<Infrastructure.DataContract.CDM.CompoundingDetailDataContract>(result);
            }
            RaisePropertyChanged(() => CompoundingDetailList);
            RaisePropertyChanged(() => CompoundingDetailListAvailable);
        }

        private ObservableConcurrentCollection<CompoundRecipeResponseDataContract> _compoundRecipeList;


        /// <summary>
        /// Gets the compound recipe list.
        /// </summary>
        /// <value>The compound recipe list.</value>
        public ObservableConcurrentCollection<CompoundRecipeResponseDataContract> CompoundRecipeList
        {
            get
            {
                // Cached after the first successful read; CompoundSaveAsExecute clears the cache
                // so that a newly saved recipe appears.
                if (_compoundRecipeList != null)
                {
                    return _compoundRecipeList;
                }

                List<CompoundRecipeResponseDataContract> result = null;
                IEnumerable<CompoundRecipeResponseDataContract> compoundRecipeResponseCollection = Controller.ReadAllActiveCompoundRecipesLight();
                result = compoundRecipeResponseCollection == null ? null : new List<CompoundRecipeResponseDataContract>(compoundRecipeResponseCollection);
                // Only active recipes are listed, so a current recipe missing from that list is
                // read by id and appended, letting the current pick still show its name.
                if (CompoundRecipeId.HasValue)
                {
                    if (result == null || result.All(s => s.UniqueId != CompoundRecipeId))
                    {
                        CompoundRecipeDataContract compoundRecipe = null;
                        compoundRecipe = Controller.ReadCompoundRecipe(CompoundRecipeId.Value);
                        if (result == null)
                        {
                            result = new List<CompoundRecipeResponseDataContract>();
                        }
                        if (result != null)
                        {
                            result.Add(new CompoundRecipeResponseDataContract() { UniqueId = compoundRecipe.UniqueId, Name = compoundRecipe.Name });
                        }
                    }
                }

                if (result != null)
                {
                    // Sorted by current-language name.
                    _compoundRecipeList = new ObservableConcurrentCollection<CompoundRecipeResponseDataContract>(result.OrderBy(i => i.Name.Current));
                }

                if (_compoundRecipeList != null && _compoundRecipeList.Any())
                {
                    // An empty entry is put first so the pick can be cleared; it is added only
                    // when the list holds at least one recipe.
                    _compoundRecipeList.Insert(0, new CompoundRecipeResponseDataContract());

                    // Reading the list also sets CompoundRecipe to the entry for the current id,
                    // or to null.
                    CompoundRecipe = _compoundRecipeList.SingleOrDefault(s => s.UniqueId == CompoundRecipeId);
                }

                return _compoundRecipeList;
            }
        }

        private string _compoundRecipeReferenceNumber;

        /// <summary>
        /// Gets or sets the compound recipe reference number.
        /// </summary>
        /// <value>The compound recipe reference number.</value>
        public virtual string CompoundRecipeReferenceNumber
        {
            get { return _compoundRecipeReferenceNumber; }
            [NotifyWhenDirty]
            set
            {
                if (value == _compoundRecipeReferenceNumber)
                {
                    return;
                }
                _compoundRecipeReferenceNumber = value;
                RaisePropertyChanged(() => CompoundRecipeReferenceNumber);
            }
        }
        private string _defaultPriceCode;
        public virtual string DefaultPriceCode
        {
            get
            {
                // Set from the recipe when one is picked, and used by CalculateCompoundPricing
                // when the prescription has no price code.
                return _defaultPriceCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == _defaultPriceCode)
                {
                    return;
                }
                _defaultPriceCode = value;
                RaisePropertyChanged(() => DefaultPriceCode);
            }
        }

        public override IPrescriptionCompoundGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                // Changing the selected row changes which of Up, Down and Delete are allowed.
                base.CurrentItem = value;
                RaiseCompoundUpDownDeleteCanExecuteChanged();
            }
        }

        /// <summary>
        /// Totals and device presence as of the last summary; UpdateSummary compares against them
        /// so it raises only what changed.
        /// </summary>
        private decimal _oldTotalPrepared;
        private decimal _oldTotalBilled;
        private bool _oldHasAtLeastOneDevice;

        /// <summary>
        /// Gets the total prepared.
        /// </summary>
        /// <value>The total prepared.</value>
        public decimal TotalPrepared
        {
            // Summed from the rows' data contracts on every read; no total is stored.
            get { return Binding != null ? Binding.Sum(c => GetDataContract(c).QtyPrepared) : default(decimal); }
        }

        /// <summary>
        /// Gets the total billed.
        /// </summary>
        /// <value>The total billed.</value>
        public decimal TotalBilled
        {
            get { return Binding != null ? Binding.Sum(c => GetDataContract(c).QtyBilled) : default(decimal); }
        }

        public bool HasAtLeastOneDevice
        {
            // True when any row is flagged as a device; UpdateSummary uses it to choose how the
            // issued quantity is computed.
            get { return Binding != null && Binding.Any(b => GetDataContract(b).IsDevice); }
        }

        private decimal? _compoundQtyIssued;

        public virtual decimal? CompoundQtyIssued
        {
            get { return _compoundQtyIssued; }
            [NotifyWhenDirty]
            set
            {
                // An unchanged value raises nothing, which keeps UpdateSummary's repeated
                // assignments quiet.
                if (_compoundQtyIssued == value) return;
                _compoundQtyIssued = value;
                RaisePropertyChanged(() => CompoundQtyIssued);
            }
        }

        public bool IsCompoundQtyIssuedEnabled
        {
            // The issued quantity can be edited only once the prescription has a service date;
            // UpdateSummary also recomputes it only in that case.
            get { return Prescription != null && Prescription.Detail.Identification.ServiceDate.HasValue; }
        }

        private decimal _rxCost;
        public decimal RxCost
        {
            get { return _rxCost; }
            set
            {
                if (_rxCost == value) return;
                _rxCost = value;
                RaisePropertyChanged(() => RxCost);
            }
        }

        private decimal _acquisitionCost;
        public decimal AcquisitionCost
        {
            get { return _acquisitionCost; }
            set
            {
                if (_acquisitionCost == value) return;
                _acquisitionCost = value;
                RaisePropertyChanged(() => AcquisitionCost);
            }
        }

        /// <summary>
        /// Result of CheckItemsDataValidated, read by the Close guard.
        /// </summary>
        private bool IsAllCompoundItemsDataValidated { get; set; }

        /// <summary>
        /// Gets the is the display of the RFU beside the package size.
        /// </summary>
        public bool IsDislpayRFU
        {
            get
            {
                // True only when the active province is Ontario.
                return ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario();
            }
        }

        public bool IsSaveAsEnabled
        {
            // Save-as is allowed when every row with a product name has a pack; unnamed rows, such
            // as the empty last row, are ignored. Example: two rows with packs plus an empty row
            // are enabled, while a named row whose pack is Guid.Empty disables it.
            get { return Binding != null && Binding.Select(c => GetDataContract(c)).All(c => string.IsNullOrWhiteSpace(c.ProductName) || c.ProductPackUniqueId != Guid.Empty); }
        }

        /// <summary>
        /// Adds the edition row.
        /// </summary>
        protected void AddEditionRow()
        {
            // A row is appended only when every existing row has a product name, so this method
            // never adds a second unnamed row; a null grid gets nothing.
            if (Binding == null || Binding.Any(x => string.IsNullOrEmpty(GetDataContract(x).ProductName)))
            {
                return;
            }

            AddItem(new PrescriptionCompoundCompositionDataContract
            {
                ProductPackUniqueId = Guid.Empty,
                ProductUniqueId = Guid.Empty
            });

            // Raising Binding and the row commands lets the view and the Up, Down and Delete
            // guards see the new last row.
            RaisePropertyChanged(() => Binding);
            RaiseCompoundUpDownDeleteCanExecuteChanged();
        }

        protected void UpdateSummary()
        {
            if (Binding == null)
            {
                return;
            }

            // Recomputed on every call: RxCost sums the rows' total costs, and AcquisitionCost
            // sums unit acquisition cost times billed quantity. Example: 0.50 × 10 and 2.00 × 3
            // give 11.00.
            RxCost = Binding.Sum(c => GetDataContract(c).TotalCost);
            AcquisitionCost = Binding.Sum(c => GetDataContract(c).AcquisitionCost * GetDataContract(c).QtyBilled);

            bool totalPreparedChanged = _oldTotalPrepared != TotalPrepared;
            bool totalBilledChanged = _oldTotalBilled != TotalBilled;
            bool totalHasAtLeastOneDevice = _oldHasAtLeastOneDevice != HasAtLeastOneDevice;


            // The issued quantity is revisited when the total prepared changed, when device
            // presence changed, or whenever any device row exists.
            if (totalPreparedChanged || totalHasAtLeastOneDevice || HasAtLeastOneDevice)
            {
                RaisePropertyChanged(() => TotalPrepared);

                if (GetServiceDate() != null)
                {
                    // With device rows, the issued quantity is the prepared quantity of the
                    // devices alone; otherwise it is the total prepared. Example: an ingredient of
                    // 30 with a device of 2 gives 2, and the ingredient alone gives 30.
                    if (Binding.Any(b => GetDataContract(b).IsDevice))
                        CompoundQtyIssued = Binding.Where(b => GetDataContract(b).IsDevice).Sum(b => GetDataContract(b).QtyPrepared);
                    else
                        CompoundQtyIssued = TotalPrepared;

                    RaisePropertyChanged(() => CompoundQtyIssued);
                }
            }
            if (totalBilledChanged)
            {
                RaisePropertyChanged(() => TotalBilled);
            }

            // The snapshot is taken after the comparisons, so the next call measures change from
            // this one.
            SetOldTotalQuantities();
            _oldHasAtLeastOneDevice = Binding.Any(b => GetDataContract(b).IsDevice);
        }

        private void SetOldTotalQuantities()
        {
            // Both snapshots sum every row, the empty last row included, in the same way as
            // TotalPrepared and TotalBilled.
            _oldTotalPrepared = Binding.Sum(c => GetDataContract(c).QtyPrepared);
            _oldTotalBilled = Binding.Sum(c => GetDataContract(c).QtyBilled);
        }

        /// <summary>
        /// Raises the compound up down delete can execute changed.
        /// </summary>
        protected virtual void RaiseCompoundUpDownDeleteCanExecuteChanged()
        {
            CompoundUpCommand.RaiseCanExecuteChanged();
            CompoundDownCommand.RaiseCanExecuteChanged();
            CompoundDeleteCommand.RaiseCanExecuteChanged();
        }

        private void AssignCollectionWithProductPacks(PrescriptionCompoundCompositionDataContract[] collection, bool sync)
        {
            if (collection != null)
            {
                //gathering all the pack uniqueIds of the collection
                IEnumerable<Guid> packUniqueIds = collection.Where(c => c.ProductPackUniqueId != Guid.Empty).Select(c => c.ProductPackUniqueId).Distinct();
                if (packUniqueIds.Any())
                {
                    ReadProductPacksDataContract criteria = new ReadProductPacksDataContract
                    {
                        PackUniqueIds = packUniqueIds,
                        Language = ViewModelFactory.ApplicationContext.ActivePatientLanguage,
                        ServiceDate = GetServiceDate(),
                        DefaultCostBase = ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase)
                    };

                    // With sync set, the packs are read synchronously and the grid is rebuilt
                    // before this call returns; otherwise the progress flag is raised and the grid
                    // is rebuilt when the read returns.
                    if (sync)
                    {
                        List<ProductPackDataContract> readProductPacksResult = PrescriptionCompoundCompositionController.ReadProductPacks(criteria);
                        ReadProductPacksCallback(collection, readProductPacksResult);
                    }
                    else
                    {
                        IsLoadingProductPacks = true;
                        PrescriptionCompoundCompositionController.ReadProductPacks(criteria, (productPacks) => ReadProductPacksCallback(collection, productPacks));
                    }
                    return;
                }
            }
            // With no collection or no pack ids, the callback runs at once with no packs, so the
            // rest of the rebuild still happens.
            ReadProductPacksCallback(collection, null);
        }

        protected override void AssignCollection(PrescriptionCompoundCompositionDataContract[] collection, bool skipDispatcher = false)
        {
            // Every call of AssignCollection goes through the pack lookup, in its asynchronous
            // form.
            AssignCollectionWithProductPacks(collection, false);
        }

        private void ReadProductPacksCallback(PrescriptionCompoundCompositionDataContract[] collection, List<ProductPackDataContract> productPacks)
        {
            if (collection != null && productPacks != null)
            {
                foreach (PrescriptionCompoundCompositionDataContract composition in collection)
                {
                    if (composition.ProductPackUniqueId != Guid.Empty)
                    {
                        // Each composition with a pack gets the matching ProductPack, or null when
                        // the read did not return that pack.
                        composition.ProductPack = productPacks.FirstOrDefault(pp => pp.PackUniqueId == composition.ProductPackUniqueId);
                    }
                }
            }

            // The base rebuilds the rows from the enriched contracts, and every step after this
            // works on the new rows.
            base.AssignCollection(collection);

            AddEditionRow();
            RaisePropertyChanged(() => IsSaveAsEnabled);
            ReloadSpecialList();
            // The snapshot is taken before UpdateSummary, so that call sees no change in totals:
            // it recomputes the costs, and revisits the issued quantity only when a device row
            // exists. For that reason TotalPrepared and TotalBilled are raised here explicitly.
            SetOldTotalQuantities();
            _oldHasAtLeastOneDevice = Binding.Any(b => GetDataContract(b).IsDevice);
            RaisePropertyChanged(() => TotalPrepared);
            RaisePropertyChanged(() => TotalBilled);
            UpdateSummary();
            CheckItemsDataValidated();
            // Cleared last, which re-enables Close once the new rows have been validated.
            IsLoadingProductPacks = false;
        }

        private void ReadCompoundRecipeCallback(CompoundRecipeDataContract compoundRecipe)
        {
            // Used when a saved prescription refers to a recipe. Only the recipe texts are shown;
            // unlike the ingredients callback, the rows and compound fields keep what was loaded
            // from the prescription.
            CompleteCompoundRecipe = compoundRecipe;
            ResizeTabControlOnSelectRecipe();
            IsLoadingCompoundRecipe = false;
        }

        private void UpdateExpirationDate()
        {
            // The base date is the service date, else the written date, else DateTime.MinValue.
            // Example: a duration of 30 gives the base date plus 30 days, and a null duration
            // clears the date. The backing field is written so the date setter does not run.
            DateTime serviceDate = Prescription.Detail.Identification.ServiceDate ?? Prescription.Detail.Identification.WrittenDate ?? DateTime.MinValue;
            if (CompoundExpirationDuration.HasValue)
            {
                _compoundExpirationDate = serviceDate.AddDays(CompoundExpirationDuration.Value);
            }
            else
            {
                _compoundExpirationDate = null;
            }
            RaisePropertyChanged(() => CompoundExpirationDate);
        }

        private void UpdateExpirationDuration()
        {
            DateTime serviceDate = Prescription.Detail.Identification.ServiceDate ?? Prescription.Detail.Identification.WrittenDate ?? DateTime.MinValue;
            if (CompoundExpirationDate != null)
            {
                // The inverse of UpdateExpirationDate. It sets the backing field so the two
                // setters do not call each other in a loop. The base date is used as is, as in
                // UpdateExpirationDate. The cast to short truncates any span over 32767 days.
                _compoundExpirationDuration = (short)CompoundExpirationDate.Value.Date.Subtract(serviceDate.Date).Days;
            }
            else
            {
                _compoundExpirationDuration = null;
            }
            RaisePropertyChanged(() => CompoundExpirationDuration);
        }

        /// <summary>
        /// Set when a row raises SetCustomPriceCodeEvent and reset by AssignBinding. While it is
        /// true, PriceCode reports the customized code and CalculateCompoundPricing does nothing.
        /// </summary>
        public bool IsCustomizedPriceCode { get; private set; }
        /// <summary>
        /// Prices that came with the prescription's compositions, keyed by pack id, with the first
        /// composition of each pack winning. They are passed to SetPrices.
        /// </summary>
        public Dictionary<Guid, PriceDataContract[]> CompoundPrices { get; private set; }

        private void SetCustomPriceCode()
        {
            IsCustomizedPriceCode = true;
        }

        public string PriceCode
        {
            get
            {
                // The customized resource code takes precedence over the prescription's own price
                // code; with no prescription and no customization the result is null.
                return IsCustomizedPriceCode ? Infrastructure.DataContract.Resources.CDM.PricingPolicyDataContractRes.CustomizedPricingPolicyPriceCode : (Prescription == null ? null : Prescription.Detail.Pricing.PriceCode);
            }
        }

        public void CalculateCompoundPricing(bool useDefaultPriceCode)
        {
            // Skipped when the code is customized, or when there is no code and the caller did not
            // ask for a default. Example: CalculateCompoundPricing(false) after a delete does
            // nothing for a prescription without a price code.
            if (PriceCode == Infrastructure.DataContract.Resources.CDM.PricingPolicyDataContractRes.CustomizedPricingPolicyPriceCode ||
                    string.IsNullOrEmpty(PriceCode) && !useDefaultPriceCode)
            {
                return;
            }
            PricingCalculationDataContract pricingCalculation = GetPricingCalculation();
            if (string.IsNullOrEmpty(PriceCode))
            {
                // The recipe's default price code is preferred; without one, the literal fallback
                // code is used.
                pricingCalculation.PriceCode = !string.IsNullOrEmpty(DefaultPriceCode) ? DefaultPriceCode : "C01";
            }
            if (pricingCalculation.PricingProducts != null)
            {
                // Prices are fetched asynchronously for each row's pack; the callback then asks
                // the controller for the Rx price and pushes the resulting unit costs to the rows.
                ReadAllPriceForDatesParam readAllPriceForDatesParam = new ReadAllPriceForDatesParam
                {
                    CompoundComposition = Binding.Select(CreateComposition),
                    ServiceDate = Prescription.Detail.Identification.ServiceDate,
                    PricingProducts = pricingCalculation.PricingProducts,
                    Prices = CompoundPrices
                };
                Controller.SetPrices(readAllPriceForDatesParam, (p) => CalculateCompoundPricingCallback(p, pricingCalculation));
            }
        }

        private List<PricingProductDataContract> GetPricingProducts()
        {
            // Only rows with a product name contribute, so the empty last row adds no pricing
            // product.
            return
                Binding.Where(c => !string.IsNullOrWhiteSpace(GetDataContract(c).ProductName))
                    .Select((composition) => composition.GetPricingProducts())
                    .ToList();
        }

        private PrescriptionCompoundCompositionDataContract CreateComposition(IPrescriptionCompoundGridViewItemModel gridItem)
        {
            // Carries only the row's pack id, which is all SetPrices is given about each row.
            return new PrescriptionCompoundCompositionDataContract() { ProductPackUniqueId = GetDataContract(gridItem).ProductPackUniqueId };
        }

        private void CalculateCompoundPricingCallback(List<PricingProductDataContract> pricingProducts, PricingCalculationDataContract pricingCalculation)
        {
            pricingCalculation.PricingProducts = pricingProducts;
            CalculateCompoundPricingCompletion(pricingCalculation);
        }

        private void CalculateCompoundPricingCompletion(PricingCalculationDataContract pricingCalculation)
        {
            // Duration and ServiceIndex are computed again with null-safe checks on Prescription,
            // and ServiceIndex is forced to 1 for narcotic and controlled products.
            // CalculateRxPrice is then called synchronously.
            pricingCalculation.Duration = Prescription != null && Prescription.Detail.Quantities.DaysSupply != null ? Prescription.Detail.Quantities.DaysSupply.Value : 0;
            pricingCalculation.ServiceIndex = Prescription != null && Prescription.Detail.Product.RxLegalStatus != Infrastructure.DataContract.Enum.RxLegalStatus.Narcotic && Prescription.Detail.Product.RxLegalStatus != Infrastructure.DataContract.Enum.RxLegalStatus.Controlled ? Prescription.Detail.Identification.ServiceIndex : 1;
            PricingCalculationResultDataContract pricingCalculationResult = Controller.CalculateRxPrice(pricingCalculation);
            UpdateCompoundPricing(pricingCalculationResult);
        }

        private void UpdateCompoundPricing(PricingCalculationResultDataContract pricingCalculationResult)
        {
            if (pricingCalculationResult == null || Binding == null)
            {
                return;
            }
            foreach (IPrescriptionCompoundGridViewItemModel composition in Binding)
            {
                // Each row is matched by pack id, and rows without a pack never match. A zero
                // selling unit cost leaves that row's unit cost as it was.
                PricingProductResultDataContract productResult = pricingCalculationResult.PricingProducts.FirstOrDefault(p => p.PackUniqueId == GetDataContract(composition).ProductPackUniqueId && GetDataContract(composition).ProductPackUniqueId != Guid.Empty);
                if (productResult != null && productResult.SellingUnitCost != 0)
                {
                    composition.SetUnitCost(productResult.SellingUnitCost);
                }
            }
            // Totals are recomputed once, after every row has been updated.
            UpdateSummary();
        }
        #endregion

        #region Overload

        /// <summary>
        /// Called when [language change].
        /// </summary>
        /// <param name="culture">The culture.</param>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // The lists and selections are re-raised so the view reads names in the new culture;
            // each cached category item, and the selected one, also get their own OnLanguageChange
            // call.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => CompoundingTypeList);
            RaisePropertyChanged(() => CompoundingCategoryList);
            if (_compoundingCategoryList != null)
            {
                _compoundingCategoryList.ForEach(i => i.OnLanguageChange());
            }
            RaisePropertyChanged(() => CompoundingCategory);
            if (CompoundingCategory != null)
            {
                CompoundingCategory.OnLanguageChange();
            }
            RaisePropertyChanged(() => FormsList);
            RaisePropertyChanged(() => ActualForm);
            RaisePropertyChanged(() => PatientInsurerTypeList);
        }
        #endregion

        #region ContainerViewModel

        public void AssignDataContext(ref PrescriptionCompoundDataContract compound)
        {
            // Copies the editor state into the given compound contract and replaces its
            // composition with a new collection built from the rows.
            compound.CompoundCategoryListItemUniqueId = CompoundingCategory == null ? (Guid?)null : CompoundingCategory.CompoundingCategory.UniqueId;
            compound.CompoundType = CompoundType;
            // A null form leaves the contract's existing form id unchanged.
            if (ActualForm != null)
            {
                compound.FormListItemUniqueId = ActualForm.UniqueId;
            }
            compound.CompoundDetail = CompoundDetail;
            compound.PreparationTime = CompoundPreparationTime;
            compound.Composition = new PrescriptionCompoundCompositionsDataContract();
            // Each row is queried through RefreshPrescriptionCompoundGridViewItemModel with
            // GetIsEmpty, and rows answering true, such as the empty last row, are left out. The
            // cast expects that query to return a bool.
            compound.Composition.AddRange(
                Binding.Where(
                    composition =>
                        !((bool)
                            composition.RefreshPrescriptionCompoundGridViewItemModel(
                                new ViewParameterCollection { { "GetIsEmpty", null } }))).Select(
                                    GetDataContract));
            compound.CompoundRecipeId = CompoundRecipeId;
            compound.CompoundRecipeReferenceNumber = CompoundRecipeReferenceNumber;
            compound.ExpirationDuration = CompoundExpirationDuration;
            compound.IsPreparedForAnotherEstablishment = IsPreparedForAnotherEstablishment;
            // Insurer type, emergency transportation and packaging fee are kept only for a
            // compound prepared for another establishment; otherwise they are written as null.
            compound.PatientInsurerType = IsPreparedForAnotherEstablishment ? PatientInsurerType : null;
            compound.EmergencyTransportation = IsPreparedForAnotherEstablishment ? EmergencyTransportation : null;
            compound.PackagingFee = IsPreparedForAnotherEstablishment ? PackagingFee : null;
            compound.DefaultPriceCode = DefaultPriceCode;
            compound.IsPreparedWithCapsuleFiller = IsPreparedWithCapsuleFiller;
            compound.QtyIssuedForValidation = CompoundQtyIssued;
        }
        #endregion

        #region Session

        private Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> ProductThirdPartySpecialConsiderations { get; set; }
        private void PreloadSpecialConsiderationList(PrescriptionCompoundCompositionsDataContract compositions)
        {
            // The coverage third party depends on the active province: Ramq in Quebec, Odb in
            // Ontario, and none elsewhere.
            StandardThirdParty? stp = ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec() ? StandardThirdParty.Ramq : ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario() ? StandardThirdParty.Odb : (StandardThirdParty?)null;
            ReadProductsThirdPartyCoverageDataContract criteria;
            // When that third party is among the effective third parties, coverage is read
            // asynchronously for every row's product id, including the Guid.Empty of a row without
            // a product.
            if (compositions != null && stp.HasValue && _thirdParties != null && _thirdParties.ContainsKey(stp.Value))
            {
                criteria = new ReadProductsThirdPartyCoverageDataContract()
                {
                    ProductUniqueIds = compositions.Select(c => c.ProductUniqueId).ToArray(),
                    ThirdPartyUniqueId = _thirdParties[stp.Value],
                };
                Controller.ReadProductsThirdPartySpecialConsiderations(criteria, (p) => ReadProductsThirdPartySpecialConsiderationsCallback(p));
            }
            else
            {
                // Otherwise the considerations already stored on the compositions are used,
                // wrapped one per product. Dictionary.Add requires each product id that has a
                // stored value to occur only once; a repeated id throws.
                var specialConsiderations = compositions == null ? null : compositions
                        .Where(c => c.SpecialConsideration != null)
                        .Select(c => new
                        {
                            ProductUniqueId = c.ProductUniqueId,
                            SpecialConsideration = c.SpecialConsideration
                        });
                if (specialConsiderations != null && specialConsiderations.Any())
                {
                    Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> productsThirdPartySpecialConsiderations = new Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>();
                    foreach (var specialCondition in specialConsiderations)
                    {
                        productsThirdPartySpecialConsiderations.Add(specialCondition.ProductUniqueId, new[] { new ProductThirdPartySpecialConsiderationDataContract() { SpecialConsideration = specialCondition.SpecialConsideration } });
                    }
                    ReadProductsThirdPartySpecialConsiderationsCallback(productsThirdPartySpecialConsiderations);
                }
                else
                {
                    // With nothing stored, the lookup is cleared and the rows are not refreshed.
                    ProductThirdPartySpecialConsiderations = null;
                }
            }
        }

        private void ReadProductsThirdPartySpecialConsiderationsCallback(Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> productsThirdPartySpecialConsiderations)
        {
            // Each row gets the considerations found for its product, or else its own stored
            // consideration, and a row with neither is left alone. Rows must be
            // PrescriptionCompoundGridViewItemModel, since their Binding is read through an
            // as-cast.
            ProductThirdPartySpecialConsiderations = productsThirdPartySpecialConsiderations;
            foreach (IPrescriptionCompoundGridViewItemModel iPrescriptionCompositionGridViewItemModel in Binding)
            {
                PrescriptionCompoundCompositionDataContract prescriptionCompoundComposition = (iPrescriptionCompositionGridViewItemModel as PrescriptionCompoundGridViewItemModel).Binding;
                Guid compositionProductUniqueId = prescriptionCompoundComposition.ProductUniqueId;
                ProductThirdPartySpecialConsiderationDataContract[] productThirdPartySpecialConsiderations = ProductThirdPartySpecialConsiderations != null && ProductThirdPartySpecialConsiderations.ContainsKey(compositionProductUniqueId) ? ProductThirdPartySpecialConsiderations[compositionProductUniqueId] : null;
                if (productThirdPartySpecialConsiderations != null)
                {
                    iPrescriptionCompositionGridViewItemModel.RefreshSpecialConsiderations(productThirdPartySpecialConsiderations.Select(p => p.SpecialConsideration).ToArray());
                }
                else if (prescriptionCompoundComposition.SpecialConsideration != null)
                {
                    iPrescriptionCompositionGridViewItemModel.RefreshSpecialConsiderations(new SpecialConsiderationDataContract[] { prescriptionCompoundComposition.SpecialConsideration });
                }
            }
        }

        private Dictionary<Guid, ProductThirdPartyProgramDataContract[]> ProductThirdPartySpecialPrograms { get; set; }
        private void PreloadSpecialProgramList(PrescriptionCompoundCompositionsDataContract compositions)
        {
            // Same pattern as PreloadSpecialConsiderationList, applied to special programs, with
            // the same province rule and the same requirement of distinct product ids in the
            // fallback branch.
            StandardThirdParty? stp = ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec() ? StandardThirdParty.Ramq : ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario() ? StandardThirdParty.Odb : (StandardThirdParty?)null;
            ReadProductsThirdPartyCoverageDataContract criteria;
            if (compositions != null && stp.HasValue && _thirdParties != null && _thirdParties.ContainsKey(stp.Value))
            {
                criteria = new ReadProductsThirdPartyCoverageDataContract()
                {
                    ProductUniqueIds = compositions.Select(c => c.ProductUniqueId).ToArray(),
                    ThirdPartyUniqueId = _thirdParties[stp.Value],
                };
                Controller.ReadProductsThirdPartySpecialPrograms(criteria, (p) => ReadProductsThirdPartySpecialProgramsCallback(p));
            }
            else
            {
                var specialPrograms = compositions == null ? null : compositions
                        .Where(c => c.SpecialProgram != null)
                        .Select(c => new
                        {
                            ProductUniqueId = c.ProductUniqueId,
                            SpecialProgram = c.SpecialProgram
                        });
                if (specialPrograms != null && specialPrograms.Any())
                {
                    Dictionary<Guid, ProductThirdPartyProgramDataContract[]> productsThirdPartySpecialPrograms = new Dictionary<Guid, ProductThirdPartyProgramDataContract[]>();
                    foreach (var specialProgram in specialPrograms)
                    {
                        productsThirdPartySpecialPrograms.Add(specialProgram.ProductUniqueId, new[] { new ProductThirdPartyProgramDataContract() { SpecialProgram = specialProgram.SpecialProgram } });
                    }
                    ReadProductsThirdPartySpecialProgramsCallback(productsThirdPartySpecialPrograms);
                }
                else
                {
                    ProductThirdPartySpecialPrograms = null;
                }
            }
        }

        private void ReadProductsThirdPartySpecialProgramsCallback(Dictionary<Guid, ProductThirdPartyProgramDataContract[]> productsThirdPartySpecialPrograms)
        {
            // Same order of choice as the considerations callback: the coverage result first, then
            // the composition's own program.
            ProductThirdPartySpecialPrograms = productsThirdPartySpecialPrograms;
            foreach (IPrescriptionCompoundGridViewItemModel iPrescriptionCompositionGridViewItemModel in Binding)
            {
                PrescriptionCompoundCompositionDataContract prescriptionCompoundComposition = (iPrescriptionCompositionGridViewItemModel as PrescriptionCompoundGridViewItemModel).Binding;
                Guid compositionProductUniqueId = prescriptionCompoundComposition.ProductUniqueId;
                ProductThirdPartyProgramDataContract[] productThirdPartySpecialPrograms = ProductThirdPartySpecialPrograms != null && ProductThirdPartySpecialPrograms.ContainsKey(compositionProductUniqueId) ? ProductThirdPartySpecialPrograms[compositionProductUniqueId] : null;
                if (productThirdPartySpecialPrograms != null)
                {
                    iPrescriptionCompositionGridViewItemModel.RefreshSpecialPrograms(productThirdPartySpecialPrograms.Select(p => p.SpecialProgram).ToArray());
                }
                else if (prescriptionCompoundComposition.SpecialProgram != null)
                {
                    iPrescriptionCompositionGridViewItemModel.RefreshSpecialPrograms(new SpecialProgramDataContract[] { prescriptionCompoundComposition.SpecialProgram });
                }
            }
        }
        #endregion

        #region Data context handling

        /// <summary>
        /// Assigns the data context.
        /// </summary>
        /// <param name="prescription">The data context.</param>
        public void AssignBinding(PrescriptionDataContext prescription, bool sync = false)
        {
            // Entry point when the editor opens on a prescription. The price customization is
            // reset and CompoundPrices starts empty on every call.
            Prescription = prescription;
            IsCustomizedPriceCode = false;
            CompoundPrices = new Dictionary<Guid, PriceDataContract[]>();
            if (Prescription == null)
            {
                // With no prescription, the editor is cleared and given a new empty collection, so
                // the summary then sees zero totals.
                IsCompoundCreate = false;
                ClearBinding();
                Binding = new ObservableConcurrentCollection<IPrescriptionCompoundGridViewItemModel>();
                UpdateSummary();
            }
            else
            {
                IsCompoundCreate = Prescription.Detail.Product.Compound != null;

                PrescriptionCompoundDataContract compound = Prescription.Detail.Product.Compound;

                if (compound != null)
                {
                    // Compound fields go to backing fields and shared objects rather than setters,
                    // so loading does not trigger insurer recalculation, recipe loading or
                    // whatever the [NotifyWhenDirty] setters mark; the notifications are raised at
                    // the end.
                    CompoundCategory = CompoundingCategoryList.FirstOrDefault(i => i.CompoundingCategory.UniqueId == compound.CompoundCategoryListItemUniqueId);
                    CompoundDetail = compound.CompoundDetail;
                    CompoundType = compound.CompoundType;
                    _compoundRecipeId = compound.CompoundRecipeId;
                    // Marking the stored recipe as already applied stops FillRecipe from later
                    // replacing the saved rows with that recipe's ingredients.
                    _lastCompoundRecipeIdSelected = _compoundRecipeId;
                    _actualForm = FormsList.FirstOrDefault(i => i.UniqueId == compound.FormListItemUniqueId);
                    _compoundPreparationTime = compound.PreparationTime;
                    _compoundRecipeReferenceNumber = compound.CompoundRecipeReferenceNumber;
                    _compoundExpirationDuration = compound.ExpirationDuration;
                    // Relies on Prescription being set above, since the base date comes from its
                    // service or written date.
                    UpdateExpirationDate();
                    _isPreparedForAnotherEstablishment = compound.IsPreparedForAnotherEstablishment;
                    _patientInsurerType = compound.PatientInsurerType;
                    _emergencyTransportation = compound.EmergencyTransportation;
                    _packagingFee = compound.PackagingFee;
                    _defaultPriceCode = compound.DefaultPriceCode;
                    _isPreparedWithCapsuleFiller = compound.IsPreparedWithCapsuleFiller;
                    if (compound.CompoundRecipeId.HasValue)
                    {
                        IsLoadingCompoundRecipe = true;
                        // Only the recipe texts are read, for display; the progress flag blocks
                        // Close until ReadCompoundRecipeCallback clears it.
                        Controller.ReadCompoundRecipe(compound.CompoundRecipeId.Value, (r) => ReadCompoundRecipeCallback(r));
                    }
                }
                
                else
                {
                    // A prescription without a compound starts from an empty editor.
                    ClearBinding();
                }
                // Rows come from the stored composition. With sync true the packs are read before
                // this call returns; otherwise the grid is rebuilt when the read completes.
                AssignCollectionWithProductPacks(compound == null ? null : compound.Composition.ToArray(), sync);

                // Runs against whatever Binding holds at this point; when the packs are read
                // asynchronously, the pack callback reloads the special lists again for the new
                // rows.
                ReloadSpecialList();

                // Costs, name, strength and issued quantity come from the prescription's own
                // details rather than from its compound.
                _rxCost = Prescription.Detail.Pricing.RxCost;
                _acquisitionCost = Prescription.Detail.Pricing.AcquisitionCost;
                _compoundName = Prescription.Detail.Product.ProductName;
                _compoundStrength = Prescription.Detail.Product.MedicationStrength;
                RaisePropertyChanged(() => IsCompoundQtyIssuedEnabled);
                _compoundQtyIssued = Prescription.Detail.Quantities.QtyIssued;
                RaisePropertyChanged(() => CompoundQtyIssued);

                if (compound != null)
                {
                    foreach (PrescriptionCompoundCompositionDataContract composition in compound.Composition)
                    {
                        if (composition.ProductPackUniqueId != Guid.Empty)
                        {
                            // Only the first composition of each pack contributes its prices.
                            if (!CompoundPrices.ContainsKey(composition.ProductPackUniqueId))
                            {
                                CompoundPrices.Add(composition.ProductPackUniqueId, composition.Prices);
                            }
                        }
                    }
                }

                // Stored sigs separate their lines with " / ", and they are shown here one per
                // line; for example, "A / B" becomes two lines.
                _sig = !string.IsNullOrWhiteSpace(Prescription.Detail.Dosage.Sig) ? Prescription.Detail.Dosage.Sig.Replace(" / ", Environment.NewLine) : string.Empty;
                // Externally prepared is true when any pharmacy dispensing option is a
                // ClinicalInformationItemDataContract whose item code is
                // ConstantUniqueIds.ExternallyPrepared; a missing link anywhere along the chain
                // gives false.
                _isExternallyPrepared = Prescription?.Other?.DispensingOptions?.PharmacyDispensingOptions?.Any(pdo => (pdo as ClinicalInformationItemDataContract).ItemCode != null && (pdo as ClinicalInformationItemDataContract).ItemCode.UniqueId == ConstantUniqueIds.ExternallyPrepared) ?? false;

                RaisePropertyChanged(() => RxCost);
                RaisePropertyChanged(() => TotalPrepared);
                RaisePropertyChanged(() => TotalBilled);
                RaisePropertyChanged(() => CompoundingTypeList);
                RaisePropertyChanged(() => CompoundingDetailList);
                RaisePropertyChanged(() => CompoundingDetailListAvailable);
                RaisePropertyChanged(() => CompoundRecipeList);
            }
            RaisePropertyChanged(() => IsDislpayRFU);
            RaisePropertyChanged(() => CompoundName);
            RaisePropertyChanged(() => CompoundingType);
            RaisePropertyChanged(() => CompoundingDetail);
            RaisePropertyChanged(() => CompoundStrength);
            RaisePropertyChanged(() => CompoundRecipeId);
            RaisePropertyChanged(() => CompoundPreparationTime);
            RaisePropertyChanged(() => CompoundRecipeReferenceNumber);
            RaisePropertyChanged(() => ActualForm);
            RaisePropertyChanged(() => CompoundExpirationDuration);
            RaisePropertyChanged(() => CompoundExpirationDate);
            RaisePropertyChanged(() => CompoundingCategory);
            RaisePropertyChanged(() => CompoundingCategoryMandatory);
            RaisePropertyChanged(() => Sig);
            RaisePropertyChanged(() => IsExternallyPrepared);
            RaisePropertyChanged(() => IsPreparedWithCapsuleFiller);
            RaisePropertyChanged(() => IsPreparedForAnotherEstablishment);
            RaisePropertyChanged(() => PatientInsurerType);
            RaisePropertyChanged(() => EmergencyTransportation);
            RaisePropertyChanged(() => PackagingFee);
            RaisePropertyChanged(()=> IsEstablishement);
            CompoundCloseCommand.RaiseCanExecuteChanged();
            // The composition clone for Cancel is taken only after loading, and validation and the
            // link command are refreshed last.
            SaveStateOnOpen();
            CheckItemsDataValidated();
            CompoundLinkCommand.RaiseCanExecuteChanged();
        }

        private void ReloadSpecialList()
        {
            PrescriptionCompoundCompositionsDataContract compositionsDataContext = new PrescriptionCompoundCompositionsDataContract();
            // Works on a snapshot of every row's data contract, the empty last row included, and
            // feeds it to both preloads.
            compositionsDataContext.AddRange(Binding.Select(GetDataContract));
            PreloadSpecialConsiderationList(compositionsDataContext);
            PreloadSpecialProgramList(compositionsDataContext);
        }

        private void SaveStateOnOpen()
        {
            // A null anywhere along the path leaves nothing to restore.
            _savedBinding = (Prescription == null
                             || Prescription.Detail == null
                             || Prescription.Detail.Product == null
                             || Prescription.Detail.Product.Compound == null
                             || Prescription.Detail.Product.Compound.Composition == null) ? null : Prescription.Detail.Product.Compound.Composition.Clone() as PrescriptionCompoundCompositionsDataContract;
        }

        public void UpdateCompoundCosts(IEnumerable<PrescriptionCompoundCompositionDataContract> compositions, DateTime? serviceDate)
        {
            if (compositions == null)
            {
                return;
            }
            // Reloads the grid from the given compositions, then asks each row in Binding to
            // recompute its costs for the given date with true, where the insurer setter passes
            // false. A null collection changes nothing.
            AssignCollection(compositions.ToArray());
            foreach (IPrescriptionCompoundGridViewItemModel composition in Binding)
            {
                composition.UpdateCosts(serviceDate, true);
            }
        }

        public void UpdateCompoundPricing(PricingCalculationResultDataContract pricingCalculationResult, PrescriptionCompoundCompositionsDataContract compositions)
        {
            if (compositions == null)
            {
                return;
            }
            // Reloads the grid from the given compositions, then applies the pricing result to the
            // rows by pack id.
            AssignCollection(compositions.ToArray());
            UpdateCompoundPricing(pricingCalculationResult);
        }

        public void UpdateThirdParties(Dictionary<StandardThirdParty, Guid> thirdParties)
        {
            // Stores the patient's third parties and rebuilds the effective set, which also
            // refreshes every row.
            _originalThirdPartiesPatient = thirdParties;
            UpdateAllThirdParties();
        }

        private void UpdateAllThirdParties()
        {
            Dictionary<StandardThirdParty, Guid> thirdParties = new Dictionary<StandardThirdParty, Guid>();
            // An insurer type replaces the patient's third parties with the single third party it
            // maps to, and when it maps to none the set stays empty. Without an insurer type, the
            // patient's own third parties are copied.
            if (PatientInsurerType != null)
            {
                var insurerThirdParty = GenericPatientCoverageCard.GetStandardThirdPartyFromPatientInsurerType(PatientInsurerType.Value);
                if (insurerThirdParty != null)
                {
                    var insurerThirdPartyUniqueId = GenericPatientCoverageCard.GetThirdPartyUniqueIdFromPatientInsurerType(PatientInsurerType.Value);
                    thirdParties.Add(insurerThirdParty.Value, insurerThirdPartyUniqueId);
                }
            }
            else if (_originalThirdPartiesPatient != null)
            {
                foreach (var item in _originalThirdPartiesPatient)
                {
                    thirdParties.Add(item.Key, item.Value);
                }
            }

            _thirdParties = thirdParties;

            if (Binding == null)
            {
                return;
            }

            foreach (IPrescriptionCompoundGridViewItemModel item in Binding)
            {
                // Each row gets its own parameter collection, all carrying the same dictionary.
                ViewParameterCollection viewParameter = new ViewParameterCollection();
                viewParameter.Add("ThirdParties", _thirdParties);
                item.RefreshPrescriptionCompoundGridViewItemModel(viewParameter);
            }
        }

        public Dictionary<Guid, List<PackCoverageDataContract>> GetPackCoverages()
        {
            var result = new Dictionary<Guid, List<PackCoverageDataContract>>();
            if (Binding != null)
            {
                foreach (IPrescriptionCompoundGridViewItemModel composition in Binding)
                {
                    // One entry per distinct non-empty pack id, taken from the first row holding
                    // that pack. Rows are queried with GetPackCoverages, and an answer that is not
                    // a list is stored as null.
                    if (GetDataContract(composition).ProductPackUniqueId != Guid.Empty && !result.ContainsKey(GetDataContract(composition).ProductPackUniqueId))
                    {
                        var thirdPartyCoverages = composition.RefreshPrescriptionCompoundGridViewItemModel(new ViewParameterCollection { { "GetPackCoverages", null } }) as List<PackCoverageDataContract>;
                        result.Add(GetDataContract(composition).ProductPackUniqueId, thirdPartyCoverages);
                    }
                }
            }
            return result;
        }

        public PricingCalculationDataContract GetCompoundInformationsForPricing(IEnumerable<PrescriptionCompoundCompositionDataContract> compositions)
        {
            if (compositions == null)
            {
                return null;
            }
            // Reloads the grid from the given compositions and builds the pricing request from it;
            // null in gives null out.
            AssignCollection(compositions.ToArray());
            return GetPricingCalculation();
        }

        private PricingCalculationDataContract GetPricingCalculation()
        {
            // Needs Prescription and its Detail parts. Most values come from the prescription;
            // only the price code and the pricing products come from this view model.
            PricingCalculationDataContract result = new PricingCalculationDataContract()
            {
                IsCompound = true,
                PrescriptionServiceUniqueId = Prescription.UniqueId,
                ServiceDate = Prescription.Detail.Identification.ServiceDate,
                Duration = Prescription.Detail.Quantities.DaysSupply ?? 0,
                PriceCode = PriceCode,
                ProductFeeSession = Prescription.Detail.Pricing.ProductFeeSession,
                ProductFeeCode = Prescription.Detail.Pricing.ProductFeeCode,
                ServiceIndex = (Prescription.Detail.Product.RxLegalStatus != Infrastructure.DataContract.Enum.RxLegalStatus.Narcotic && Prescription.Detail.Product.RxLegalStatus != Infrastructure.DataContract.Enum.RxLegalStatus.Controlled) ? Prescription.Detail.Identification.ServiceIndex : 1,
                CompliancePackFee = Prescription.Detail.Pricing.CompliancePackFee,
                Discount = Prescription.Detail.Pricing.Discount,
                AdditionalFee = Prescription.Detail.Pricing.AdditionalFee,
                SpecialServiceFee = Prescription.Detail.Pricing.SpecialServiceFee,
                PricingProducts = GetPricingProducts(),
                QtyIssued = Prescription.Detail.Quantities.QtyIssued,
                IsDoNotSubstituteProduct = Prescription.Detail.Identification.ProductSubstitution.IsNotSubstitute(),
                IsForExternalPreparation = Prescription.Detail.Product.Compound != null && Prescription.Detail.Product.Compound.IsPreparedForAnotherEstablishment
            };
            // For external preparation, the extra fee is transport plus packaging as stored on the
            // prescription's compound, each added only when set. Example: 5.00 with a null
            // packaging fee gives 5.00, and 5.00 with 2.50 gives 7.50.
            if (result.IsForExternalPreparation)
            {
                result.ExternalPreperationAdditionalFee = 0;
                decimal? emergencyTransportation = Prescription.Detail.Product.Compound.EmergencyTransportation;
                if (emergencyTransportation != null)
                {
                    result.ExternalPreperationAdditionalFee += emergencyTransportation.Value;
                }
                decimal? packagingFee = Prescription.Detail.Product.Compound.PackagingFee;
                if (packagingFee != null)
                {
                    result.ExternalPreperationAdditionalFee += packagingFee.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Gathers the extended compositions of the given compositions.
        /// </summary>
        public void GatherPrescriptionCompoundComposition(PrescriptionCompoundCompositionsDataContract compositions, List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended)
        {
            if (compositions == null)
            {
                return;
            }
            // Reloads the grid from the given compositions, then fills the caller's list from the
            // rows.
            AssignCollection(compositions.ToArray());
            GatherPrescriptionCompoundComposition(compoundCompositionExtended);
        }

        /// <summary>
        /// Gathers the extended compositions of the current grid.
        /// </summary>
        private void GatherPrescriptionCompoundComposition(List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended)
        {
            // An empty grid leaves the caller's list untouched.
            if (Binding == null || !Binding.Any())
            {
                return;
            }

            if (compoundCompositionExtended == null)
            {
                compoundCompositionExtended = new List<PrescriptionCompoundCompositionExtendedDataContract>();
            }
            // The list is emptied before refilling, so it ends with one entry per row, the empty
            // last row included.
            compoundCompositionExtended.Clear();

            if (Binding != null)
            {
                foreach (IPrescriptionCompoundGridViewItemModel composition in Binding)
                {
                    PrescriptionCompoundCompositionExtendedDataContract extendedCompound = new PrescriptionCompoundCompositionExtendedDataContract(GetDataContract(composition));
                    if (extendedCompound.ProductUniqueId != Guid.Empty)
                    {
                        // Classifications are read asynchronously for each product, and rows
                        // without a product get no read.
                        Controller.ReadAllClassifications(extendedCompound.ProductUniqueId, (p) => ReadAllClassificationsCallback(p, extendedCompound, compoundCompositionExtended));
                    }
                    // Each composition is added here once; the classification callback only
                    // fills in its AHFS class.
                    compoundCompositionExtended.Add(extendedCompound);
                }
            }
        }

        private static void ReadAllClassificationsCallback(IEnumerable<ProductClassificationDataContract> classifications, PrescriptionCompoundCompositionExtendedDataContract extendedCompound, ICollection<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended)
        {
            if (classifications != null)
            {
                // Keeps the value of the first Ahfs classification, if there is one; the
                // collection parameter is not used.
                ProductClassificationDataContract AHFSClassification = classifications.FirstOrDefault(i => i.Classification.ClassificationType == ClassificationType.Ahfs);

                if (AHFSClassification != null)
                {
                    extendedCompound.AhfsClass = AHFSClassification.Classification.Value;
                }
            }
        }

        public int GetCompoundCompositionCount()
        {
            // Counts every row, the empty last row included.
            return this.Binding == null ? 0 : this.Binding.Count;
        }

        public void CalculateProratedQuantities(decimal adjustmentProportion, bool includeDevices, Guid modifiedItemProductUniqueId)
        {
            // Scales every other row's prepared quantity by the proportion, skipping rows of the
            // modified product and, unless includeDevices is set, device rows. Math.Round on
            // decimal rounds to even at 4 places: 2 × 1.5 gives 3.0000, and 0.3333 × 1.5 = 0.49995
            // gives 0.5000.
            foreach (IPrescriptionCompoundGridViewItemModel item in Binding.Where(b => b != null && GetDataContract(b).ProductUniqueId != modifiedItemProductUniqueId && (includeDevices || !GetDataContract(b).IsDevice)))
            {
                item.QtyPrepared = Math.Round(item.QtyPrepared * adjustmentProportion, 4);
            }
        }
        #endregion

        #region Command

        /// <summary>
        /// Compounds the link execute.
        /// </summary>
        private void CompoundLinkExecute()
        {
            // The address is built from the configured administrative portal setting and the
            // recipe id. The editor is cancelled first, discarding unsaved changes, before the
            // workflow controller opens the management page.
            var controller = string.Format("{0}/CompoundRecipeManagement/Edit?recipeId={1}&hideHeader=true", ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl), CompoundRecipeId);
            CompoundCancelExecute();
            WorkflowClientController.StartManagement(controller);
        }

        /// <summary>
        /// Compounds the link can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundLinkCanExecute()
        {
            // Editing a recipe needs a selected recipe.
            return CompoundRecipeId != null;
        }

        /// <summary>
        /// Compounds the delete execute.
        /// </summary>
        private void CompoundDeleteExecute()
        {
            // After a deletion, Binding is marked dirty unless loading, pricing is retried without
            // forcing a default price code, and then the totals, validation, empty row and
            // dependent commands are refreshed.
            DeleteItem(CurrentItem);
            if (SupportDirtyProperty && !Loading)
            {
                AddDirtyFlag(nameof(Binding));
            }
            CalculateCompoundPricing(false);
            RaiseCompoundUpDownDeleteCanExecuteChanged();
            UpdateSummary();
            CheckItemsDataValidated();
            AddEditionRow();
            CompoundCloseCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsSaveAsEnabled);
        }

        /// <summary>
        /// Compounds the delete can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundDeleteCanExecute()
        {
            // The last row is the empty row and cannot be deleted. Example: with three ingredients
            // and the empty row, Count is 4 and rows 0 to 2 can be deleted.
            return CurrentItem != null && Binding.IndexOf(CurrentItem) < Binding.Count - 1;
        }

        #region Compound Up

        /// <summary>
        /// Compounds the up execute.
        /// </summary>
        private void CompoundUpExecute()
        {
            // MoveItem receives 0 here and 1 for down.
            MoveItem(0);
            RaiseCompoundUpDownDeleteCanExecuteChanged();
        }

        /// <summary>
        /// Compounds the up can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundUpCanExecute()
        {
            // Up needs a row above and excludes the last row: with Count 4, that means rows 1 and
            // 2.
            return CurrentItem != null && Binding.IndexOf(CurrentItem) > 0 && Binding.IndexOf(CurrentItem) < Binding.Count - 1;
        }

        #endregion

        #region Compound Down

        /// <summary>
        /// Compounds the down execute.
        /// </summary>
        private void CompoundDownExecute()
        {
            MoveItem(1);
            RaiseCompoundUpDownDeleteCanExecuteChanged();
        }

        /// <summary>
        /// Compounds the down can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundDownCanExecute()
        {
            // Down stops before the last row: with Count 4, rows 0 and 1 may move, so no
            // ingredient moves below the empty row.
            return CurrentItem != null && Binding.IndexOf(CurrentItem) < Binding.Count - 2;
        }
        #endregion

        #region Compound Close

        /// <summary>
        /// Compounds close.
        /// </summary>
        private void CompoundCloseExecute()
        {
            // When save-as is requested and allowed, a failed save keeps the editor open.
            if (CompoundSaveAsOnClose && IsSaveAsEnabled)
            {
                if (!CompoundSaveAsExecute())
                {
                    return;
                }
            }
            IsCompoundCreate = IsCreation;

            // A new prescription never reports a modification; otherwise the dirty flags or any
            // modified row count. The event carries the issued quantity, and the editor is cleared
            // after it is raised.
            bool compoundModified = !IsCreation && (IsDirty || Binding.Any(composition => composition.IsModified));

            Raise(new CloseViewEvent(this, new CompoundCloseViewArgument() { IsDirty = compoundModified, QtyIssued = CompoundQtyIssued }));
            ClearBinding();
        }

        /// <summary>
        /// Compounds the close can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundCloseCanExecute()
        {
            // Closing waits for any save or read. When IsDisProvinceActivated holds for
            // NewBrunswick, a medication form is required as well.
            if (IsProgressBarVisible)
            {
                return false;
            }
            if (IsMedicationFormRequired)
            {
                return BaseCompoundCloseCanExecute() && ActualForm != null;
            }
            return BaseCompoundCloseCanExecute();
        }

        private bool BaseCompoundCloseCanExecute()
        {
            // Close needs no grid errors, a non-blank name, a type and a detail, a category
            // wrapping a value when one is mandatory and categories exist, and every ingredient
            // row validated.
            return !CompoundGridHasErrors && !string.IsNullOrWhiteSpace(CompoundName) && CompoundingType.HasValue && CompoundingDetail.HasValue
                && (!(CompoundingCategoryMandatory && _compoundingCategoryList != null && _compoundingCategoryList.Any())
                    || (CompoundingCategory != null && CompoundingCategory.CompoundingCategory != null && CompoundingCategory.CompoundingCategory.HasValue))
                && IsAllCompoundItemsDataValidated;
        }

        /// <summary>
        /// Compounds the cancel can execute.
        /// </summary>
        /// <returns></returns>
        private bool CompoundCancelCanExecute()
        {
            // Cancel is refused only while a save is running.
            return !IsSaving;
        }

        /// <summary>
        /// Compounds the cancel execute.
        /// </summary>
        private void CompoundCancelExecute()
        {
            // Pending pack and recipe reads are cancelled before the editor is cleared.
            PrescriptionCompoundCompositionController.CancelReadProductPacks();
            Controller.CancelReadCompoundRecipe();

            // Computed before anything is reset: true for a prescription not yet stored whose
            // compound was absent when the editor opened, and passed on in the CancelEvent.
            bool removeCompoundNoDirty = IsCreation && !IsCompoundCreate;
            // The prescription's composition is replaced by the clone taken when the editor
            // opened.
            RestoreStateOnCancel();

            ClearBinding();
            Raise(new CancelEvent(this, removeCompoundNoDirty));
        }

        /// <summary>
        /// Saves the compound executes.
        /// </summary>
        private bool CompoundSaveAsExecute()
        {
            // IsSaving disables Close and Cancel during the synchronous save call.
            IsSaving = true;
            var ingredients = new List<CompoundRecipeIngredientDataContract>();
            foreach (var composition in Binding)
            {
                // The last row is the empty row and is skipped, unless it is the only row.
                if (Binding.Count <= 1 || composition != Binding.Last())
                {
                    PrescriptionCompoundCompositionDataContract item = GetDataContract(composition);
                    var ingredient = new Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract()
                    {
                        PackUniqueId = item.ProductPackUniqueId,
                        Active = item.ActiveIngredient,
                        Quantity = item.QtyPrepared,
                        IsDevice = item.IsDevice
                    };
                    ingredients.Add(ingredient);
                }
            }
            var reuestItem = new CompoundRecipeDataContract();
            // Descriptive texts are carried over from the loaded recipe, so saving after picking a
            // recipe keeps them; with no recipe loaded they stay unset.
            if (CompleteCompoundRecipe != null)
            {
                reuestItem.PackUnit = CompleteCompoundRecipe.PackUnit;
                reuestItem.PreparationProtocol = CompleteCompoundRecipe.PreparationProtocol;
                reuestItem.RequiredEquipment = CompleteCompoundRecipe.RequiredEquipment;
                reuestItem.FinalAppearance = CompleteCompoundRecipe.FinalAppearance;
                reuestItem.Packaging = CompleteCompoundRecipe.Packaging;
                reuestItem.StabilityConservation = CompleteCompoundRecipe.StabilityConservation;
                reuestItem.Reference = CompleteCompoundRecipe.Reference;
            }
            reuestItem.Active = true;
            reuestItem.Name = new StringDataContract { Current = CompoundName };
            reuestItem.Strength = new StringDataContract { Current = CompoundStrength };
            reuestItem.TotalQuantity = TotalPrepared;
            reuestItem.Form = ActualForm;
            // Type and detail objects are looked up in their lists; reading CompoundingDetailList
            // rebuilds that list and may select a lone detail.
            reuestItem.CompoundingType =
                CompoundingType.HasValue
                    ? CompoundingTypeList.FirstOrDefault(ct => ct.UniqueId == CompoundingType.Value)
                    : null;
            reuestItem.CompoundingDetail =
                CompoundingDetail.HasValue
                    ? CompoundingDetailList.FirstOrDefault(ct => ct.UniqueId == CompoundingDetail.Value)
                    : null;
            reuestItem.PreparationTime = CompoundPreparationTime;
            reuestItem.ExpirationDuration = CompoundExpirationDuration;
            // A category item whose id is Guid.Empty is saved as no category.
            reuestItem.CompoundingCategory = (CompoundCategory != null && CompoundCategory.CompoundingCategory != null && CompoundCategory.CompoundingCategory.UniqueId != Guid.Empty) ? CompoundCategory.CompoundingCategory : null;
            reuestItem.PricingPolicy = Controller.GetPricingPolicyFromPriceCode(DefaultPriceCode);
            reuestItem.Ingredients = ingredients.ToArray();
            reuestItem.Sig = new StringDataContract { Current = Sig };
            reuestItem.IsPreparedWithCapsuleFiller = IsPreparedWithCapsuleFiller;
            try
            {
                // On success, the recipe list cache is dropped and raised so it is read again, and
                // the returned id is selected through the setter, which reaches FillRecipe when
                // the id differs from the current one.
                Guid compoundRecipeId = Controller.CreateOrUpdateCompoundRecipeAndIngredients(reuestItem);
                _compoundRecipeList = null;
                RaisePropertyChanged(() => CompoundRecipeList);
                CompoundRecipeId = compoundRecipeId;
                IsSaving = false;
                return true;
            }
            catch (FaultException<ValidationJalsavanError> e)
            {
                IsSaving = false;
                if ((e.Detail != null && e.Detail.ValidationsErrors != null && e.Detail.ValidationsErrors.Any()))
                {
                    ShowShellRibbonMenuSmartPopupEventShowMessage showMessageEvent = new ShowShellRibbonMenuSmartPopupEventShowMessage()
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                        AdditionalData = new ShowMessageAdditionalData()
                        {
                            Title = Resources.PrescriptionCompoundGridViewModel.Error,
                            Content = e.Detail.ValidationsErrors.First().Message,
                            OkCommandVisible = true
                        }
                    };
                    EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showMessageEvent);
                }
                else
                {
                    throw;
                }
            }
            IsSaving = false;
            return false;
        }

        /// <summary>
        /// Restores the state on cancel.
        /// </summary>
        private void RestoreStateOnCancel()
        {
            // Without a compound on the prescription there is nothing to restore; otherwise the
            // composition reverts to the clone, or to null when none was taken.
            if (Prescription == null || Prescription.Detail == null || Prescription.Detail.Product == null || Prescription.Detail.Product.Compound == null)
            {
                return;
            }
            Prescription.Detail.Product.Compound.Composition = _savedBinding;
        }
        #endregion

        /// <summary>
        /// Clears the binding.
        /// </summary>
        private void ClearBinding()
        {
            // Resets the compound fields, mostly through backing fields. The type list cache is
            // dropped so the next read queries again, while the category and form caches are kept.
            if (Binding != null)
            {
                Binding.Clear();
            }
            ProductThirdPartySpecialConsiderations = null;
            CompoundCategory = null;
            CompoundType = null;
            CompoundDetail = null;
            _compoundExpirationDuration = null;
            _compoundExpirationDate = null;
            _compoundingTypeList = null;
            _compoundingDetailList = null;
            _compoundName = null;
            _compoundStrength = null;
            _actualForm = null;
            _compoundPreparationTime = null;
            _compoundRecipeId = null;
            _lastCompoundRecipeIdSelected = null;
            _compoundRecipeReferenceNumber = null;
            _sig = null;
            _isExternallyPrepared = false;
            _isPreparedWithCapsuleFiller = false;
            _isPreparedForAnotherEstablishment = false;
            _patientInsurerType = null;
            _emergencyTransportation = null;
            _packagingFee = null;
            _defaultPriceCode = null;
            CompleteCompoundRecipe = null;
            _compoundSaveAsOnClose = false;
            // The tab index and loading flags go through their setters so the view, the progress
            // bar and the Close guard are refreshed.
            SelectedCompoundTabIndex = 0;
            IsLoadingProductPacks = false;
            IsLoadingCompoundRecipe = false;
            IsLoadingCompoundRecipeWithIngredients = false;
            RaisePropertyChanged(() => CompoundingTypeList);
            RaisePropertyChanged(() => CompoundingType);
            RaisePropertyChanged(() => CompoundingDetailList);
            RaisePropertyChanged(() => CompoundingDetailListAvailable);
            RaisePropertyChanged(() => CompoundPreparationTime);
            RaisePropertyChanged(() => CompoundRecipeReferenceNumber);
            RaisePropertyChanged(() => IsPreparedForAnotherEstablishment);
            RaisePropertyChanged(() => PatientInsurerType);
            RaisePropertyChanged(() => EmergencyTransportation);
            RaisePropertyChanged(() => PackagingFee);
            RaisePropertyChanged(() => DefaultPriceCode);
            RaisePropertyChanged(() => IsPreparedWithCapsuleFiller);
            RaisePropertyChanged(() => CompoundSaveAsOnClose);
            // Dirty flags are cleared last, so none of the resets above count as edits.
            ClearDirtyFlags();
        }
        #endregion

        #region Control

        /// <summary>
        /// Creates the data model.
        /// </summary>
        /// <returns></returns>
        protected override IPrescriptionCompoundGridViewItemModel CreateDataModel(PrescriptionCompoundCompositionDataContract dataContract)
        {
            // Each new row is linked to this view model, shares its ViewState, and is subscribed
            // to the row events that drive price customization, totals, the empty row, duplicate
            // checks and validation.
            IPrescriptionCompoundGridViewItemModel dataModel = base.CreateDataModel(dataContract);
            dataModel.PrescriptionCompoundGridViewModel = this;
            dataModel.ViewState = ViewState;

            Subscribe<SetCustomPriceCodeEvent>(dataModel, SetCustomPriceCodeEventRaised);
            Subscribe<UpdateSummaryEvent>(dataModel, UpdateSummaryEventRaised);
            Subscribe<ProductNameEnteredEvent>(dataModel, ProductNameEnteredEventRaised);
            Subscribe<AddingNewProductEvent>(dataModel, AddingNewProductEventRaised);
            Subscribe<DataValidatedEvent>(dataModel, DataValidated);
            // New rows get the insurer-adjusted set built by UpdateAllThirdParties.
            dataModel.RefreshPrescriptionCompoundGridViewItemModel(new ViewParameterCollection { { "ThirdParties", _thirdParties } });
            return dataModel;
        }
        #endregion

        #region PrescriptionCompoundGridViewItemModelEvent
        private void DataValidated(DataValidatedEvent dataValidatedEvent)
        {
            CheckItemsDataValidated();
            CompoundCloseCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsSaveAsEnabled);
        }

        private void CheckItemsDataValidated()
        {
            // With a single row, that row's flag is used when it is a
            // PrescriptionCompoundGridViewItemModel, and otherwise the previous value stays. With
            // more rows, the last row is left out and the rest are combined with AND. Example:
            // valid, invalid and empty rows give false, and an empty grid gives true.
            if (Binding.Count == 1)
            {
                PrescriptionCompoundGridViewItemModel convertedViewItemModel = Binding.OfType<PrescriptionCompoundGridViewItemModel>().FirstOrDefault();

                if (convertedViewItemModel != null)
                {
                    IsAllCompoundItemsDataValidated = convertedViewItemModel.IsAllDataValidated;
                }
            }
            else
            {
                IPrescriptionCompoundGridViewItemModel lastIncompleteModel = Binding.LastOrDefault();

                IsAllCompoundItemsDataValidated = Binding.OfType<PrescriptionCompoundGridViewItemModel>().Where(convertedViewItemModel => convertedViewItemModel != lastIncompleteModel).Aggregate(true, (current, convertedViewItemModel) => current & convertedViewItemModel.IsAllDataValidated);
            }
        }


        public DateTime? GetServiceDate()
        {
            // Null when no prescription is assigned or when it has no service date yet.
            return Prescription != null ? Prescription.Detail.Identification.ServiceDate : default(DateTime?);
        }

        /// <summary>
        /// Sets the custom price code event raised.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SetCustomPriceCodeEventRaised(SetCustomPriceCodeEvent obj)
        {
            // Once set, the customization holds until the next AssignBinding.
            this.SetCustomPriceCode();
        }

        /// <summary>
        /// Updates the summary event raised.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void UpdateSummaryEventRaised(UpdateSummaryEvent obj)
        {
            // Rows raise this after their quantities or costs change, and the summary recomputes
            // costs and totals from every row.
            this.UpdateSummary();
        }

        /// <summary>
        /// Products the name entered event raised.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ProductNameEnteredEventRaised(ProductNameEnteredEvent obj)
        {
            // Typing a product name into the empty row makes it a real row, so a new empty row is
            // appended.
            AddEditionRow();
        }

        /// <summary>
        /// Adding the new product event raised.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void AddingNewProductEventRaised(AddingNewProductEvent obj)
        {
            if (obj == null || obj.Argument == null)
            {
                return;
            }
            // A product already present in another row cancels the addition through the event
            // argument; the empty-row check runs in either case.
            if (Binding.FirstOrDefault(c => GetDataContract(c).ProductUniqueId == obj.Argument.ProductUniqueId) != null)
            {
                obj.Argument.Cancel = true;
            }
            AddEditionRow();
        }
        #endregion

        #region Compound Rx
        public virtual string MedicationForm
        {
            get
            {
                // Text of the selected form in the current language, or null when no form is
                // chosen.
                return ActualForm != null ? ActualForm.Text.Current : null;
            }
        }

        public bool IsMedicationFormRequired
        {
            // A medication form is required only when IsDisProvinceActivated holds for
            // NewBrunswick.
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.NewBrunswick); }
        }

        public ObservableCollection<ListItemDataContract> FormsList
        {
            get
            {
                // Forms are read once, using the common dosage form codes for New Brunswick and
                // the dosage form codes otherwise. The same observable collection is cleared and
                // refilled, sorted by current-language text, on every read, so OnLanguageChange
                // re-sorts it in place.
                if (_formsList == null)
                {
                    _formsList = Controller.ReadAllForms(ViewModelFactory.ApplicationContext.ActiveProvince, (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewBrunswick) ? StandardList.CommonDosageFormCodes : StandardList.DosageFormCodes);
                }

                if (_observableFormsList == null)
                {
                    _observableFormsList = new ObservableCollection<ListItemDataContract>();
                }
                _observableFormsList.Clear();
                _observableFormsList.AddRange(_formsList.OrderBy(i => i.Text.Current));
                return _observableFormsList;
            }
        }

        private ListItemDataContract _actualForm;
        private ListItemDataContract[] _formsList;
        private ObservableCollection<ListItemDataContract> _observableFormsList;

        public virtual ListItemDataContract ActualForm
        {
            get
            {
                return _actualForm;
            }
            [NotifyWhenDirty]
            set
            {
                // Compared by reference; Close is refreshed because a form may be required.
                if ((_actualForm == value))
                {
                    return;
                }
                _actualForm = value;
                RaisePropertyChanged(() => ActualForm);
                CompoundCloseCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion
    }
}
