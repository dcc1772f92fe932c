/*
 * Shows dispensing options as a sorted, grouped and filtered grid, and keeps the compliance pack
 * choices (pack type, printing format or template, packaging type) and the brand in step with the
 * bound clinical information contracts. Each selection has a public setter and an internal "Ip"
 * setter. The public setter also adds or removes grid rows, or writes to the first
 * PharmacyCompliancePackDataContract in the binding. The "Ip" setter only stores the value and
 * raises notifications, so state can be restored from the binding without writing it back.
 * LoadTemplateList publishes a request tagged with this instance's id, and the matching load event
 * rebuilds every selection. Options added by name come from a list fetched once through the search
 * controller and are saved through DoSave, which also keeps one default compliance pack.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Printing;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public abstract partial class DispensingOptionsGridViewModel : GridViewModel<
        IDispensingOptionGridViewItemModel, IDispensingOptionEditorViewModel, ClinicalInformationItemDataContract>,
        IDispensingOptionGridViewModel
    {
        /// <summary>
        /// Factories rather than instances: each use calls Invoke at that point, as
        /// GetDispensingOption does, instead of holding one controller for the object's lifetime.
        /// </summary>
        protected readonly Func<IDispenseOptionController> Controller;
        protected readonly Func<IDispensingOptionSearchAutoCompleteProviderController> DispensingSearcController;
        /// <summary>
        /// Options left out of the cached catalogue; the constructor fills it with Note only, and
        /// GetAllDispensingOptions drops those entries, so a Note option can never be added by
        /// name.
        /// </summary>
        private readonly List<StandardDispensingOption> _filteredDispensingOptions;

        /// <summary>
        /// Created in the constructor and used to build the localized brand and pack type lists,
        /// which are built lazily after construction.
        /// </summary>
        protected readonly DispensingOptionConverter DispensingOptionConverter;
        protected readonly PrintingFormatConverter PrintingFormatConverter;
        protected readonly CompliancePackPackagingTypeConverter CompliancePackPackagingTypeConverter;

        /// <summary>
        /// Backing field for SelectedBrand; it is written only through IpSelectedBrand.
        /// </summary>
        private EnumViewModel<StandardDispensingOption> _selectedBrand;

        /// <summary>
        /// Built on first read of BrandList and then reused.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<StandardDispensingOption>> _brandList;

        private CompliancePackTypeModel _selectedCompliancePackType;

        private ObservableConcurrentCollection<CompliancePackTypeModel> _compliancePackTypeList;

        /// <summary>
        /// Unfiltered pack type entries, built once; UpdateCompliancePackTypeList narrows them by
        /// the activation configuration every time it runs.
        /// </summary>
        private List<EnumViewModel<StandardDispensingOption>> _allCompliancePackTypeList;

        /// <summary>
        /// Null means no format is chosen; InitializeSelectedCompliancePackPrintingFormat turns a
        /// None value into null before it is stored here.
        /// </summary>
        private CompliancePackPrintingFormat? _selectedCompliancePackFormat;

        private List<EnumViewModel<CompliancePackPrintingFormat>> _allCompliancePackFormList;
        /// <summary>
        /// Readonly so that anything bound to CompliancePackFormatList keeps the same instance;
        /// UpdateCompliancePackPrintingFormatList clears and refills it in place.
        /// </summary>
        private readonly ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>
            _compliancePackFormatList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>();

        /// <summary>
        /// Identifies this instance on the event bus: the template request carries it, and
        /// OnLoadPrintingPreferenceListEvent ignores replies addressed to another id.
        /// </summary>
        private readonly Guid _eventUniqueId = Guid.NewGuid();

        /// <summary>
        /// Id of the template list last applied, so a reply that carries the same list does not
        /// replace _templateList again.
        /// </summary>
        private Guid _lastPrintingPreferenceListUniqueId;

        /// <summary>
        /// Derived types supply the entry point that loads the items and the compliance pack flags;
        /// the flags feed IncludeInCompliancePack, ExcludeInCompliancePack and the other flag
        /// properties below.
        /// </summary>
        public abstract void SetCurrentClinicalInformation(ClinicalInformationItemDataContract[] clinicalInformationItems, bool includeInCompliancePack, bool excludeInCompliancePack, bool isDispensingOptionSourceFromPrescription, ClinicalInformationItemDataContract[] patientClinicalInformationItems, bool isCompliancePackPreparationFeeAtPatientFile, decimal? compliancePackPreparationFee, CompliancePackPreparationFeeType? compliancePackPreparationFeeType);
        public abstract void DoAddCustomizedOptions();

        protected virtual Type ViewModelType
        {
            get { return null; }
        }

        /// <summary>
        /// Hook run after each add or remove by name, including when no option or row matched the
        /// name.
        /// </summary>
        protected virtual void OnValueChanged()
        {
        }

        /// <summary>
        /// Both packaging enum types are refreshed because the composite and the visible list hold
        /// values of CompliancePackPackagingType and SupportedSynMedPackagingType side by side.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Reading AllCompliancePackPackagingTypeList builds the composite if it does not exist
            // yet, so a language change can be the first thing that creates it.
            AllCompliancePackPackagingTypeList.RefreshLocalizationMixed<CompliancePackPackagingType>();
            AllCompliancePackPackagingTypeList.RefreshLocalizationMixed<SupportedSynMedPackagingType>();
            EnumViewModel<Enum>.RefreshLocalizationMixed<CompliancePackPackagingType>(CompliancePackPackagingTypeList);
            EnumViewModel<Enum>.RefreshLocalizationMixed<SupportedSynMedPackagingType>(CompliancePackPackagingTypeList);
        }

        /// <summary>
        /// The setter swaps grid rows before it stores the value: the old brand's option row is
        /// removed and a row for the new brand is added, and then IpSelectedBrand records the value
        /// and notifies.
        /// </summary>
        public EnumViewModel<StandardDispensingOption> SelectedBrand
        {
            get { return _selectedBrand; }
            set
            {
                // An unchanged value returns early, so re-selecting the same brand neither deletes
                // nor re-adds its row.
                if (_selectedBrand == value) return;
                SelectedCompliancePackTypeOrBrandChanging(_selectedBrand, value);
                IpSelectedBrand = value;
            }
        }

        /// <summary>
        /// Store-and-notify only, with no row changes; InitializeSelectedBrand uses it to reflect a
        /// brand already in the binding. It is write-only, and reads go through SelectedBrand.
        /// </summary>
        internal EnumViewModel<StandardDispensingOption> IpSelectedBrand
        {
            set
            {
                if (_selectedBrand == value) return;

                _selectedBrand = value;
                RaisePropertyChanged(() => SelectedBrand);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<StandardDispensingOption>> BrandList
        {
            get
            {
                // Built once from every StandardDispensingOption that OnDemandServiceHelper lists
                // as a brand. OrderByDescending on a bool puts true first, so entries with blank
                // text lead, followed by the rest in enum value order. For example, an item whose
                // Text is empty sorts ahead of every named brand.
                return _brandList ?? (_brandList =
                        new ObservableConcurrentCollection<EnumViewModel<StandardDispensingOption>>(EnumViewModel<StandardDispensingOption>.GetItems(DispensingOptionConverter).Where(dispensingOption => OnDemandServiceHelper.StandardDispensingOptionsForBrands.Contains(dispensingOption.Value)).OrderByDescending(dispensingOption => string.IsNullOrWhiteSpace(dispensingOption.Text)).ThenBy(
                            dispensingOption => dispensingOption.Value)));
            }
        }

        /// <summary>
        /// The order of the steps matters. First the option rows are swapped and the old format,
        /// template and packaging are cleared without binding writes. Then the type is stored,
        /// which rebuilds the dependent lists. Next the binding's compliance pack gets a null
        /// format, a null template and the first packaging type of the new list. Finally the
        /// deactivated flag is recomputed and the change is marked dirty.
        /// </summary>
        public CompliancePackTypeModel SelectedCompliancePackType
        {
            get { return _selectedCompliancePackType; }
            set
            {
                if (_selectedCompliancePackType == value) return;

                SelectedCompliancePackTypeOrBrandChanging(_selectedCompliancePackType, value);
                
                // These are cleared before the new type is stored, so that when
                // IpSelectedCompliancePackType resets SelectedTemplateFormat to null, the format
                // and template setters it reaches find null already and return without writing to
                // the binding.
                IpSelectedCompliancePackFormat = null;
                IpSelectedTemplate = null;
                IpSelectedCompliancePackPackagingType = null;
                
                // Storing the type rebuilds the format, packaging and combined template-format
                // lists for the new type.
                IpSelectedCompliancePackType = value;
                // The binding writes happen explicitly here: format and template become null on
                // the compliance pack contract.
                UpdateSelectedCompliancePackPrintingFormatOnBinding(null);
                UpdateSelectedCompliancePackPrintingTemplateOnBinding(null);
                // A null argument makes InitializeSelectedCompliancePackagingType take the first
                // entry of the rebuilt packaging list. A new type therefore starts with its first
                // supported packaging type, or with null when the list is empty.
                UpdateSelectedCompliancePackPackagingTypeOnBinding(null);
                // The backing fields are passed because they now hold the state just written.
                UpdateIsCompliancePackDeactivatedInCdm(_selectedCompliancePackType, _selectedCompliancePackFormat,
                    _selectedCompliancePackPackagingType);
                // Only a user-facing change of type marks the item dirty; the Ip path used while
                // loading does not.
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedCompliancePackType));
            }
        }

        /// <summary>
        /// Stores the type and resets the combined template-format selection. It then rebuilds the
        /// format list, the packaging list and the template-format list, and finally notifies and
        /// calls the OnCompliancePackChanged hook. Nothing is written to the binding except through
        /// the setters that the reset reaches.
        /// </summary>
        internal CompliancePackTypeModel IpSelectedCompliancePackType
        {
            set
            {
                if (_selectedCompliancePackType == value) return;

                _selectedCompliancePackType = value;
                // Setting null here clears both SelectedTemplate and SelectedCompliancePackFormat
                // through their public setters.
                SelectedTemplateFormat = null;
                // The format list must be rebuilt before LoadTemplateFormatList, because that
                // method copies CompliancePackFormatList.
                UpdateCompliancePackPrintingFormatList();
                UpdateCompliancePackPackagingTypeList();
                // Runs after the type is stored, because TemplateList filters templates by
                // SelectedCompliancePackType.
                LoadTemplateFormatList();
                RaisePropertyChanged(() => SelectedCompliancePackType);
                OnCompliancePackChanged(_selectedCompliancePackType);
            }
        }

        /// <summary>
        /// Called after every change to the stored pack type, including a change to null; it is not
        /// called when the same value is set again.
        /// </summary>
        public virtual void OnCompliancePackChanged(CompliancePackTypeModel selectedCompliancePack)
        {

        }

        /// <summary>
        /// Built once on first read and never rebuilt afterwards, so later configuration changes
        /// are not picked up here. It stays empty when UpdateCompliancePackTypeList returns null.
        /// AddCompliancePackTypeIfDeactivatedInCdm can later insert an entry at the top.
        /// </summary>
        public ObservableConcurrentCollection<CompliancePackTypeModel> CompliancePackTypeList
        {
            get
            {
                if (_compliancePackTypeList != null) return _compliancePackTypeList;
                _compliancePackTypeList = new ObservableConcurrentCollection<CompliancePackTypeModel>();
               
                // Returns the filtered, separated list, or null when nothing is enabled.
                var filteredCompliancePackTypes = UpdateCompliancePackTypeList();
                if (filteredCompliancePackTypes != null) _compliancePackTypeList.AddRange(filteredCompliancePackTypes);
                
                return _compliancePackTypeList;
            }
        }

        /// <summary>
        /// Built once from every option that OnDemandServiceHelper lists as a compliance pack type,
        /// with blank-text entries first and then ordered by Text (BrandList orders by value
        /// instead).
        /// </summary>
        private  IEnumerable<EnumViewModel<StandardDispensingOption>> AllCompliancePackTypeList
        {
            get
            {
                return _allCompliancePackTypeList ?? (_allCompliancePackTypeList =
                       new List<EnumViewModel<StandardDispensingOption>>(
                       EnumViewModel<StandardDispensingOption>.GetItems(DispensingOptionConverter).Where(
                       dispensingOption => OnDemandServiceHelper.StandardDispensingOptionsForCompliancePackTypes.Contains(
                       dispensingOption.Value)).OrderByDescending(dispensingOption => string.IsNullOrWhiteSpace(dispensingOption.Text)).ThenBy(
                       dispensingOption => dispensingOption.Text)));
            }
        }

        /// <summary>
        /// Stores the format, writes the same value onto the compliance pack in the binding, then
        /// recomputes whether the selection is deactivated. Unlike the pack type and packaging
        /// setters, it does not mark the item dirty.
        /// </summary>
        public CompliancePackPrintingFormat? SelectedCompliancePackFormat
        {
            get { return _selectedCompliancePackFormat; }
            set
            {
                if (_selectedCompliancePackFormat == value) return;

                // Stored first so the binding write and the deactivation check both see the new
                // value.
                IpSelectedCompliancePackFormat = value;
                CompliancePackPrintingFormat? selectedCompliancePackFormat = value == null
                    ? (CompliancePackPrintingFormat?)null
                    : new CompliancePackPrintingFormat?(value.Value);
                // When the binding holds no compliance pack contract, this step does nothing.
                SetSelectedFormatOnBinding(selectedCompliancePackFormat);
                UpdateIsCompliancePackDeactivatedInCdm(_selectedCompliancePackType, _selectedCompliancePackFormat,
                    _selectedCompliancePackPackagingType);
            }
        }

        /// <summary>
        /// Store only; the binding is left untouched, so code that restores the format from the
        /// binding does not write it back.
        /// </summary>
        internal CompliancePackPrintingFormat? IpSelectedCompliancePackFormat
        {
            set
            {
                if (_selectedCompliancePackFormat == value) return;

                _selectedCompliancePackFormat = value;
                RaisePropertyChanged(() => SelectedTemplateFormat);
            }
        }

        /// <summary>
        /// The formats supported for the selected pack type, refilled whenever the type changes;
        /// the combined template-format list is built from a copy of it.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>> CompliancePackFormatList
        {
            get { return _compliancePackFormatList; }
        }

        private  IEnumerable<EnumViewModel<CompliancePackPrintingFormat>> AllCompliancePackFormList
        {
            get
            {
                // Built once from every CompliancePackPrintingFormat value, ordered by value
                // descending and then by text; UpdateCompliancePackPrintingFormatList sorts its
                // subset by text again.
                return _allCompliancePackFormList ?? (_allCompliancePackFormList =
                       new List<EnumViewModel<CompliancePackPrintingFormat>>(
                       EnumViewModel<CompliancePackPrintingFormat>.GetItems(PrintingFormatConverter).
                       OrderByDescending(dispensingOption => dispensingOption.Value).
                       ThenBy(dispensingOption => dispensingOption.Text)));
            }
        }

        /// <summary>
        /// Only sends the request. The reply is handled by OnLoadPrintingPreferenceListEvent,
        /// subscribed in the constructor, and the selections are rebuilt there.
        /// </summary>
        protected void LoadTemplateList()
        {
            EventManager.Publish(new GetCompliancePackPrintingPreferenceListEvent { EventUniqueId = _eventUniqueId });
        }

        /// <summary>
        /// Accepts the printing preference list meant for this instance, stores it when it is a new
        /// list, and rebuilds all compliance pack selections from the binding or from the patient.
        /// </summary>
        private void OnLoadPrintingPreferenceListEvent(LoadCompliancePackPrintingPreferencesListEvent obj)
        {
            // An event with no EventUniqueId is taken by every instance; one addressed to a
            // different instance is ignored.
            if (obj.EventUniqueId.HasValue && obj.EventUniqueId.Value != _eventUniqueId) return;
            // The template array is replaced only when the list id changes; a repeat of the same
            // list still re-runs the rebuild below.
            if (obj.UniqueId != _lastPrintingPreferenceListUniqueId)
            {
                _templateList = obj.PrintingPreferences;
                _lastPrintingPreferenceListUniqueId = obj.UniqueId;
            }

            // Runs for every accepted event, so selections are reconciled even when the list
            // itself did not change.
            InitializeSelectedCompliancePackTypeFormatAndPackagingType();
        }

        /// <summary>
        /// Every known template, not filtered by pack type; lookups by preference id go through
        /// this array.
        /// </summary>
        private PrintCompliancePackParamDataContract[] _templateList;

        /// <summary>
        /// With no pack type selected, or no list loaded, it returns _templateList as it is, which
        /// may be null. Otherwise it returns a new array of the templates whose document type maps
        /// to the selected pack type.
        /// </summary>
        private PrintCompliancePackParamDataContract[] TemplateList
        {
            get
            {
                if (SelectedCompliancePackType == null || _templateList == null)
                {
                    return _templateList;
                }

                // A new array is built on each read, so repeated reads filter the list again.
                return _templateList.Where(t => t.DocumentType.GetStandardDispensingOption() == SelectedCompliancePackType.Value).ToArray();
            }
        }

        /// <summary>
        /// Selects the template with the given preference id from the unfiltered list. A null id,
        /// no list, or an id that is not in the list all clear the selection.
        /// </summary>
        private void SetSelectedTemplate(Guid? templateUniqueId)
        {
            SelectedTemplate = _templateList != null
                               && templateUniqueId.HasValue
                                   ? _templateList.FirstOrDefault(t => t.PrintingPreferenceUniqueId == templateUniqueId)
                                   : null;
        }

        private PrintCompliancePackParamDataContract _selectedTemplate;

        /// <summary>
        /// The setter stores the template and writes its preference id onto the compliance pack in
        /// the binding; a null template writes null.
        /// </summary>
        protected PrintCompliancePackParamDataContract SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                if (_selectedTemplate == value) return;

                IpSelectedTemplate = value;
                var selectedTemplate = value != null ? value : null;
                SetSelectedTemplateOnBinding(selectedTemplate);
            }
        }

        /// <summary>
        /// Store only, with no binding write; used when restoring or resetting the template.
        /// </summary>
        internal PrintCompliancePackParamDataContract IpSelectedTemplate
        {
            set
            {
                if (_selectedTemplate == value) return;

                _selectedTemplate = value;
                RaisePropertyChanged(() => SelectedTemplateFormat);
            }
        }



        /// <summary>
        /// One entry of _templateFormatList, either a template or a format. Its setter pushes the
        /// choice on to SelectedTemplate and SelectedCompliancePackFormat.
        /// </summary>
        private CompliancePackTemplateFormatModel _selectedTemplateFormat;
        /// <summary>
        /// The combined choice list: the templates for the selected pack type, a separator, then
        /// the supported formats. It is readonly and refilled in place by LoadTemplateFormatList.
        /// </summary>
        private readonly ObservableConcurrentCollection<CompliancePackTemplateFormatModel> _templateFormatList = new ObservableConcurrentCollection<CompliancePackTemplateFormatModel>();

        public ObservableConcurrentCollection<CompliancePackTemplateFormatModel> TemplateFormatList
        {
            get { return _templateFormatList; }
        }

        /// <summary>
        /// Rebuilds the combined list. For example, templates T1 and T2 with formats A, B and None
        /// give [T1, T2, separator, A, B]; with no templates the result is [A, B]. Null format
        /// entries and None are always skipped.
        /// </summary>
        private void LoadTemplateFormatList()
        {
            var emptyCompliancePackTemplateFormat = new CompliancePackTemplateFormatModel { IsSeparator = true };
            // Cleared first, so a null or None pack type leaves the list empty.
            _templateFormatList.Clear();
            // The None pack type has no templates or formats to offer.
            if (SelectedCompliancePackType == null || SelectedCompliancePackType.Value == StandardDispensingOption.None
                ) return; 

            // Works on a copy of CompliancePackFormatList, so that list must already be rebuilt
            // for the current pack type.
            var allFormats = CompliancePackFormatList.TryCopyCollection();

            // The separator is added only when at least one template exists, so it always sits
            // between templates and formats.
            if (TemplateList != null && TemplateList.Length>0)
                _templateFormatList.AddRange(TemplateList.Select(t => new CompliancePackTemplateFormatModel(t)).Concat(new[] { emptyCompliancePackTemplateFormat }).Concat( allFormats.Where(cpf=>cpf!=null && cpf.Value!=CompliancePackPrintingFormat.None).Select(cpf => new CompliancePackTemplateFormatModel(cpf))  ));
            
            else
                _templateFormatList.AddRange(allFormats.Where(cpf=>cpf!=null && cpf.Value!=CompliancePackPrintingFormat.None).Select(cpf => new CompliancePackTemplateFormatModel(cpf)));

            RaisePropertyChanged(() => TemplateFormatList);

        }

        private ObservableConcurrentCollection<CompliancePackTemplateFormatModel> IpTemplateFormatList { get; set; }

        /// <summary>
        /// Selects the combined entry for a template given as a DataContractBase, matching the
        /// template's PrintingPreferenceUniqueId against the contract's UniqueId. The first match's
        /// UniqueId becomes the selection. No match sets null, which clears both template and
        /// format through SelectedTemplateFormat.
        /// </summary>
        protected void SetSelectedTemplateFormat(DataContractBase template)
        {
           IpSelectedTemplateFormatUniqueId = _templateFormatList != null
                                                  ? (_templateFormatList.FirstOrDefault(
                                                         tf =>
                                                         tf.TemplateFormatType ==
                                                         CompliancePackTemplateFormatType.Template &&
                                                         tf.Template != null && tf.Template.PrintingPreferenceUniqueId == template.UniqueId) ==
                                                     null
                                                         ? (Guid?)null
                                                         : _templateFormatList.FirstOrDefault(
                                                               tf =>
                                                               tf.TemplateFormatType ==
                                                               CompliancePackTemplateFormatType.Template &&
                                                               tf.Template != null &&
                                                               tf.Template.PrintingPreferenceUniqueId == template.UniqueId).UniqueId)
                                                  : (Guid?)null;
        }

        /// <summary>
        /// Same lookup for a printing preference contract, matching preference id against
        /// preference id; no match clears the selection.
        /// </summary>
        protected void SetSelectedTemplateFormat(PrintCompliancePackParamDataContract template)
        {
           IpSelectedTemplateFormatUniqueId = _templateFormatList != null
                                                  ? (_templateFormatList.FirstOrDefault(
                                                         tf =>
                                                         tf.TemplateFormatType ==
                                                         CompliancePackTemplateFormatType.Template &&
                                                         tf.Template != null &&
                                                         tf.Template.PrintingPreferenceUniqueId ==
                                                         template.PrintingPreferenceUniqueId) == null
                                                         ? (Guid?)null
                                                         : _templateFormatList.FirstOrDefault(
                                                               tf =>
                                                               tf.TemplateFormatType ==
                                                               CompliancePackTemplateFormatType.Template &&
                                                               tf.Template != null &&
                                                               tf.Template.PrintingPreferenceUniqueId ==
                                                               template.PrintingPreferenceUniqueId).UniqueId)
                                                  : (Guid?)null;
        }

        /// <summary>
        /// Selects the format entry equal to the given format. A null format matches only format
        /// entries whose Format is null, so in practice it clears the selection.
        /// </summary>
        protected void SetSelectedTemplateFormat(CompliancePackPrintingFormat? format)
        {
             IpSelectedTemplateFormatUniqueId = _templateFormatList != null
                                                   ? (_templateFormatList.FirstOrDefault(
                                                         tf =>
                                                         tf.TemplateFormatType ==
                                                         CompliancePackTemplateFormatType.Format && tf.Format == format) == null
                                                         ? (Guid?)null
                                                         : _templateFormatList.FirstOrDefault(
                                                               tf =>
                                                               tf.TemplateFormatType ==
                                                               CompliancePackTemplateFormatType.Format && tf.Format == format).UniqueId)
                                                   : (Guid?)null;
        }

        /// <summary>
        /// Dispatches on the entry kind. A null entry clears the selection, and an entry that is
        /// neither a template nor a format leaves it unchanged.
        /// </summary>
        private void SetSelectedTemplateFormat(CompliancePackTemplateFormatModel modelTemplate)
        {
            if (modelTemplate == null)
            {
                IpSelectedTemplateFormatUniqueId = null;
                return;
            }

            if (modelTemplate.TemplateFormatType == CompliancePackTemplateFormatType.Template)
            {
                SetSelectedTemplateFormat(modelTemplate.Template);
            }
            else if (modelTemplate.TemplateFormatType == CompliancePackTemplateFormatType.Format)
            {
                SetSelectedTemplateFormat(modelTemplate.Format);
            }
        }

        /// <summary>
        /// Hook called with the current binding contracts after the user changes
        /// SelectedTemplateFormatUniqueId.
        /// </summary>
        public virtual void UpdateDispensingOptions(ClinicalInformationItemDataContract[] clinicalInformationItems)
        {

        }

        /// <summary>
        /// The id the combined list binds to. The getter reads it from the selected entry. The
        /// setter selects by id, where an unknown id selects nothing, then calls the
        /// UpdateDispensingOptions hook and marks the item dirty.
        /// </summary>
        public Guid? SelectedTemplateFormatUniqueId
        {
            get
            {
                if (SelectedTemplateFormat == null) return null;
                return SelectedTemplateFormat.UniqueId;
            }
            set
            {
                // An unchanged id returns early, so the hook and the dirty flag run only on real
                // changes.
                if (SelectedTemplateFormatUniqueId != value)
                {
                    IpSelectedTemplateFormatUniqueId = value;
                    UpdateDispensingOptions(DispensingOptionBinding);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedTemplateFormatUniqueId));
                }
            }
        }

        /// <summary>
        /// Resolves an id to an entry and always raises the change notice, even when the selection
        /// is the same. It skips the hook and the dirty flag, so loading code uses it.
        /// </summary>
        private Guid? IpSelectedTemplateFormatUniqueId
        {
            set
            {
                // Goes through SelectedTemplateFormat, so picking an entry also sets the template
                // or format and writes it onto the binding.
                SelectedTemplateFormat = _templateFormatList != null
                                       ? (_templateFormatList.FirstOrDefault(tf =>
                                                                             tf.UniqueId == value))
                                       : null;

                RaisePropertyChanged(() => SelectedTemplateFormatUniqueId);
            }
        }

        /// <summary>
        /// Keeps template and format mutually exclusive. A template entry selects that template and
        /// clears the format, a format entry clears the template and selects the format, and null
        /// clears both. All of these go through public setters, so the compliance pack contract is
        /// updated.
        /// </summary>
        private CompliancePackTemplateFormatModel SelectedTemplateFormat
        {
            get { return _selectedTemplateFormat; }
            set
            {
                if (_selectedTemplateFormat != value)
                {
                    _selectedTemplateFormat = value;
                    // Both are cleared when no entry is chosen.
                    if (_selectedTemplateFormat == null)
                    {
                        SetSelectedTemplate(null);
                        SelectedCompliancePackFormat = null;
                    }
                    else
                    {
                        // The template is looked up again by id in _templateList, so
                        // SelectedTemplate holds the list's own instance rather than the one
                        // wrapped by the entry.
                        if (_selectedTemplateFormat.TemplateFormatType == CompliancePackTemplateFormatType.Template)
                        {
                            SetSelectedTemplate(_selectedTemplateFormat.Template.PrintingPreferenceUniqueId);
                            SelectedCompliancePackFormat = null;
                        }
                        else if (_selectedTemplateFormat.TemplateFormatType == CompliancePackTemplateFormatType.Format)
                        {
                            SetSelectedTemplate(null);
                            SelectedCompliancePackFormat = _selectedTemplateFormat.Format;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The setter stores the value and writes its numeric value onto the compliance pack as a
        /// long, for example an enum value of 4 becomes 4L. It then recomputes the deactivated flag
        /// and marks the item dirty.
        /// </summary>
        public EnumViewModel<Enum> SelectedCompliancePackPackagingType
        {
            get { return _selectedCompliancePackPackagingType; }
            set
            {
                if (_selectedCompliancePackPackagingType != value)
                {
                    IpSelectedCompliancePackPackagingType = value;
                    // Convert.ToInt64 on the boxed enum gives its underlying number, whichever of
                    // the two packaging enum types the value belongs to.
                    long? compliancePackPackagingType = value == null
                                                            ? (long?) null
                                                            : Convert.ToInt64(value.Value);
                    SetSelectedPackagingTypeOnBinding(compliancePackPackagingType);
                    UpdateIsCompliancePackDeactivatedInCdm(_selectedCompliancePackType, _selectedCompliancePackFormat, _selectedCompliancePackPackagingType);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedCompliancePackPackagingType));
                }
            }
        }

        /// <summary>
        /// Store only, without a binding write; used by InitializeSelectedCompliancePackagingType
        /// and the reset paths.
        /// </summary>
        internal EnumViewModel<Enum> IpSelectedCompliancePackPackagingType
        {
            set
            {
                if (_selectedCompliancePackPackagingType == value) return;

                _selectedCompliancePackPackagingType = value;
                RaisePropertyChanged(() => SelectedCompliancePackPackagingType);
            }
        }

        /// <summary>
        /// The packaging types offered for the selected pack type;
        /// UpdateCompliancePackPackagingTypeList refills it, and a deactivated selection may be
        /// inserted at the top.
        /// </summary>
        private readonly ObservableConcurrentCollection<EnumViewModel<Enum>> _compliancePackPackagingTypeList = new ObservableConcurrentCollection<EnumViewModel<Enum>>();

        public ObservableConcurrentCollection<EnumViewModel<Enum>> CompliancePackPackagingTypeList
        {
            get { return _compliancePackPackagingTypeList; }
        }

        /// <summary>
        /// Packaging type lists keyed by pack type, built on first use of
        /// AllCompliancePackPackagingTypeList.
        /// </summary>
        private EnumViewModelComposite<Enum> _viewModelCompositeList;
        private EnumViewModel<Enum> _selectedCompliancePackPackagingType;

        /// <summary>
        /// Built once with two keyed lists: PacMedMultiDoses maps to every
        /// CompliancePackPackagingType value, and SynMed maps to every SupportedSynMedPackagingType
        /// value ordered by value and then text.
        /// </summary>
        private  EnumViewModelComposite<Enum> AllCompliancePackPackagingTypeList
        {
            get
            {
                if (_viewModelCompositeList != null) return _viewModelCompositeList;
                _viewModelCompositeList = new EnumViewModelComposite<Enum>();
                _viewModelCompositeList.CreateList(StandardDispensingOption.PacMedMultiDoses, EnumViewModel<CompliancePackPackagingType>.GetConvertedEnumList<CompliancePackPackagingType>(Enum.GetValues(typeof(CompliancePackPackagingType)).Cast<CompliancePackPackagingType>().ToList())); //PacMed
                // The values are sorted here because the per-type filter in
                // UpdateCompliancePackPackagingTypeList keeps this order.
                _viewModelCompositeList.CreateList(StandardDispensingOption.SynMed, EnumViewModel<SupportedSynMedPackagingType>.GetConvertedEnumList<SupportedSynMedPackagingType>(Enum.GetValues(typeof(SupportedSynMedPackagingType)).Cast<SupportedSynMedPackagingType>().ToList()).OrderBy(dispensingOption => dispensingOption.Value).ThenBy(dispensingOption => dispensingOption.Text).ToList());
                return _viewModelCompositeList;
            }
        }

        /// <summary>
        /// Enabled only when the item goes into a compliance pack and at least one pack type
        /// exists; reading it can build CompliancePackTypeList.
        /// </summary>
        public bool IsCompliancePackTypeListEnabled
        {
            get
            {
                return IncludeInCompliancePack && CompliancePackTypeList.Any();
            }
        }

        public bool IsDispensingOptionFormatListVisible
        {
            get
            {
                return IncludeInCompliancePack && CompliancePackFormatList.Any();
            }
        }

        public bool IsCompliancePackPackagingTypeListEnabled
        {
            get
            {
                return IncludeInCompliancePack && CompliancePackPackagingTypeList.Any();
            }
        }

        /// <summary>
        /// Builds a new array on every read by mapping each grid row through GetDataContract. The
        /// binding writers change the first compliance pack contract found in this array.
        /// </summary>
        public ClinicalInformationItemDataContract[] DispensingOptionBinding
        {
            get { return Binding.Select(GetDataContract).ToArray(); }
        }

        /// <summary>
        /// True when any row is a compliance pack of type DispensingOptionCompliancePack. The cast
        /// relies on every row being a DispensingOptionGridViewItemModel, the type CreateDataModel
        /// builds.
        /// </summary>
        public bool IsPackaging
        {
            get
            {
               return Binding.Cast<DispensingOptionGridViewItemModel>().Any(item => item.Type == DispensingOptionType.DispensingOptionCompliancePack && item.IsCompliancePack);
            }
        }

        /// <summary>
        /// Catalogue of options that can be added by name; empty means it has not been fetched yet,
        /// and SelectDispensingOption fetches it on the first add.
        /// </summary>
        private List<DispensingOptionDataContract> _dispensingOptions = new List<DispensingOptionDataContract>();
        private bool _isEditionEnabled = true;
        /// <summary>
        /// Backing field for ListOfExcludedString, replaced only when a different instance is
        /// assigned.
        /// </summary>
        private ObservableConcurrentCollection<string> _listOfExcludedString;

        public ObservableConcurrentCollection<string> ListOfExcludedString
        {
            get { return _listOfExcludedString; }
            set
            {
                if (ReferenceEquals(_listOfExcludedString, value))
                    return;
                _listOfExcludedString = value;
                RaisePropertyChanged(() => ListOfExcludedString);
            }
        }

        /// <summary>
        /// Wires the commands and converters, and subscribes to the template list event. The base
        /// receives this abstract class's name rather than the derived type's name.
        /// </summary>
        public DispensingOptionsGridViewModel(Func<IDispenseOptionController> controller, Func<IDispensingOptionSearchAutoCompleteProviderController> dispensingOptionsSearchControl)
            : base(typeof(DispensingOptionsGridViewModel).Name)
        {
            Controller = controller;
            DispensingSearcController = dispensingOptionsSearchControl;

            // Create and delete commands take their can-execute checks from CanCreateDataContract
            // and IsSelectedItem.
            _createDispensingOption = new DelegateCommand(DoCreateDataContractCommand, CanCreateDataContract);
            _deleteDispensingOption = new DelegateCommand(DoDeleteDataContractCommand, DoDeleteDataContractCommandCanExecute);
            _dispensingOptionSourceCommand = new DelegateCommand(DispensingOptionSourceCommandExecute,
                                                                 DispensingOptionSourceCommandCanExecute);
            // Note options are excluded from the name-based catalogue; see
            // GetAllDispensingOptions.
            _filteredDispensingOptions = new List<StandardDispensingOption>{ StandardDispensingOption.Note };
            _showNoteCommand = new DelegateCommand<IDispensingOptionGridViewItemModel>(DoShowNoteCommand);
            DispensingOptionConverter = new DispensingOptionConverter();
            PrintingFormatConverter = new PrintingFormatConverter();
            CompliancePackPackagingTypeConverter = new CompliancePackPackagingTypeConverter();
            // The subscription is made here once; replies are then filtered by _eventUniqueId.
            EventManager.Subscribe<LoadCompliancePackPrintingPreferencesListEvent>(OnLoadPrintingPreferenceListEvent);
        }

        #region ICommand Properties Members

        private ICommand _dispensingOptionChecked;

        /// <summary>
        /// The string parameter is an option name; checking adds that option unless a row with
        /// exactly that name already exists.
        /// </summary>
        public ICommand DispensingOptionChecked
        {
            get { return _dispensingOptionChecked ?? (_dispensingOptionChecked = new DelegateCommand<string>(SelectDispensingOption)); }
        }

        private ICommand _dispensingOptionUnchecked;

        /// <summary>
        /// Unchecking removes the first row whose name equals the parameter exactly.
        /// </summary>
        public ICommand DispensingOptionUnchecked
        {
            get { return _dispensingOptionUnchecked ?? (_dispensingOptionUnchecked = new DelegateCommand<string>(RemoveDispensingOption)); }
        }

        private bool _isShowNoteEditor;

        #endregion

        public bool IsVisible
        {
            get { return true; }
        }

        public bool IsShowNoteEditor
        {
            get { return _isShowNoteEditor; }
            set
            {
                if (value == _isShowNoteEditor)
                {
                    return;
                }

                _isShowNoteEditor = value;
                RaisePropertyChanged(() => IsShowNoteEditor);
            }
        }

        private bool _includeInactive;

        public virtual bool IncludeInactive
        {
            get { return _includeInactive; }
            set
            {
                if (value == _includeInactive)
                {
                    return;
                }

                _includeInactive = value;
                RaisePropertyChanged(() => IncludeInactive);
            }
        }

        private bool _isShowEditor;

        public bool IsShowEditor
        {
            get { return _isShowEditor; }
            set
            {
                if (value == _isShowEditor)
                {
                    return;
                }
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public bool IsEditionEnabled
        {
            get { return _isEditionEnabled; }
            set
            {
                if (_isEditionEnabled == value)
                {
                    return;
                }

                _isEditionEnabled = value;
                RaisePropertyChanged(() => IsEditionEnabled);
            }
        }

        private bool _includeInCompliancePack;

        /// <summary>
        /// The setter only notifies. The pack lists, selections and enabled flags are reconciled
        /// only when InitializeSelectedCompliancePackTypeFormatAndPackagingType next runs.
        /// </summary>
        public bool IncludeInCompliancePack
        {
            get { return _includeInCompliancePack; }
            set
            {
                if (value == _includeInCompliancePack)
                {
                    return;
                }

                _includeInCompliancePack = value;
                RaisePropertyChanged(() => IncludeInCompliancePack);
            }
        }

        private bool _excludeInCompliancePack;

        public bool ExcludeInCompliancePack
        {
            get { return _excludeInCompliancePack; }
            set
            {
                if (value == _excludeInCompliancePack)
                {
                    return;
                }

                _excludeInCompliancePack = value;
                RaisePropertyChanged(() => ExcludeInCompliancePack);
            }
        }

        private bool _isDispensingOptionSourceFromPrescription;

        /// <summary>
        /// When true, a missing compliance pack row is not filled in from the patient's own
        /// compliance pack during initialisation.
        /// </summary>
        public bool IsDispensingOptionSourceFromPrescription
        {
            get { return _isDispensingOptionSourceFromPrescription; }
            set
            {
                if (value == _isDispensingOptionSourceFromPrescription)
                {
                    return;
                }

                _isDispensingOptionSourceFromPrescription = value;
                RaisePropertyChanged(() => IsDispensingOptionSourceFromPrescription);
            }
        }

        private IEnumerable<ClinicalInformationItemDataContract> _patientClinicalInformationDataContracts;

        /// <summary>
        /// The patient's items, compared by reference in the setter; initialisation falls back to
        /// the first compliance pack found here.
        /// </summary>
        public IEnumerable<ClinicalInformationItemDataContract> PatientClinicalInformationDataContracts
        {
            get { return _patientClinicalInformationDataContracts; }
            set
            {
                if (value == _patientClinicalInformationDataContracts)
                {
                    return;
                }

                _patientClinicalInformationDataContracts = value;
                RaisePropertyChanged(() => PatientClinicalInformationDataContracts);
            }
        }

        /// <summary>
        /// Opens the detail editor on one item. For a new item it passes the names of every option
        /// already in the grid, and for an existing item it passes an empty array. The editor's
        /// edit state follows IsEditionEnabled, and the editor is shown unless openEditor is false.
        /// </summary>
        public void InitializeDetailView(ClinicalInformationItemDataContract binding, bool newOne, bool openEditor = true)
        {
            // The anonymous pair keeps the row beside its contract, but only the contract's Name
            // is passed on.
            var dispensingOptions = newOne? 
                Binding.Select(gridViewItem => new {gridViewItem, dataContract= GetDataContract(gridViewItem)}).
                Select(item => item.dataContract.Name).ToArray():new string[]{};

            // The editor always receives a one-element list holding the given contract.
            DetailDispensingOptionEditor.SetCurrentClinicalInformationItem(new List<ClinicalInformationItemDataContract>
                                                                           {
                                                                               binding
                                                                           }, newOne, dispensingOptions);

            DetailDispensingOptionEditor.SetDetailDispensingOptionEditionEnable(IsEditionEnabled);
            if (openEditor) IsShowEditor = true;
        }

        /// <summary>
        /// Every row is a DispensingOptionGridViewItemModel with a back-reference to this grid, and
        /// RegisterDataModel links it to its contract.
        /// </summary>
        protected override IDispensingOptionGridViewItemModel CreateDataModel(ClinicalInformationItemDataContract dataContract)
        {
            IDispensingOptionGridViewItemModel result = new DispensingOptionGridViewItemModel();
            result.DispensingOptionGridViewModel = this;
            RegisterDataModel(result, dataContract);
            return result;
        }

        private IDispensingOptionEditorViewModel _editorViewModel;
        /// <summary>
        /// Takes EditorViewModel from the base once and sets its back-reference; later reads return
        /// that same instance.
        /// </summary>
        public virtual IDispensingOptionEditorViewModel DetailDispensingOptionEditor
        {
            get 
            { 
                if(_editorViewModel==null)
                {
                    _editorViewModel = EditorViewModel;
                    _editorViewModel.DispensingOptionGridViewModel = this;
                }
                return _editorViewModel;
            }
        }
        
        /// <summary>
        /// Asks a controller obtained from the factory for the catalogue option identified by the
        /// item code.
        /// </summary>
        public DispensingOptionDataContract GetDispensingOption(DataContractBase itemCode)
        {
            return Controller.Invoke().ReadDispensingOption(itemCode);
        }
        
        /// <summary>
        /// The delete command's can-execute depends on the current item, so it is re-evaluated on
        /// every assignment.
        /// </summary>
        public override IDispensingOptionGridViewItemModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                base.CurrentItem = value;
                DeleteItemCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Defaults for derived grids: the popup is placed to the right, the option source is
        /// hidden and has no text, and the source command is disabled.
        /// </summary>
        public virtual PlacementMode Placement
        {
            get { return PlacementMode.Right; }
        }

        public virtual bool IsDispensingOptionSourceVisible
        {
            get { return false; }
        }

        public virtual string DispensingOptionSource
        {
            get { return null; }
        }
        
        private readonly ICommand _showNoteCommand;

        public ICommand ShowNoteCommand
        {
            get { return _showNoteCommand; }
        }

        private readonly ICommand _createDispensingOption;

        public ICommand CreateItem
        {
            get { return _createDispensingOption; }
        }

        private readonly DelegateCommand _deleteDispensingOption;

        public DelegateCommand DeleteItemCommand
        {
            get { return _deleteDispensingOption; }
        }

        private readonly DelegateCommand _dispensingOptionSourceCommand;

        public DelegateCommand DispensingOptionSourceCommand
        {
            get { return _dispensingOptionSourceCommand; }
        }

        /// <summary>
        /// Creation is allowed when there is no active patient, or when the active patient is not
        /// deceased.
        /// </summary>
        public bool CanCreateDataContract()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient == null ||
                   !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased();
        }

        /// <summary>
        /// Acts as a toggle: when the editor is closed it opens on a blank item with an empty
        /// ItemCode, and when it is open it closes.
        /// </summary>
        protected virtual void DoCreateDataContractCommand()
        {
            if(!IsShowEditor)
            {
                // The blank item is marked new, so the editor receives the names already in use.
                InitializeDetailView(new ClinicalInformationItemDataContract{ItemCode = new DataContractBase()}, true, true);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        protected virtual void DoDeleteDataContractCommand()
        {
            DeleteItem(CurrentItem);
        }

        /// <summary>
        /// Refreshed from the CurrentItem setter, so the button follows the selection.
        /// </summary>
        private bool DoDeleteDataContractCommandCanExecute()
        {
            return IsSelectedItem;
        }

        protected virtual bool DispensingOptionSourceCommandCanExecute()
        {
            return false;
        }

        protected virtual void DispensingOptionSourceCommandExecute()
        {

        }

        /// <summary>
        /// Also a toggle. It first makes the clicked row current, then opens the editor on a clone
        /// of that row's contract so edits don't touch the bound item until saved, or closes the
        /// editor if it is open.
        /// </summary>
        private void DoShowNoteCommand(IDispensingOptionGridViewItemModel item)
        {
            CurrentItem = item;
            if(!IsShowEditor)
            {
                // If Clone does not produce a ClinicalInformationItemDataContract, the result is
                // null and neither branch below opens the editor.
                var dataContract = GetDataContract(CurrentItem).Clone() as ClinicalInformationItemDataContract;
                var gridViewItem = CurrentItem as DispensingOptionGridViewItemModel;
                var compliancePackDataContract = dataContract as PharmacyCompliancePackDataContract;
                // Compliance packs are checked first and get only the row's displayed name.
                if (gridViewItem != null && compliancePackDataContract != null)
                {
                    compliancePackDataContract.Name = gridViewItem.OptionName;
                    InitializeDetailView(compliancePackDataContract, false);
                    return;
                }

                // Plain options also take the row's Type; a contract of neither kind leaves the
                // editor closed.
                var detailDisense = dataContract as PharmacyDispensingOptionDataContract;
                if (gridViewItem != null && detailDisense != null)
                {
                    detailDisense.Name = gridViewItem.OptionName;
                    detailDisense.Type = gridViewItem.Type;
                    InitializeDetailView(detailDisense, false);
                }
            }
            else
            {
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// Does nothing between Unsubscribe and Subscribe. Otherwise it takes the first cached
        /// option whose English or French name contains the filter, ignoring case, and hands it to
        /// the editor with the filter. For example, a filter of "pack" matches the first cached
        /// option with "Pack" anywhere in either name; with no match the editor receives null.
        /// </summary>
        protected void AddDispensingOption(string filter)
        {
            if (_doNotExecute)
                return;
            // The order of _dispensingOptions decides which option wins when several names contain
            // the filter.
            var dispensingOption = _dispensingOptions.FirstOrDefault(option =>option.Name.English.IndexOf(filter, StringComparison.InvariantCultureIgnoreCase) >= 0||
                option.Name.French.IndexOf(filter,StringComparison.InvariantCultureIgnoreCase)>=0);
            DetailDispensingOptionEditor.AddDispensingOption(dispensingOption, filter);
            OnValueChanged();
        }

        /// <summary>
        /// Runs before a new brand or pack type is shown: the option row of the old one leaves the
        /// grid and a row for the new one is added, so the binding holds the selection.
        /// </summary>
        protected virtual void SelectedCompliancePackTypeOrBrandChanging(EnumViewModel<StandardDispensingOption> oldDispensingOption, EnumViewModel<StandardDispensingOption> newDispensingOption)
        {
            // Removal matches the enum's localized text exactly against row names, while the add
            // that follows searches the catalogue for that text as a substring.
            if (oldDispensingOption != null)
                RemoveDispensingOption(oldDispensingOption.Value);
            if (newDispensingOption != null)
                AddDispensingOption(newDispensingOption.Value.GetLocalizedText());
        }

        protected void RemoveDispensingOption(StandardDispensingOption option)
        {
            RemoveDispensingOption(option.GetLocalizedText());
        }

        /// <summary>
        /// Does nothing between Unsubscribe and Subscribe. Only the first row whose name equals the
        /// filter exactly, case included, is deleted. OnValueChanged runs even when no row matched.
        /// </summary>
        protected void RemoveDispensingOption(string filter)
        {
            if (_doNotExecute)
                return;
            var dispensingOption = Binding.Cast<DispensingOptionGridViewItemModel>().FirstOrDefault(dispensingOption => dispensingOption.OptionName.Equals(filter));
            if(dispensingOption!=null)
            {
                DeleteItem(dispensingOption);
            }

            OnValueChanged();
        }

        /// <summary>
        /// True between Unsubscribe and Subscribe; while it is set, name-based add and remove
        /// return at once.
        /// </summary>
        private bool _doNotExecute;

        public override void Subscribe()
        {
            _doNotExecute = false;
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            _doNotExecute = true;
            base.Unsubscribe();
        }

        /// <summary>
        /// Turns a catalogue option into a new clinical item. A CompliancePackDataContract becomes
        /// a PharmacyCompliancePackDataContract, and anything else becomes a
        /// PharmacyDispensingOptionDataContract that also carries the option's Type. Both are
        /// stamped with the current UTC time and user for creation and modification. Both are
        /// marked IsFromCdm and get an item code built from the option's UniqueId, the
        /// current-language name, and a note whose subject has the same name.
        /// </summary>
        protected void AddDispensingOption(DispensingOptionDataContract dataContract)
        {
            // An empty details array, so the new note starts without details.
            NoteDetailDataContract[] details = new NoteDetailDataContract[0];

            if (dataContract is CompliancePackDataContract)
            {
                var compliancePackDataContract = new PharmacyCompliancePackDataContract
                                                     {
                                                         Creation = DateTimeContext.UtcNow,
                                                         Modification = DateTimeContext.UtcNow,
                                                         CreationUserIdentifier =
                                                             new UserIdentifierDataContract
                                                                 {
                                                                     UniqueId =
                                                                         ViewModelFactory.UserContextManager.Current.UserUid,
                                                                     UserName =
                                                                         ViewModelFactory.UserContextManager.Current.FullName
                                                                 },
                                                         ModificationUserIdentifier =
                                                             new UserIdentifierDataContract
                                                                 {
                                                                     UniqueId =
                                                                         ViewModelFactory.UserContextManager.Current.UserUid,
                                                                     UserName =
                                                                         ViewModelFactory.UserContextManager.Current.FullName
                                                                 },
                                                         IsFromCdm = true,
                                                         ItemCode = RequestHelper.CreateRequest(dataContract.UniqueId),
                                                         Name = dataContract.Name.Current,
                                                         Note = new NoteDataContract
                                                                    {
                                                                        Subject =
                                                                            new SubjectDataContract
                                                                                {
                                                                                    Name = dataContract.Name.Current
                                                                                },
                                                                        NoteDetails = details
                                                                    }
                                                     };

                // Saved as new, so SetDefaultOption may mark this pack as the default.
                DoSave(new[] { compliancePackDataContract }, true);
            }
            else
            {
                // The plain-option branch copies Type from the catalogue option so the row can be
                // grouped and filtered by it.
                var dispensingOptionDataContract =
                   new PharmacyDispensingOptionDataContract
                   {
                       Creation = DateTimeContext.UtcNow,
                       Modification = DateTimeContext.UtcNow,
                       CreationUserIdentifier =
                           new UserIdentifierDataContract
                               {
                                   UniqueId =
                                       ViewModelFactory.UserContextManager.Current.UserUid,
                                   UserName =
                                       ViewModelFactory.UserContextManager.Current.FullName
                               },
                       ModificationUserIdentifier =
                           new UserIdentifierDataContract
                               {
                                   UniqueId =
                                       ViewModelFactory.UserContextManager.Current.UserUid,
                                   UserName =
                                       ViewModelFactory.UserContextManager.Current.FullName
                               },
                       IsFromCdm = true,
                       ItemCode = RequestHelper.CreateRequest(dataContract == null ? Guid.Empty : dataContract.UniqueId),
                       Name = dataContract.Name.Current,
                       Note = new NoteDataContract
                                  {
                                      Subject =
                                          new SubjectDataContract
                                              {
                                                  Name = dataContract.Name.Current
                                              },
                                      NoteDetails = details
                                  },
                       Type = dataContract.Type
                   };

                DoSave(new[] { dispensingOptionDataContract }, true);
            }
        }

        /// <summary>
        /// Removes every row of the given option type, not just the first, directly from Binding
        /// rather than through DeleteItem, and then raises the Binding change.
        /// </summary>
        protected void DeleteDispensingOption(StandardDispensingOption dispensingOption)
        {
            // ToList takes a snapshot first, so removing from Binding does not change the sequence
            // being enumerated.
            var dispensingOptionToDelete = _itemCollection.SourceCollection
                                     .Cast<DispensingOptionGridViewItemModel>().Where(item => item.OptionType == dispensingOption).ToList();
            
            // No notification is raised when nothing matched.
            if (dispensingOptionToDelete.Any())
            {
                foreach (var option in dispensingOptionToDelete)
                    Binding.Remove(option);
                
                RaisePropertyChanged(()=>Binding);
            }
        }

        /// <summary>
        /// Whether the externally prepared option is bound; setting it adds or removes that option.
        /// </summary>
        public bool IsExternallyPrepared
        {
            get { return Binding.Cast<DispensingOptionGridViewItemModel>().Any(item => item.OptionType == StandardDispensingOption.ExternallyPrepared); }
            // Both add and remove go by the option's localized name; OnBindingListChanged raises
            // the getter's change after the rows change.
            set { SetExternallyPrepared(value); }
        }

        /// <summary>
        /// Whether the do-not-send-to-dispenser option is bound; setting it adds or removes that option.
        /// </summary>
        public bool IsDoNotSendToDispenser
        {
            get { return Binding.Cast<DispensingOptionGridViewItemModel>().Any(item => item.OptionType == StandardDispensingOption.DoNotSendToDispenser); }
            set
            {
                // Adding an option that is already bound does nothing, because
                // SelectDispensingOption checks row names first.
                if (value)
                    SelectDispensingOption(StandardDispensingOption.DoNotSendToDispenser);
                else
                    RemoveDispensingOption(StandardDispensingOption.DoNotSendToDispenser);
            }
        }

        /// <summary>
        /// Adds the externally prepared option by its localized name, or removes the row whose name
        /// matches it.
        /// </summary>
        public void SetExternallyPrepared(bool isExternallyPrepared)
        {
            if (isExternallyPrepared)
                SelectDispensingOption(StandardDispensingOption.ExternallyPrepared);
            else
                RemoveDispensingOption(StandardDispensingOption.ExternallyPrepared);
        }

        private void SelectDispensingOption(StandardDispensingOption option)
        {
            SelectDispensingOption(option.GetLocalizedText());
        }

        /// <summary>
        /// Does nothing when a row with exactly this name exists. On the first add it reads all
        /// options through the search controller, caches them and adds the match; later adds search
        /// the cache.
        /// </summary>
        private void SelectDispensingOption(string filter)
        {
            if (Binding.Cast<DispensingOptionGridViewItemModel>().Any(
                                dispensingOption => dispensingOption.OptionName == filter))
                return;

            // An empty cache is the signal that the catalogue has not been read yet.
            if (_dispensingOptions.Count == 0)
            {
                var result = DispensingSearcController.Invoke().ReadAllDispensingOption(new ReadAllDispensingOptionParam
                {
                    Filter = filter
                });
                SaveDispensingOption(result);
            }
            else
                AddDispensingOption(filter);
        }

        /// <summary>
        /// Caches the catalogue, then adds using the filter that the result carries back on its
        /// Param.
        /// </summary>
        private void SaveDispensingOption(ReadAllDispensingOptionResult readAllDispensingOptionResult)
        {
            GetAllDispensingOptions(readAllDispensingOptionResult);
            AddDispensingOption(readAllDispensingOptionResult.Param.Filter);
        }

        /// <summary>
        /// Replaces the whole cache with the result, minus the options listed in
        /// _filteredDispensingOptions.
        /// </summary>
        private void GetAllDispensingOptions(ReadAllDispensingOptionResult readAllDispensingOptionResult)
        {
            _dispensingOptions = readAllDispensingOptionResult.AllDispensingOption.Where(dispensingOption=>
                !_filteredDispensingOptions.Contains(dispensingOption.StandardDispensingOption)).ToList();
        }

        /// <summary>
        /// New contracts are all added to the grid; for an update, only the first contract of the
        /// array is applied.
        /// </summary>
        public virtual void DoSave(ClinicalInformationItemDataContract[] contracts, bool isNewOne)
        {
            //just for dispensing option type compliance pack 
            //mark only one compliance pack is default for a prescription
            var validatedClinicalInfos = SetDefaultOption(contracts, isNewOne);
           
            if(isNewOne)
                 AddRange(validatedClinicalInfos);
            else
                UpdateItem(validatedClinicalInfos.First());

            
        }

        /// <summary>
        /// For new items, when no bound compliance pack is the default yet, the first incoming pack
        /// becomes the default. For example, adding [packA, packB] to a grid without a default
        /// marks packA. For an update of a pack marked default, if another bound pack with a
        /// different ItemCode is also the default, the flag is cleared on the packs read from the
        /// binding.
        /// </summary>
        private ClinicalInformationItemDataContract[] SetDefaultOption(ClinicalInformationItemDataContract[] clinicalInfos, bool isNewOne)
        {
            
            if (isNewOne)
            {
                // When a bound pack is already the default, the incoming ones keep whatever flag
                // they came with.
                if (!DispensingOptionBinding.Any(d => d is PharmacyCompliancePackDataContract && ((PharmacyCompliancePackDataContract) d).IsDefaultOption))
                {
                    var compliancePack = clinicalInfos.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
                    if (compliancePack != null) compliancePack.IsDefaultOption = true;
                }
            }
            else
            {
                // An update with no compliance pack among the contracts is returned unchanged.
                var compliancePack = clinicalInfos.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
                if (compliancePack == null) return clinicalInfos;
                var compliancePacks = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().ToList();
                if (compliancePack.IsDefaultOption && compliancePacks.Any(d =>d.IsDefaultOption && d.ItemCode != compliancePack.ItemCode))
                {
                    compliancePacks.ToList().ForEach(cp => cp.IsDefaultOption = false);
                }
            }

            return clinicalInfos;
        }

        public void DoCancel()
        {
            IsShowEditor = false;
        }

        /// <summary>
        /// Replaces the caller's array with a new snapshot of the binding's contracts.
        /// </summary>
        public void AssignDataContext(ref ClinicalInformationItemDataContract[] dataContract)
        {
            dataContract = DispensingOptionBinding;
        }

        /// <summary>
        /// These computed properties depend on the rows, so their change notices are raised
        /// whenever the list changes.
        /// </summary>
        public override void OnBindingListChanged()
        {
            RaisePropertyChanged(() => IsPackaging);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsExternallyPrepared);
            RaisePropertyChanged(() => IsDoNotSendToDispenser);
        }

        #region DispensingOptionDisplayFilter

        /// <summary>
        /// Grid filter: PackingMethod rows are always shown. Any other row is hidden when it is a
        /// Note, comes from the catalogue (IsFromCdm), or is a compliance pack. For example, a row
        /// with IsFromCdm set is hidden unless its type is PackingMethod.
        /// </summary>
        public bool DispensingOptionDisplayFilter(object input)
        {
            var dispensingOption = (DispensingOptionGridViewItemModel)input;
            // The cast throws for any row that is not a DispensingOptionGridViewItemModel.
            if ((dispensingOption.OptionType == StandardDispensingOption.PackingMethod)) 
                return true;
            return !(dispensingOption.OptionType == StandardDispensingOption.Note||
                     dispensingOption.IsFromCdm||dispensingOption.IsCompliancePack);
        }

        #endregion DispensingOptionDisplayFilter

        private ListCollectionView _itemCollection;

        /// <summary>
        /// Built once over Binding. It sorts by TypeOrder descending, then newest LastUpdate first,
        /// then Name, groups by LocalizedType, and hides rows through
        /// DispensingOptionDisplayFilter.
        /// </summary>
        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                    _itemCollection.SortDescriptions.Clear();
                    //no change here typeorder is the desc order of Type enum
                    _itemCollection.SortDescriptions.Add(new SortDescription("TypeOrder", ListSortDirection.Descending));
                    _itemCollection.SortDescriptions.Add(new SortDescription("LastUpdate", ListSortDirection.Descending));
                    _itemCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                    // Group descriptions are set only when the view supports grouping.
                    if (_itemCollection.GroupDescriptions != null)
                    {
                        _itemCollection.GroupDescriptions.Clear();
                        _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("LocalizedType"));
                    }
                    _itemCollection.Filter = DispensingOptionDisplayFilter;
                }
                return _itemCollection;
            }
        }

        private bool _isCompliancePackDeactivedInCdmSelected;

        /// <summary>
        /// True when the stored selection refers to a pack type, format or packaging type that the
        /// current configuration no longer allows. It is set only from
        /// UpdateIsCompliancePackDeactivatedInCdm and from the branch for items not in a compliance
        /// pack.
        /// </summary>
        public bool IsCompliancePackDeactivedInCdmSelected
        {
            get
            {
                return _isCompliancePackDeactivedInCdmSelected;
            }
            private set
            {
                if (_isCompliancePackDeactivedInCdmSelected == value) return;

                _isCompliancePackDeactivedInCdmSelected = value;
                RaisePropertyChanged(() => IsCompliancePackDeactivedInCdmSelected);
            }
        }

        /// <summary>
        /// Inserts a copy of a deactivated selection at the top, so it can still be shown and
        /// selected although the configuration filtered it out.
        /// </summary>
        private void AddCompliancePackTypeIfDeactivatedInCdm(CompliancePackTypeModel selectedCompliancePackType)
        {
            if (IsDeactivatedCompliancePackTypeMissingInList(selectedCompliancePackType))
            {
                CompliancePackTypeList.Insert(0, new CompliancePackTypeModel(selectedCompliancePackType));
            }
        }

        private bool IsDeactivatedCompliancePackTypeMissingInList(CompliancePackTypeModel selectedCompliancePackType)
        {
            // A null selection never matches any entry, so the result is then just the flag; the
            // flag is false whenever UpdateIsCompliancePackDeactivatedInCdm received a null pack
            // type.
            return IsCompliancePackDeactivedInCdmSelected && !CompliancePackTypeList.Any(pack => selectedCompliancePackType != null && pack.Value == selectedCompliancePackType.Value);
        }

        /// <summary>
        /// Only a non-null format is inserted, built as a localized entry at the top of the format
        /// list.
        /// </summary>
        private void AddCompliancePackPrintingFormatIfDeactivatedInCdm(CompliancePackPrintingFormat? selectedCompliancePackPrintingFormat)
        {
            if (selectedCompliancePackPrintingFormat != null && IsDeactivatedCompliancePackPrintingFormatMissingInList(selectedCompliancePackPrintingFormat))
            {
                CompliancePackFormatList.Insert(0, new EnumViewModel<CompliancePackPrintingFormat> { Text = EnumHelper.GetLocalizedText(selectedCompliancePackPrintingFormat.Value), Value = selectedCompliancePackPrintingFormat.Value });
            }
        }

        private bool IsDeactivatedCompliancePackPrintingFormatMissingInList(CompliancePackPrintingFormat? selectedCompliancePackPrintingFormat)
        {
            return IsCompliancePackDeactivedInCdmSelected && !CompliancePackFormatList.Any(format => selectedCompliancePackPrintingFormat != null && format.Value == selectedCompliancePackPrintingFormat.Value);
        }

        /// <summary>
        /// Inserts the given entry itself at the top of the packaging list.
        /// </summary>
        private void AddCompliancePackPakagingIfDeactivatedInCdm(EnumViewModel<Enum> selectedCompliancePackPackagingType)
        {
            if (IsDeactivatedCompliancePackPackagingTypeMissingInList(selectedCompliancePackPackagingType))
            {
                CompliancePackPackagingTypeList.Insert(0, selectedCompliancePackPackagingType);
            }
        }

        private bool IsDeactivatedCompliancePackPackagingTypeMissingInList(EnumViewModel<Enum> selectedCompliancePackPackagingType)
        {
            // Values are compared with Enum.Equals on boxed values, so an entry of the other
            // packaging enum type never matches, even when the number is the same.
            return IsCompliancePackDeactivedInCdmSelected
                   &&
                   !CompliancePackPackagingTypeList.Any(
                        format =>
                        selectedCompliancePackPackagingType != null && format.Value.Equals(selectedCompliancePackPackagingType.Value));
        }

        /// <summary>
        /// Reads the activation configuration and keeps the enabled pack types, holding
        /// PacMedMultiDoses aside and adding it back when the on-demand flag allows it. It then
        /// orders non-robot types before robot types, each by text, and adds a separator before the
        /// first robot type. For example, B and C plus robot type R give [B, C, separator, R]. An
        /// empty result is returned as null.
        /// </summary>
        private IList<CompliancePackTypeModel> UpdateCompliancePackTypeList()
        {
            var compliancePackActivations =
                ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(
                    ConfigurationProperty.CompliancePackActivations);
            // PacMedMultiDoses is excluded here whatever its configuration says; whether it
            // appears depends only on IsPacMedEnabled below.
            var filteredCompliancePackTypes = AllCompliancePackTypeList.Where(
                cpt => cpt.Value != StandardDispensingOption.PacMedMultiDoses && cpt.Value.IsCompliancePackStandardDispensingOptionEnabled(compliancePackActivations)).ToList();
            
            if (IsPacMedEnabled())
            {
                if (filteredCompliancePackTypes.All(cpt => cpt.Value != StandardDispensingOption.PacMedMultiDoses))
                {
                    var pacMedCompliancePackType = AllCompliancePackTypeList.FirstOrDefault(
                    cpt => cpt.Value == StandardDispensingOption.PacMedMultiDoses);
                    if(pacMedCompliancePackType != null)
                        filteredCompliancePackTypes.Add(pacMedCompliancePackType);
                }
            }
            // OrderBy on a bool puts false first, so pack types that are not robots come before
            // robot types.
            filteredCompliancePackTypes = filteredCompliancePackTypes.OrderBy(cpt => OnDemandServiceHelper.StandardDispensingOptionsForPackRobots.Contains(cpt.Value)).
                ThenBy(pdo => pdo.Text).ToList();
            // AddSeparator relies on this order, with robot types last.
            var filteredCompliancePackTypesWithSeparator = AddSeparator(filteredCompliancePackTypes);
            return filteredCompliancePackTypesWithSeparator != null && filteredCompliancePackTypesWithSeparator.Any()
                                      ? filteredCompliancePackTypesWithSeparator
                                      : null;
        }

        /// <summary>
        /// Rebuilds the format list for the selected pack type and sorts it by text. With no pack
        /// type selected, IsFormatSupported returns false for every format and the list ends up
        /// empty.
        /// </summary>
        private void UpdateCompliancePackPrintingFormatList()
        {
            CompliancePackFormatList.Clear();
            var compliancePackActivations =
                ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(
                    ConfigurationProperty.CompliancePackActivations);
            var availableCompliancePackFormats = AllCompliancePackFormList.Where(d => IsFormatSupported(d.Value, compliancePackActivations));
            // The empty check only skips sorting an empty sequence; either way the result replaces
            // the order of AllCompliancePackFormList.
            if(availableCompliancePackFormats.Any())
                availableCompliancePackFormats = availableCompliancePackFormats.OrderBy(format => format.Text);
            CompliancePackFormatList.AddRange(availableCompliancePackFormats);
            RaisePropertyChanged(() => IsDispensingOptionFormatListVisible);      
        }

        /// <summary>
        /// Stores the format, with None treated as null, and writes it onto the binding. For
        /// example, passing None stores null and writes null.
        /// </summary>
        protected void UpdateSelectedCompliancePackPrintingFormatOnBinding(CompliancePackPrintingFormat? selectedCompliancePackFormat)
        {
            InitializeSelectedCompliancePackPrintingFormat(selectedCompliancePackFormat);
            // SelectedCompliancePackFormat is non-null here only when the argument was a value
            // other than None, so the argument's Value is read only in that case.
            CompliancePackPrintingFormat? format = (SelectedCompliancePackFormat == null || selectedCompliancePackFormat.Value == CompliancePackPrintingFormat.None)
                                                         ? (CompliancePackPrintingFormat?)null
                                                         : SelectedCompliancePackFormat.Value;
            SetSelectedFormatOnBinding(format);
        }

        private void InitializeSelectedCompliancePackPrintingFormat(CompliancePackPrintingFormat? selectedCompliancePackFormat)
        {
            IpSelectedCompliancePackFormat = selectedCompliancePackFormat == null || selectedCompliancePackFormat.Value == CompliancePackPrintingFormat.None
                                            ? (CompliancePackPrintingFormat?)null
                                            : selectedCompliancePackFormat;
        }

        /// <summary>
        /// Stores the template, then writes its preference id, or null, onto the compliance pack.
        /// </summary>
        protected void UpdateSelectedCompliancePackPrintingTemplateOnBinding(PrintCompliancePackParamDataContract selectedTemplate)
        {
            InitializeSelectedCompliancePackPrintingTemplate(selectedTemplate);
            SetSelectedTemplateOnBinding(SelectedTemplate);
        }

        private void InitializeSelectedCompliancePackPrintingTemplate(PrintCompliancePackParamDataContract selectedTemplate)
        {
            IpSelectedTemplate = selectedTemplate;
        }

        /// <summary>
        /// Returns true when the configuration has an entry for the selected type's printing type
        /// whose PrintingFormats flags contain every bit of the format. For example, flags 1|4
        /// support 4, because (5 &amp; 4) == 4, but not 2. It returns false when no type is
        /// selected or no configuration exists.
        /// </summary>
        private bool IsFormatSupported(CompliancePackPrintingFormat format, CompliancePackSupportedPrintingFormatsDataContract compliancePackActivations)
        {
            if (SelectedCompliancePackType == null) return false;
            
            var selectedCompliancePackPrintingType = SelectedCompliancePackType.Value.ToCompliancePackPrintingType();
            
            if (compliancePackActivations == null || compliancePackActivations.CompliancePackSupportedPrintingFormats == null ) return false;

            // These three formats are never offered in the list, whatever the configuration says.
            if (format == CompliancePackPrintingFormat.CareNotesForHandicapManagementGroup || format == CompliancePackPrintingFormat.CareNotesForIpsaGroup || format == CompliancePackPrintingFormat.TreatmentForm)
                return false;

            // PrintingFormats is nullable, so a configuration entry with no formats never matches.
            return
                compliancePackActivations.CompliancePackSupportedPrintingFormats.Exists(
                    cp =>
                    cp != null && cp.Type == selectedCompliancePackPrintingType && cp.PrintingFormats != null &&
                    (cp.PrintingFormats & format) == format);
        }

        /// <summary>
        /// Writes onto the first compliance pack contract in the binding; nothing happens when
        /// there is none.
        /// </summary>
        private void SetSelectedFormatOnBinding(CompliancePackPrintingFormat? format)
        {
            var compliancePack = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
            if (compliancePack != null) compliancePack.PrintingFormat = format;
        }

        /// <summary>
        /// A null template, or a template without a preference id, writes a null reference.
        /// </summary>
        private void SetSelectedTemplateOnBinding(PrintCompliancePackParamDataContract template)
        {
            var compliancePack = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
            if (compliancePack != null)
                compliancePack.PrintingTemplate = template?.PrintingPreferenceUniqueId == null ? null : new DataContractBase(template.PrintingPreferenceUniqueId.Value);
        }

        /// <summary>
        /// Clears the list, then fills it with the selected pack type's packaging types that pass
        /// IsCompliancePackPackagingTypeSupported, and notifies the list and its enabled flag.
        /// </summary>
        private void UpdateCompliancePackPackagingTypeList()
        {
            CompliancePackPackagingTypeList.Clear();
            if (SelectedCompliancePackType != null)
            {
                // Convert.ToUInt64 turns the boxed enum into its number so one check serves both
                // packaging enum types.
                var availableCompliancePackPackagingType = AllCompliancePackPackagingTypeList[SelectedCompliancePackType.Value].
                    Where(p => IsCompliancePackPackagingTypeSupported(SelectedCompliancePackType.Value, Convert.ToUInt64(p.Value)));
                CompliancePackPackagingTypeList.AddRange(availableCompliancePackPackagingType);
            }
            
            RaisePropertyChanged(() => CompliancePackPackagingTypeList);
            RaisePropertyChanged(() => IsCompliancePackPackagingTypeListEnabled);
        }

        /// <summary>
        /// Stores the packaging type, using the first entry of the list when the argument is null,
        /// then writes its number onto the binding as a long, or null.
        /// </summary>
        protected void UpdateSelectedCompliancePackPackagingTypeOnBinding(EnumViewModel<Enum> selectedPackagingType)
        {
            InitializeSelectedCompliancePackagingType(selectedPackagingType);
            var selectedCompliancePackPackagingType = SelectedCompliancePackPackagingType == null
                                                                  ? (long?)null
                                                                  : Convert.ToInt64(SelectedCompliancePackPackagingType.Value);
            SetSelectedPackagingTypeOnBinding(selectedCompliancePackPackagingType);
        }


        private void InitializeSelectedCompliancePackagingType(EnumViewModel<Enum> selectedPackagingType)
        {
            // With a null argument and an empty list, the selection becomes null.
            IpSelectedCompliancePackPackagingType = selectedPackagingType ?? CompliancePackPackagingTypeList.FirstOrDefault();
        }

        /// <summary>
        /// PacMedMultiDoses is checked against its packaging rules alone. SynMed also needs a
        /// SynMed configuration entry whose SupportedPackagingFormat contains every bit of the
        /// packaging type; for example, flags 1|2 allow 2 but not 4. Any other pack type has no
        /// supported packaging types.
        /// </summary>
        private bool IsCompliancePackPackagingTypeSupported(StandardDispensingOption compliancePackType, ulong packagingType)
        {
            if (compliancePackType == StandardDispensingOption.PacMedMultiDoses)
            {
                return CompliancePackPrintingType.PacMed.IsCompliancePackPackagingTypeSupported((CompliancePackPackagingType)packagingType);
            }
            if (compliancePackType == StandardDispensingOption.SynMed)
            {
                var configurationData =ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(
                        ConfigurationProperty.CompliancePackActivations);
                // Both this bit test and the extension check below must pass.
                var snyMedIsActive = configurationData.CompliancePackSupportedPrintingFormats.Exists(
                    cp =>
                        cp.Type == CompliancePackPrintingType.SynMed&&
                        (cp.SupportedPackagingFormat & (SupportedSynMedPackagingType)packagingType) ==
                        (SupportedSynMedPackagingType)packagingType);
                return CompliancePackPrintingType.SynMed.IsCompliancePackPackagingTypeSupported((SupportedSynMedPackagingType)packagingType,configurationData)&&snyMedIsActive;
            }
            // Because of this, pack types other than the two above get an empty packaging list.
            return false;
        }

        private void SetSelectedPackagingTypeOnBinding(long? packagingType)
        {
            var compliancePack = DispensingOptionBinding.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
            if (compliancePack != null) compliancePack.PackagingType = packagingType;
        }

        /// <summary>
        /// Decides whether the stored combination is deactivated. A null pack type is not
        /// deactivated. When a format other than None is set, only the format path is checked and
        /// the packaging path is skipped. Otherwise a non-zero packaging type is checked, and with
        /// neither set the result is false.
        /// </summary>
        private void UpdateIsCompliancePackDeactivatedInCdm(EnumViewModel<StandardDispensingOption> selectedCompliancePack,
            CompliancePackPrintingFormat? selectedCompliancePackPrintingFormat, EnumViewModel<Enum> selectedCompliancePackPackagingType)
        {
            var compliancePackActivations = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(
                    ConfigurationProperty.CompliancePackActivations);
            var isCompliancePackDeactivedInCdmSelected = false;

            // The allowed-type list here is the same one that AllCompliancePackTypeList is built
            // from.
            if (selectedCompliancePack != null)
            {
                var isSelectedCompliancePackTypePermissionAvailable= OnDemandServiceHelper.StandardDispensingOptionsForCompliancePackTypes.Contains(selectedCompliancePack.Value);
                // The format path: the combination is deactivated if the type is not allowed, the
                // type is switched off in the configuration, or the type does not support this
                // format.
                if (selectedCompliancePackPrintingFormat != null && selectedCompliancePackPrintingFormat.Value != CompliancePackPrintingFormat.None)
                {
                    var selectedCompliancePackTypePrintingType = selectedCompliancePack.Value.ToCompliancePackPrintingType();
                    var isSelectedCompliancePackFormatSupported = selectedCompliancePack.Value.IsCompliancePackStandardDispensingOptionEnabled(compliancePackActivations);
                    var isSelectedCompliancePackTypeAndPrintingFormatAvailable =
                        selectedCompliancePackTypePrintingType.IsCompliancePackPrintingTypeAndFormatSupported(
                                selectedCompliancePackPrintingFormat.Value, compliancePackActivations);
                    isCompliancePackDeactivedInCdmSelected = !isSelectedCompliancePackTypePermissionAvailable ||
                                                             !isSelectedCompliancePackFormatSupported ||
                                                             !isSelectedCompliancePackTypeAndPrintingFormatAvailable;
                }
                else if (selectedCompliancePackPackagingType != null && Convert.ToUInt64(selectedCompliancePackPackagingType.Value) != 0)
                {
                    // The on-demand flag is required only for PacMedMultiDoses; for every other
                    // type this is true.
                    var isPacMedEnabled = IsPacMedEnabled() || selectedCompliancePack.Value != StandardDispensingOption.PacMedMultiDoses;
                    var isSelectedCompliancePackPackagingTypeAvailable = false;

                    // Availability starts as false, so any pack type other than PacMedMultiDoses
                    // and SynMed counts as deactivated on this path.
                    if (selectedCompliancePack.Value == StandardDispensingOption.PacMedMultiDoses)
                    {

                        isSelectedCompliancePackPackagingTypeAvailable =
                            CompliancePackPrintingType.PacMed.IsCompliancePackPackagingTypeSupported(
                                (CompliancePackPackagingType)selectedCompliancePackPackagingType.Value);
                    }

                    if (selectedCompliancePack.Value == StandardDispensingOption.SynMed)
                    {

                        isSelectedCompliancePackPackagingTypeAvailable =
                            CompliancePackPrintingType.SynMed.IsCompliancePackPackagingTypeSupported(
                                (SupportedSynMedPackagingType)selectedCompliancePackPackagingType.Value, compliancePackActivations);
                    }

                    // Deactivated if any one of the three checks fails.
                    isCompliancePackDeactivedInCdmSelected = !isSelectedCompliancePackTypePermissionAvailable
                                                              || !isPacMedEnabled
                                                              || !isSelectedCompliancePackPackagingTypeAvailable
                        ;
                }
            }

            // Assigned once at the end, so only one change notice is raised.
            IsCompliancePackDeactivedInCdmSelected = isCompliancePackDeactivedInCdmSelected;
        }

        /// <summary>
        /// Expects the non-robot types first. They are added as they come. On the first robot type,
        /// the entries collected so far are sorted by text, and a separator entry built from that
        /// robot type is added before it and the robot types that follow. With no robot types, no
        /// separator is added.
        /// </summary>
        private IList<CompliancePackTypeModel> AddSeparator(List<EnumViewModel<StandardDispensingOption>> filteredCompliancePackTypes)
        {
            List<CompliancePackTypeModel> listWithSeparator = new List<CompliancePackTypeModel>();
            bool isSeperatorAdd = false;
            foreach (var pack in filteredCompliancePackTypes)
            {
                // Robot membership is taken from the same OnDemandServiceHelper list used in the
                // ordering above.
                if (!(OnDemandServiceHelper.StandardDispensingOptionsForPackRobots.Contains(pack.Value)))
                {
                    listWithSeparator.Add(new CompliancePackTypeModel(pack));
                }
                else
                {
                    // The separator is added once, before the first robot type only.
                    if (!isSeperatorAdd)
                    {
                        listWithSeparator = listWithSeparator.OrderBy(pack1 => pack1.Text).ToList();
                        listWithSeparator.Add(new CompliancePackTypeModel(pack){IsSeparator = true});
                        isSeperatorAdd = true;
                    }
                    listWithSeparator.Add(new CompliancePackTypeModel(pack));
                }
            }
            return listWithSeparator;
        }

        /// <summary>
        /// Picks the first row whose option type is a brand and selects the matching BrandList
        /// entry, or nothing. It uses IpSelectedBrand, so no rows are added or removed.
        /// </summary>
        protected void InitializeSelectedBrand()
        {
            var brandDispensionOption =
                    Binding.Cast<DispensingOptionGridViewItemModel>().FirstOrDefault(
                        disp => disp.OptionType != null && OnDemandServiceHelper.StandardDispensingOptionsForBrands.Contains(disp.OptionType.Value));
            IpSelectedBrand = brandDispensionOption == null ? null
                       : BrandList.FirstOrDefault(brand => brand.Value == brandDispensionOption.OptionType);
        }

        /// <summary>
        /// Among the rows whose option type is a compliance pack type, it returns the one marked
        /// IsDefaultPackagingMethod, or else the first. It returns null when the binding is null,
        /// empty or has no such row.
        /// </summary>
        private DispensingOptionGridViewItemModel GetSelectedPackingTypeWithBackwardCompatibility()
        {
            DispensingOptionGridViewItemModel packagingTypeDispensionOption = null;
            
            if (Binding == null || Binding.Count == 0) return null;

            var dispensionOptions = Binding.Cast<DispensingOptionGridViewItemModel>().ToList();
            if (!dispensionOptions.Any()) return null;
            
            // Rows without an option type are skipped.
            var selectedPackagingTypes =
                        dispensionOptions.Where(
                            disp => disp.OptionType != null && OnDemandServiceHelper.StandardDispensingOptionsForCompliancePackTypes.Contains(disp.OptionType.Value)).ToList();
            
            if (selectedPackagingTypes.Any())
            {
                packagingTypeDispensionOption = selectedPackagingTypes.FirstOrDefault(disp => disp.IsDefaultPackagingMethod) ??
                         selectedPackagingTypes.FirstOrDefault();
            }

            return packagingTypeDispensionOption;
        }

        /// <summary>
        /// Rebuilds every compliance pack selection from the data. For an item in a compliance
        /// pack, the source is its pack row, or else the patient's compliance pack. For any other
        /// item, the pack row is removed and the None pack type is selected.
        /// </summary>
        protected void InitializeSelectedCompliancePackTypeFormatAndPackagingType()
        {
            // Cleared through the Ip setters, so the binding keeps its stored values while they
            // are read below; clearing the type also empties the dependent lists.
            IpSelectedCompliancePackFormat = null;
            IpSelectedTemplate = null;
            IpSelectedCompliancePackPackagingType = null;
            IpSelectedBrand = null;
            IpSelectedCompliancePackType = null;

            // The choice depends on IncludeInCompliancePack as it stands when this runs; its
            // setter does not call this method.
            if (IncludeInCompliancePack)
            {
                CompliancePackTypeModel selectedCompliancePackType = null;
                CompliancePackPrintingFormat? selectedCompliancePackFormat=null;
                PrintCompliancePackParamDataContract selectedCompliancePackTemplate = null;
                EnumViewModel<Enum> selectedCompliancePackPackagingType = null;

                // The item's own pack row takes precedence over the patient's pack.
                var packagingTypeDispensionOption = GetSelectedPackingTypeWithBackwardCompatibility();
                
                if (packagingTypeDispensionOption != null)
                {
                    // The lookup result is wrapped, so selectedCompliancePackType is not null on
                    // this path even when no type matched.
                    selectedCompliancePackType = new CompliancePackTypeModel(AllCompliancePackTypeList == null ? null :
                                                                             AllCompliancePackTypeList.
                                                                                FirstOrDefault(
                                                                                    compliancePackType =>
                                                                                    compliancePackType.Value ==
                                                                                    packagingTypeDispensionOption.
                                                                                        OptionType));
                    // Matched against every format rather than the supported ones, so a format
                    // that is no longer allowed is still found, and is then flagged and inserted
                    // below.
                    selectedCompliancePackFormat = AllCompliancePackFormList == null
                                                              ? (CompliancePackPrintingFormat?)null
                                                              : AllCompliancePackFormList.Select(
                                                                    cpf =>
                                                                    new CompliancePackPrintingFormat?(cpf.Value)).
                                                              FirstOrDefault(
                                                                  compliancePackFormat =>
                                                                  compliancePackFormat != null &&
                                                                  compliancePackFormat ==
                                                                  packagingTypeDispensionOption.Format);
                    // Looked up in the unfiltered template list by preference id; no list or no
                    // template reference gives null.
                    selectedCompliancePackTemplate = _templateList == null ? null : _templateList.FirstOrDefault
                                                          (template => packagingTypeDispensionOption.Template!=null
                                                                      && template.PrintingPreferenceUniqueId==packagingTypeDispensionOption.Template.UniqueId);

                    // Packaging types are compared by number: the stored long against each entry's
                    // Int64 value.
                    var availableCompliancePackPackagingTypes = selectedCompliancePackType != null ? AllCompliancePackPackagingTypeList[selectedCompliancePackType.Value]
                                                                       : null;
                    selectedCompliancePackPackagingType = availableCompliancePackPackagingTypes == null ? null :
                        availableCompliancePackPackagingTypes.
                        FirstOrDefault(
                            compliancePackPackagingType =>
                            compliancePackPackagingType != null &&
                            Convert.ToInt64(compliancePackPackagingType.Value) == packagingTypeDispensionOption.PackagingType);
                }
                else if (!IsDispensingOptionSourceFromPrescription)
                {
                    // Only the patient's first compliance pack is used, and only when it has a
                    // non-empty item code.
                    var patientCompliancePack = PatientClinicalInformationDataContracts == null ? null : PatientClinicalInformationDataContracts.OfType<PharmacyCompliancePackDataContract>().FirstOrDefault();
                    if (patientCompliancePack != null && patientCompliancePack.ItemCode != null && patientCompliancePack.ItemCode.UniqueId != Guid.Empty)
                    {
                        // The patient's item code is matched to a compliance pack in
                        // HardcodedCollections to find its StandardDispensingOption.
                        var patientCompliancePackDispensingOption = HardcodedCollections.GetCompliancePacks().FirstOrDefault(
                            cp => cp.UniqueId == patientCompliancePack.ItemCode.UniqueId);
                        selectedCompliancePackType = new CompliancePackTypeModel(AllCompliancePackTypeList == null ? null :
                                                                                 AllCompliancePackTypeList.FirstOrDefault(
                                                                                     compliancePackType =>
                                                                                     compliancePackType.Value ==
                                                                                     patientCompliancePackDispensingOption.
                                                                                         StandardDispensingOption));
                        selectedCompliancePackFormat = AllCompliancePackFormList == null
                                                               ? (CompliancePackPrintingFormat?) null
                                                               : AllCompliancePackFormList.Select(
                                                                     cpf =>
                                                                     new CompliancePackPrintingFormat?(cpf.Value)).
                                                               FirstOrDefault(
                                                                   compliancePackFormat =>
                                                                   compliancePackFormat != null &&
                                                                   compliancePackFormat ==
                                                                   patientCompliancePack.PrintingFormat);
                        selectedCompliancePackTemplate = _templateList == null ? null : _templateList.FirstOrDefault
                                                                (template => patientCompliancePack.PrintingTemplate!=null
                                                                    && template.PrintingPreferenceUniqueId==
                                                                    patientCompliancePack.PrintingTemplate.UniqueId);
                        selectedCompliancePackPackagingType = selectedCompliancePackType == null ? null :
                            AllCompliancePackPackagingTypeList[selectedCompliancePackType.Value].
                            FirstOrDefault(
                                compliancePackPackagingType =>
                                compliancePackPackagingType != null &&
                                Convert.ToInt64(compliancePackPackagingType.Value) == patientCompliancePack.PackagingType);
                    }
                }

                // The flag is computed before the insertions, because the Add...IfDeactivatedInCdm
                // helpers read it.
                UpdateIsCompliancePackDeactivatedInCdm(selectedCompliancePackType, selectedCompliancePackFormat,
                    selectedCompliancePackPackagingType);
                // The pack type is inserted before it is selected, so a deactivated type can still
                // be found in the list.
                AddCompliancePackTypeIfDeactivatedInCdm(selectedCompliancePackType);
                
                // Selecting the type rebuilds the format, packaging and template-format lists,
                // which clears them. That is why the format and packaging insertions come after
                // this line.
                IpSelectedCompliancePackType = CompliancePackTypeList.FirstOrDefault(pack =>
                    selectedCompliancePackType != null && pack.Value == selectedCompliancePackType.Value);
                
                // Inserted into the freshly rebuilt lists, where they remain at the top.
                AddCompliancePackPrintingFormatIfDeactivatedInCdm(selectedCompliancePackFormat);
                AddCompliancePackPakagingIfDeactivatedInCdm(selectedCompliancePackPackagingType);
                // A pack row with no matching packaging type gets the first available packaging
                // type, which is written back onto the binding.
                UpdateSelectedCompliancePackPackagingTypeOnBinding(selectedCompliancePackPackagingType);
                UpdateSelectedCompliancePackPrintingFormatOnBinding(selectedCompliancePackFormat);
                UpdateSelectedCompliancePackPrintingTemplateOnBinding(selectedCompliancePackTemplate);

                // The format entry is selected first, and a template applied next replaces it, so
                // a template wins when both are present.
                if (selectedCompliancePackFormat != null)
                    SetSelectedTemplateFormat(new CompliancePackPrintingFormat?(selectedCompliancePackFormat.Value));

                if (selectedCompliancePackTemplate != null)
                    SetSelectedTemplateFormat(selectedCompliancePackTemplate);

            } else
            {
                // Removes the first row whose option type is a compliance pack type; a null option
                // type is read as the enum default.
                var compliancePack = Binding.Cast<DispensingOptionGridViewItemModel>()
                                      .FirstOrDefault(dispensingOption => dispensingOption.OptionType.GetValueOrDefault().IsCompliancePackType());
                if (compliancePack != null)
                {
                    DeleteItem(compliancePack);
                }

                // Selects the None entry when the list has one, and null otherwise.
                IpSelectedCompliancePackType = CompliancePackTypeList.FirstOrDefault(cp => cp.Value == StandardDispensingOption.None);

                IsCompliancePackDeactivedInCdmSelected = false;
            }

            // The enabled and visible flags depend on IncludeInCompliancePack and the rebuilt
            // lists, so they are raised once the work is done.
            RaisePropertyChanged(() => IsCompliancePackTypeListEnabled);
            RaisePropertyChanged(() => IsDispensingOptionFormatListVisible);
            RaisePropertyChanged(() => IsCompliancePackPackagingTypeListEnabled);
        }

        /// <summary>
        /// Always throws, naming this type and the request type, so this view model cannot be
        /// reached through a navigation request.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #region RestrictedMedication
        /// <summary>
        /// True when the on-demand functions configuration includes the PacMed flag.
        /// </summary>
        private bool IsPacMedEnabled()
        {
            // The configured value is turned into its enum name text, which for combined flags is
            // a comma-separated list of names.
            var onDemandServiceProperty = ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).ToString();

            // Enum.Parse reads that text back, including comma-separated names, and HasFlag tests
            // the bit. For example, a configuration holding PacMed together with other flags gives
            // true.
            return ((OnDemandService)Enum.Parse(typeof(OnDemandService), onDemandServiceProperty)).HasFlag(OnDemandService.PacMed);
        }

        #endregion
    }
}
