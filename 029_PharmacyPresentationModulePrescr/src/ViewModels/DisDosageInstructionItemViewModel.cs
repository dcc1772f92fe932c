/*
 * Wraps one dosage instruction for display and editing in a grid row. Most properties turn the
 * bound contract into display strings and show a dash when data is missing. Only the sig text and
 * the route code can be edited; each change is written to Binding and then reported through
 * DataModelItemChangedFunc. Two child collections, structured dosages and ingredients, are rebuilt
 * from Binding whenever a new model is assigned. Route code options come from the CDM handler,
 * which is created lazily on first use. RefreshDataModel re-raises every bindable property and is
 * called on language change, on dirty marking and when non-notifying inputs change.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using CommonServiceLocator;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DosageInstructionDataContract = Pharmacy.DataContract.DIS.DosageInstruction;
using StructuredDosageDataContract = Pharmacy.DataContract.DIS.StructuredDosage;
using MaximumDosageInformation = Pharmacy.DataContract.DIS.MaximumDosageInformation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DisDosageInstructionItemViewModel : GridViewItemModel<DosageInstructionDataContract>, IDisDosageInstructionItemViewModel
    {
        /// <summary>
        /// Route code options are read once from the CDM handler and cached here; null means they
        /// are not loaded yet.
        /// </summary>
        private List<RouteCodeCollection> _routeCodeList;
        public ObservableConcurrentCollection<RouteCodeCollection> RouteCodeList
        {
            get
            {
                if (_routeCodeList == null)
                {
                    // The first read of the list goes through CdmController, so the factory passed
                    // to the constructor runs no earlier than this point.
                    var allRouteCode = CdmController.ReadAllRouteCode();
                    _routeCodeList = allRouteCode.Select(x => new RouteCodeCollection() { Id = x.UniqueId, Description = x.Text }).ToList();
                }
                // Each get returns a new collection over the cached list, so bindings receive a
                // fresh wrapper every time. The items themselves are the same cached objects, and
                // RouteCode matches them by Id rather than by reference.
                return new ObservableConcurrentCollection<RouteCodeCollection>(_routeCodeList);
            }
        }

        /// <summary>
        /// The same child collection instances are kept for the object's whole life and are only
        /// cleared and refilled, so bound views keep observing one collection.
        /// </summary>
        private readonly ObservableConcurrentCollection<DisStructuredDosageViewModel> _structuredDosages = new ObservableConcurrentCollection<DisStructuredDosageViewModel>();
        private readonly ObservableConcurrentCollection<DisIngredientItemViewModel> _ingredients = new ObservableConcurrentCollection<DisIngredientItemViewModel>();
        /// <summary>
        /// Defers calling the handler factory until CdmController is first read.
        /// </summary>
        private readonly Lazy<ICdmDataHandler> _cdmController;

        protected ICdmDataHandler CdmController
        {
            get { return _cdmController.Value; }
        }

        /// <summary>
        /// The factory is stored but not invoked here, and the base receives the interface name as
        /// its identifier. The load call fills the children only if Binding is already set at this
        /// point.
        /// </summary>
        public DisDosageInstructionItemViewModel(Func<ICdmDataHandler> controllerFactory)
            : base(typeof(IDisDosageInstructionItemViewModel).Name)
        {
            _cdmController = new Lazy<ICdmDataHandler>(controllerFactory);
            LoadStructureDosagesAndIngredients();
        }

        /// <summary>
        /// Rebuilds both child collections from Binding, in source order: one structured dosage
        /// view model per structured dosage and one ingredient view model per medication
        /// ingredient. With no Binding it returns before clearing anything, so the existing
        /// children stay.
        /// </summary>
        private void LoadStructureDosagesAndIngredients()
        {
            if (Binding == null)
                return;

            _structuredDosages.Clear();
            // A null StructuredDosages list leaves the collection empty, which makes
            // IsStructuredDosageDetailVisible false.
            if (Binding.StructuredDosages != null)
            {
                foreach (StructuredDosageDataContract dosageItem in Binding.StructuredDosages)
                {
                    DisStructuredDosageViewModel structuredDosage = new DisStructuredDosageViewModel();
                    structuredDosage.DosageStructureInformation = dosageItem;
                    _structuredDosages.Add(structuredDosage);
                }
            }

            _ingredients.Clear();
            // Both Medication and its Ingredients must be present; otherwise the ingredients stay
            // empty and IsDosageProductCompositionVisible is false.
            if (Binding.Medication != null && Binding.Medication.Ingredients != null)
            {
                foreach (DisIngredient disIngredient in Binding.Medication.Ingredients)
                {
                    _ingredients.Add(new DisIngredientItemViewModel(disIngredient));
                }
            }
        }

        /// <summary>
        /// Setting this raises no notification, yet IsSigDetailVisible,
        /// IsSigAdditionalInstructionVisible and IsAdministrationRouteVisible depend on it, so
        /// RefreshDataModel must follow a change.
        /// </summary>
        public DisplayModeList DisplayMode { get; set; }
        private bool _isEditonEnabled;
        public bool IsEditionEnabled
        {
            get
            {
                return _isEditonEnabled;
            }
            set
            {
                _isEditonEnabled = value;
                // Edit mode maps to the Update view state and read-only mode to the Read view
                // state.
                ViewState = value ? Infrastructure.Workflow.Client.Enum.ViewState.Update : Infrastructure.Workflow.Client.Enum.ViewState.Read;
                RaisePropertyChanged(() => IsEditionEnabled);
                // Raised as well because IsAdministrationRouteVisible is computed from this flag.
                RaisePropertyChanged(() => IsAdministrationRouteVisible);
            }
        }

        /// <summary>
        /// Returns Binding; the setter also rebuilds the child collections the same way
        /// LoadStructureDosagesAndIngredients does. Assigning null stores null and leaves the
        /// previous children in place. No property change is raised here.
        /// </summary>
        public DosageInstructionDataContract DisDosageInstruction
        {
            get
            {
                return Binding;
            }
            set
            {
               Binding = value;

                if (Binding != null)
                {
                    _structuredDosages.Clear();
                    if (Binding.StructuredDosages != null)
                    {
                        foreach (StructuredDosageDataContract dosageItem in Binding.StructuredDosages)
                        {
                            DisStructuredDosageViewModel structuredDosage = new DisStructuredDosageViewModel();
                            structuredDosage.DosageStructureInformation = dosageItem;
                            _structuredDosages.Add(structuredDosage);
                        }
                    }

                    _ingredients.Clear();
                    if (Binding.Medication != null && Binding.Medication.Ingredients != null)
                    {
                        foreach (DisIngredient disIngredient in Binding.Medication.Ingredients)
                        {
                            _ingredients.Add(new DisIngredientItemViewModel(disIngredient));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only when an end date exists; DosageInstructionAdministrationPeriodFormatted uses
        /// it to decide whether to append the end part.
        /// </summary>
        public bool IsAdministrationPeriodToVisible
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    return DisDosageInstruction.AdministrationPeriodEnd.HasValue;
                }
                return false;
            }
        }
        public bool IsSigDetailVisible
        {
            get
            {
                return this.DisplayMode == DisplayModeList.PrescriptionManager || this.DisplayMode == DisplayModeList.DosageRangeEdit;
            }
        }
        public bool IsStructuredDosageDetailVisible
        {
            get
            {
                return StructuredDosages.Any();
            }
        }
        public bool IsSigAdditionalInstructionVisible
        {
            get
            {
                return this.DisplayMode != DisplayModeList.ContainerEdit;
            }
        }
        public bool IsAdministrationRouteVisible
        {
            get
            {
                // The route selector needs both a sig-detail display mode and edit mode.
                return IsSigDetailVisible && IsEditionEnabled;
            }
        }
        public virtual string DosageSig
        {
            get
            {
                // A missing Binding displays as a dash; otherwise the decoded sig is returned as
                // is, including null.
                if (Binding == null)
                {
                    return "-";
                }
                return Binding.SigDecoded;
            }
            [NotifyWhenDirty]
            set
            {
                // Writes only when Binding exists and the text really changed, so setting the same
                // text raises nothing and does not invoke DataModelItemChangedFunc.
                if (Binding != null && Binding.SigDecoded != value)
                {
                    Binding.SigDecoded = value;
                    RaisePropertyChanged(() => DosageSig);
                    DataModelItemChangedFunc?.Invoke();
                }
            }
        }
        public virtual RouteCodeCollection RouteCode
        {
            get
            {
                // Resolves the selection by matching Id against Binding.RouteCodeUniqueId, and no
                // match gives null. Reading it loads the route list on first use.
                return RouteCodeList.FirstOrDefault(e => e.Id == Binding.RouteCodeUniqueId);
            }
            [NotifyWhenDirty]
            set
            {
                // A null selection is ignored, so this setter cannot clear the stored route code.
                if (Binding != null && value !=  null && Binding.RouteCodeUniqueId != value.Id)
                {
                    Binding.RouteCodeUniqueId = value.Id;
                    RaisePropertyChanged(() => RouteCode);
                    DataModelItemChangedFunc?.Invoke();
                }
            }
        }
        public string DosageInstructionRouteCode
        {
            get
            {
                // Shows the localized Current text of the route description, or a dash when there
                // is no instruction or no description.
                if (DisDosageInstruction == null || DisDosageInstruction.RouteCodeDescription == null)
                {
                    return "-";
                }
                return DisDosageInstruction.RouteCodeDescription.Current;
            }
        }
        public string DosageInstructionAdministrationPeriodStart
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (!DisDosageInstruction.AdministrationPeriodStart.HasValue)
                    {
                        return "-";
                    }
                    // Formatted with the current culture's short date pattern.
                    return DisDosageInstruction.AdministrationPeriodStart.Value.ToShortDateString();
                }
                return "-";
            }
        }
        public string DosageInstructionAdministrationPeriodEnd
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (!DisDosageInstruction.AdministrationPeriodEnd.HasValue)
                    {
                        return "-";
                    }
                    return DisDosageInstruction.AdministrationPeriodEnd.Value.ToShortDateString();
                }
                return "-";
            }
        }
        public string DosageInstructionAdministrationPeriodFormatted
        {
            get
            {
                // Example: with both dates present the result is the start, a space, the
                // Global.ToText resource, a space and the end. With no end date the empty part
                // leaves a trailing space that Trim removes, so only the start or a dash remains.
                string administrationPeriodTo = string.Empty;
                if (this.IsAdministrationPeriodToVisible)
                {
                    administrationPeriodTo = string.Format("{0} {1}", Global.ToText, this.DosageInstructionAdministrationPeriodEnd);
                }
                return string.Format("{0} {1}", this.DosageInstructionAdministrationPeriodStart, administrationPeriodTo).Trim();
            }
        }
        public string DosageInstructionAdminSites
        {
            get
            {
                // Joins each site's Current text with a comma and a space; an empty site list
                // gives an empty string, not a dash.
                if (DisDosageInstruction != null && DisDosageInstruction.AdministrationSitesDescription != null)
                {
                    List<string> descriptions = new List<string>();
                    foreach (StringDataContract administrationUnitCodeDescription in DisDosageInstruction.AdministrationSitesDescription)
                    {
                        descriptions.Add(administrationUnitCodeDescription.Current);
                    }
                    return string.Join(", ", descriptions);
                }
                return "-";
            }
        }
        public string DosageInstructionAdditionalInstructions
        {
            get
            {
                if (DisDosageInstruction == null)
                {
                    return "-";
                }
                // Unlike most display properties here, a null AdditionalInstructions value is
                // returned as null rather than a dash.
                return DisDosageInstruction.AdditionalInstructions;
            }
        }
        public string DosageInstructionMaxDoses
        {
            get
            {
                // Each maximum dosage entry becomes one line. An entry that formats to an empty
                // string still produces an empty line between its neighbours.
                if (DisDosageInstruction != null && DisDosageInstruction.MaximumDosage != null && DisDosageInstruction.MaximumDosage.Count > 0)
                {
                    return string.Join("\n", DisDosageInstruction.MaximumDosage.Select(info => WriteMaximumDosageInformation(info)));
                }
                return "-";
            }
        }

        /// <summary>
        /// Each part is its value, a space and the localized unit text. With both parts present the
        /// result is numerator, " / ", denominator; with only the numerator it is the numerator
        /// alone; a denominator without a numerator gives an empty string.
        /// </summary>
        private string WriteMaximumDosageInformation(MaximumDosageInformation info)
        {
            string numerator = string.Empty;
            string denominator = string.Empty;
            if (!string.IsNullOrEmpty(info.MaximumDosageNumerator))
            {
                numerator = string.Format("{0} {1}", info.MaximumDosageNumerator, ObservationUnitConverter.GetLocalizeText(info.MaximumDosageNumeratorUnit));
            }
            if (!string.IsNullOrEmpty(info.MaximumDosageDenominator))
            {
                denominator = string.Format("{0} {1}", info.MaximumDosageDenominator, ObservationUnitConverter.GetLocalizeText(info.MaximumDosageDenominatorUnit));
            }
            if (!String.IsNullOrEmpty(numerator) && !String.IsNullOrEmpty(denominator))
            {
                return numerator + " / " + denominator;
            }
            if (!String.IsNullOrEmpty(numerator))
            {
                return numerator;
            }
            return String.Empty;
        }
        public string DosageInstructionDosageUnit
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.AdministrationUnitCodeDescription != null)
                    {
                        // Falls back to a dash when the unit description is missing or its Current
                        // text is null or empty.
                        string text = DisDosageInstruction.AdministrationUnitCodeDescription.Current;
                        if (!string.IsNullOrEmpty(text))
                        {
                            return text;
                        }
                    }
                }
                return "-";
            }
        }
        public ObservableConcurrentCollection<DisStructuredDosageViewModel> StructuredDosages
        {
            get
            {
                return _structuredDosages;
            }
        }
        public string DrugName
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        // An empty or missing medication name shows a dash.
                        if (string.IsNullOrEmpty(DisDosageInstruction.Medication.Name))
                        {
                            return "-";
                        }
                        return DisDosageInstruction.Medication.Name;
                    }
                }
                return "-";
            }
        }
        public string DrugDescription
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        if (!string.IsNullOrEmpty(DisDosageInstruction.Medication.Description))
                        {
                            return DisDosageInstruction.Medication.Description;
                        }
                    }
                }
                return "-";
            }
        }
        public string DrugForm
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        // Preference order is the localized FormCodeDescription, then FormCodeStr,
                        // then the raw FormCode. A description object whose Current is null still
                        // wins and returns null.
                        if (DisDosageInstruction.Medication.FormCodeDescription != null)
                        {
                            return DisDosageInstruction.Medication.FormCodeDescription.Current;
                        }
                        if (DisDosageInstruction.Medication.FormCodeStr != null)
                        {
                            return DisDosageInstruction.Medication.FormCodeStr.Current;
                        }
                        if (!string.IsNullOrEmpty(DisDosageInstruction.Medication.FormCode))
                        {
                            return DisDosageInstruction.Medication.FormCode;
                        }
                    }
                }
                return "-";
            }
        }
        public string ProductIdentifier
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        if (string.IsNullOrEmpty(DisDosageInstruction.Medication.Code))
                        {
                            return "-";
                        }
                        return DisDosageInstruction.Medication.Code;
                    }
                }
                return "-";
            }
        }
        public string DrugContainerType
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        // The localized container description comes first and the raw
                        // ContainerType is the fallback.
                        if (DisDosageInstruction.Medication.ContainerTypeDescription != null)
                        {
                            return DisDosageInstruction.Medication.ContainerTypeDescription.Current;
                        }
                        if (!string.IsNullOrEmpty(DisDosageInstruction.Medication.ContainerType))
                        {
                            return DisDosageInstruction.Medication.ContainerType;
                        }
                    }
                }
                return "-";
            }
        }
        public string DrugContainerQuantity
        {
            get
            {
                if (DisDosageInstruction != null)
                {
                    if (DisDosageInstruction.Medication != null)
                    {
                        // Shown only when a quantity exists: the number is formatted through
                        // FloatingPointHelper, followed by a space and the localized unit text.
                        if (DisDosageInstruction.Medication.ContainerQty.HasValue)
                        {
                            float? containerQty = DisDosageInstruction.Medication.ContainerQty;
                            ObservationUnit containerQtyUnit = DisDosageInstruction.Medication.ContainerQtyUnit;
                            return $"{FloatingPointHelper.ToStringNoScientificNotation(containerQty.Value)} {ObservationUnitConverter.GetLocalizeText(containerQtyUnit)}";
                        }
                    }
                }
                return "-";
            }
        }
        public virtual bool IsDosageProductCompositionVisible
        {
            get
            {
                // Based on the ingredient children rather than on Binding, so it changes only
                // after a rebuild.
                return _ingredients != null && _ingredients.Count > 0;
            }
        }
        public ObservableConcurrentCollection<DisIngredientItemViewModel> DosageIngredients
        {
            get
            {
                return _ingredients;
            }
        }

        /// <summary>
        /// Item for the route selector, pairing a CDM unique id with its multilingual description.
        /// </summary>
        public class RouteCodeCollection
        {
            public Guid Id { get; set; }
            public StringDataContract Description { get; set; }
        }


        /// <summary>
        /// Invoked after DosageSig or RouteCode changes Binding; every subscriber runs, and the
        /// bool result is not read here.
        /// </summary>
        public event Func<bool> DataModelItemChangedFunc;

        #region Override : GridViewItemModel


        /// <summary>
        /// Hands the caller a clone of Binding instead of the bound instance, replacing whatever
        /// the ref argument held.
        /// </summary>
        public override void AssignDataContext(ref DosageInstructionDataContract dataContract)
        {
            dataContract = Binding.Clone() as DosageInstructionDataContract;
        }
        #endregion

        /// <summary>
        /// After the base handling, every displayed property is re-raised so that localized Current
        /// texts and unit texts are read again.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// Re-raises every bindable property, including the flags that depend on the non-notifying
        /// DisplayMode. The child collections are re-announced but not rebuilt.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => IsEditionEnabled);
            RaisePropertyChanged(() => IsAdministrationPeriodToVisible);
            RaisePropertyChanged(() => IsSigDetailVisible);
            RaisePropertyChanged(() => IsAdministrationRouteVisible);
            RaisePropertyChanged(() => IsSigAdditionalInstructionVisible);
            RaisePropertyChanged(() => DosageSig);
            RaisePropertyChanged(() => RouteCode);
            RaisePropertyChanged(() => DosageInstructionRouteCode);
            RaisePropertyChanged(() => DosageInstructionAdministrationPeriodStart);
            RaisePropertyChanged(() => DosageInstructionAdministrationPeriodEnd);
            RaisePropertyChanged(() => DosageInstructionAdministrationPeriodFormatted);
            RaisePropertyChanged(() => DosageInstructionAdminSites);
            RaisePropertyChanged(() => DosageInstructionAdditionalInstructions);
            RaisePropertyChanged(() => DosageInstructionMaxDoses);
            RaisePropertyChanged(() => DosageInstructionDosageUnit);
            RaisePropertyChanged(() => StructuredDosages);
            RaisePropertyChanged(() => DrugName);
            RaisePropertyChanged(() => DrugDescription);
            RaisePropertyChanged(() => DrugForm);
            RaisePropertyChanged(() => ProductIdentifier);
            RaisePropertyChanged(() => DrugContainerType);
            RaisePropertyChanged(() => DrugContainerQuantity);
            RaisePropertyChanged(() => IsDosageProductCompositionVisible);
            RaisePropertyChanged(() => DosageIngredients);
        }

        public override void SetDirtyRow()
        {
            // Refreshes the bindings first, then passes the names of the two editable properties,
            // DosageSig and RouteCode, to HandleDirtyFlag.
            RefreshDataModel();
            HandleDirtyFlag(Microsoft.Practices.Prism.ViewModel.PropertySupport.ExtractPropertyName(() => DosageSig));
            HandleDirtyFlag(Microsoft.Practices.Prism.ViewModel.PropertySupport.ExtractPropertyName(() => RouteCode));
        }

        /// <summary>
        /// Replaces Binding and rebuilds the children without raising notification, so
        /// RefreshDataModel is needed for bound views to update.
        /// </summary>
        public override void SetCurrentModel(DosageInstructionDataContract model)
        {
            Binding = model;
            LoadStructureDosagesAndIngredients();
        }
    }
}
