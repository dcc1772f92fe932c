/*
 * Backs a form for choosing how a compliance pack is printed: the user picks a pack type, then
 * either a saved printing preference (a template) or a printing format, plus administration type,
 * cell layout, days count, start date and, for one pack type, a starting position. Templates
 * arrive by event: LoadTemplateList publishes a request tagged with this instance's id, and the
 * reply handler caches the list and passes it to the overridable OnLoadTemplateList. Each option
 * list is rebuilt from the pack type, the selected format and the activation configuration.
 * Setters cascade: choosing a pack type clears the template or format and picks the first allowed
 * administration and cell options, while choosing a template copies its values into the other
 * fields. Most setters end by calling the overridable CheckIsAllMandatoryInfoFilledOut hook.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Printing;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// State lives in the private fields below. Each list property rebuilds its items on every
    /// read, so code raises property-changed to make the view fetch a fresh list.
    /// </summary>
    public class CompliancePackPrintingParametersViewModel : ContainerViewModel, ICompliancePackPrintingParametersViewModel
    {
        /// <summary>
        /// Id of the last template list taken from a reply; a reply carrying the same id keeps the
        /// cached array instead of replacing it.
        /// </summary>
        private Guid _lastPrintingPreferenceListUniqueId;
        private CompliancePackTemplateFormatModel _selectedTemplateFormat;
        /// <summary>
        /// Full set of templates from the last reply, across all pack types. TemplateList filters
        /// it by the selected pack type, while SetSelectedTemplate searches it unfiltered.
        /// </summary>
        private PrintCompliancePackParamDataContract[] _templateList;
        private PrintCompliancePackParamDataContract _selectedTemplate;
        /// <summary>
        /// Filled once with the pack types the enum helper returns; CompliancePackTypeList filters
        /// a fresh copy of it on each read.
        /// </summary>
        private Pharmacy.Presentation.Helpers.ObservableConcurrentCollection<EnumViewModel<CompliancePackType>> _compliancePackTypeList;

        private CompliancePackType? _selectedCompliancePackType;
        private CompliancePackPrintingFormat? _selectedCompliancePackFormat;
        private AdministrationType? _selectedAdministrationType;
        private CompliancePackCellsDispositionType? _selectedCellsDispositionType;

        protected virtual Type ViewModelType { get; }

        /// <summary>
        /// Tags this instance's template-list request so that replies meant for another instance
        /// can be ignored.
        /// </summary>
        private readonly Guid _eventUniqueId = Guid.NewGuid();

        public CompliancePackPrintingParametersViewModel() : base(typeof(CompliancePackPrintingParametersViewModel).Name)
        {
            // Subscribing here, before any LoadTemplateList call, means the reply to the first
            // request has a handler; that handler filters replies by _eventUniqueId.
            EventManager.Subscribe<LoadCompliancePackPrintingPreferencesListEvent>(OnLoadPrintingPreferenceListEvent);
        }

        /// <summary>
        /// Resets the form, and order matters. Setting the pack type re-runs its cascade, which
        /// picks the first allowed administration and cell options, so the lines after it null them
        /// again. Clearing the administration type can make RefreshCellDispositionType set Filled,
        /// so the cell option is cleared after it.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // When an entry was selected, clearing it also clears SelectedTemplate and
            // SelectedCompliancePackFormat through that property's setter.
            SelectedTemplateFormat = null;
            SelectedCompliancePackType = CompliancePackType.Dispace;
            SelectedAdministrationType = null;
            SelectedCellsDispositionType = null;
            // Position 1, the first of the options 1 to 6.
            JonesStartingPoint = JonesDefaultStartingPoint;
            DaysCount = 7;
            StartDate = DateTime.Today;
        }

        #region LanguageChanged
        /// <summary>
        /// Re-raises every culture-dependent list so the view re-reads its text, then restores the
        /// user's choices. Rebuilding the template-format list creates new entry objects that the
        /// old selection no longer points to.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Captured before any list is rebuilt, because re-setting the pack type below clears
            // the template-or-format entry and overwrites the administration and cell choices.
            var selectFormat = SelectedCompliancePackType;
            var selectedAdministrationType = SelectedAdministrationType;
            var selectedCellsDispositionType = SelectedCellsDispositionType;
            var selectedTemplateFormatUniqueId = SelectedTemplateFormat;

            RaisePropertyChanged(() => CompliancePackTypeList);
            // Replaces every entry with a new instance, so the captured entry must be matched
            // again by template id or format rather than by reference.
            LoadTemplateFormatList();
            RaisePropertyChanged(() => CompliancePackAdministrationTypeList);
            RaisePropertyChanged(() => CompliancePackCellsDispositionTypeList);
            // Raised so bindings re-read the date after the culture changes.
            RaisePropertyChanged(() => StartDate);

            // The pack type setter has no equality check, so this runs its full cascade even
            // though the value is unchanged. That is why the administration and cell values are
            // restored after it.
            SelectedCompliancePackType = selectFormat;
            SelectedAdministrationType = selectedAdministrationType;
            SelectedCellsDispositionType = selectedCellsDispositionType;
            // Resolves the captured entry against the rebuilt list: a template entry by
            // PrintingPreferenceUniqueId, a format entry by its format value. With no match the
            // selection stays empty.
            SetSelectedTemplateFormat(selectedTemplateFormatUniqueId);
        }
        #endregion

        #region Template
        /// <summary>
        /// Requests the template list; the reply is handled by OnLoadPrintingPreferenceListEvent
        /// rather than returned here.
        /// </summary>
        protected void LoadTemplateList()
        {
            EventManager.Publish(new GetCompliancePackPrintingPreferenceListEvent
            {
                EventUniqueId = _eventUniqueId
            });
        }

        /// <summary>
        /// Accepts replies tagged with this instance's id and untagged replies; a reply tagged with
        /// another id is dropped.
        /// </summary>
        private void OnLoadPrintingPreferenceListEvent(LoadCompliancePackPrintingPreferencesListEvent obj)
        {
            if (obj.EventUniqueId.HasValue && obj.EventUniqueId.Value != _eventUniqueId)
            {
                return;
            }

            // Replaces the cache only when the list id changed. A repeat of the same list keeps
            // the existing array but still reaches the hook below.
            if (obj.UniqueId != _lastPrintingPreferenceListUniqueId)
            {
                _templateList = obj.PrintingPreferences;
                _lastPrintingPreferenceListUniqueId = obj.UniqueId;
            }

            // Passes the full cached list, not the pack-type-filtered TemplateList, to the
            // subclass hook.
            OnLoadTemplateList(_templateList);
        }

        /// <summary>
        /// Hook for subclasses to react to a template list; empty here.
        /// </summary>
        protected virtual void OnLoadTemplateList(PrintCompliancePackParamDataContract[] templateList) { }

        /// <summary>
        /// Hook run after value changes so subclasses can recompute whether the form is complete;
        /// empty here.
        /// </summary>
        protected virtual void CheckIsAllMandatoryInfoFilledOut() { }

        /// <summary>
        /// One instance for the life of the view model, refilled in place, so bindings to
        /// TemplateFormatList keep pointing at the same collection.
        /// </summary>
        private readonly ObservableConcurrentCollection<CompliancePackTemplateFormatModel> _templateFormatList = new ObservableConcurrentCollection<CompliancePackTemplateFormatModel>();
        public ObservableConcurrentCollection<CompliancePackTemplateFormatModel> TemplateFormatList => _templateFormatList;

        /// <summary>
        /// Rebuilds the combined list. With two templates matching the pack type and three
        /// supported formats, it holds template, template, separator, format, format, format. With
        /// no matching template it holds only the three formats and no separator.
        /// </summary>
        private void LoadTemplateFormatList()
        {
            var separator = new CompliancePackTemplateFormatModel { IsSeparator = true };
            _templateFormatList.Clear();
            if (TemplateList != null && TemplateList.Length > 0)
            {
                // Reading CompliancePackFormatList here also replaces
                // CompliancePackFormatCollection, which HasCompliancePackFormat and
                // IsJonesStartingPointEnable depend on.
                _templateFormatList.AddRange(TemplateList
                                             .Select(t => new CompliancePackTemplateFormatModel(t))
                                             .Concat(new[] { separator })
                                             .Concat(CompliancePackFormatList
                                                     .Select(cpf => new CompliancePackTemplateFormatModel(cpf)))
                    );
            }
            else
            {
                // Same side effect on CompliancePackFormatCollection; with no templates, the
                // format entries stand alone.
                _templateFormatList.AddRange(CompliancePackFormatList
                                             .Select(cpf => new CompliancePackTemplateFormatModel(cpf))
                    );
            }

            RaisePropertyChanged(() => TemplateFormatList);
        }

        /// <summary>
        /// Selects the template entry whose preference id equals the template's; no match clears
        /// the selection. Setting the id routes through SelectedTemplateFormat, which in turn loads
        /// the template's values.
        /// </summary>
        protected void SetSelectedTemplateFormat(PrintCompliancePackParamDataContract template)
        {
            var selectedTemplateFormat = _templateFormatList?.FirstOrDefault(tf => tf.TemplateFormatType == CompliancePackTemplateFormatType.Template
                                                                             && tf.Template.PrintingPreferenceUniqueId == template.PrintingPreferenceUniqueId);
            SelectedTemplateFormatUniqueId = selectedTemplateFormat?.UniqueId;
        }

        /// <summary>
        /// Selects the format entry with the given format value; a format not offered for the
        /// current pack type clears the selection.
        /// </summary>
        protected void SetSelectedTemplateFormat(CompliancePackPrintingFormat? format)
        {
            var selectedTemplateFormat = _templateFormatList?.FirstOrDefault(tf => tf.TemplateFormatType == CompliancePackTemplateFormatType.Format
                                                                             && tf.Format == format);
            SelectedTemplateFormatUniqueId = selectedTemplateFormat?.UniqueId;
        }

        /// <summary>
        /// Maps an entry, possibly from an older list, onto the matching entry of the current list.
        /// Null clears the selection, and an entry of neither kind changes nothing.
        /// </summary>
        private void SetSelectedTemplateFormat(CompliancePackTemplateFormatModel modelTemplate)
        {
            if (modelTemplate == null)
            {
                SelectedTemplateFormatUniqueId = null;
            }
            else if (modelTemplate.TemplateFormatType == CompliancePackTemplateFormatType.Template)
            {
                SetSelectedTemplateFormat(modelTemplate.Template);
            }
            else if (modelTemplate.TemplateFormatType == CompliancePackTemplateFormatType.Format)
            {
                SetSelectedTemplateFormat(modelTemplate.Format);
            }
        }

        /// <summary>
        /// View-facing key for the selected template-or-format entry.
        /// </summary>
        public Guid? SelectedTemplateFormatUniqueId
        {
            get { return SelectedTemplateFormat?.UniqueId; }
            set
            {
                // Looks the entry up by id; an id absent from the list leaves no entry selected.
                SelectedTemplateFormat = _templateFormatList?.FirstOrDefault(tf => tf.UniqueId == value);

                RaisePropertyChanged(() => SelectedTemplateFormatUniqueId);
                // Raised here because the warning flag is derived from the selected entry's text.
                RaisePropertyChanged(() => IsSelectedTemplateWarningMaxRx);
            }
        }

        /// <summary>
        /// True when the selected entry's text contains the localized ProductString resource,
        /// compared case-insensitively under invariant rules. False when nothing is selected or the
        /// entry has no text.
        /// </summary>
        public bool IsSelectedTemplateWarningMaxRx
        {
            get
            {
                return SelectedTemplateFormat != null && SelectedTemplateFormat.Text != null
               && SelectedTemplateFormat.Text.IndexOf(Resources.CompliancePackPrintingParametersViewModel.ProductString, StringComparison.InvariantCultureIgnoreCase) > -1;
            }
        }

        /// <summary>
        /// Central point of the selection: a new template entry sets SelectedTemplate and clears
        /// SelectedCompliancePackFormat, a format entry does the reverse, and null clears both.
        /// </summary>
        private CompliancePackTemplateFormatModel SelectedTemplateFormat
        {
            get => _selectedTemplateFormat;
            set
            {
                // Compared by reference, so reassigning the same entry does nothing, while an
                // equal-looking entry from a rebuilt list counts as a change.
                if (!ReferenceEquals(_selectedTemplateFormat, value))
                {
                    // Stored before cascading. Loading a template calls SetSelectedTemplateFormat,
                    // which reassigns this same entry, and the reference check above then stops
                    // the recursion.
                    _selectedTemplateFormat = value;
                    if (_selectedTemplateFormat == null)
                    {
                        SetSelectedTemplate(null);
                        SelectedCompliancePackFormat = null;
                    }
                    else if (_selectedTemplateFormat.TemplateFormatType == CompliancePackTemplateFormatType.Template)
                    {
                        // The template is looked up in the full cached list by preference id; its
                        // values then overwrite days count, administration and cell options.
                        SetSelectedTemplate(_selectedTemplateFormat.Template.PrintingPreferenceUniqueId);
                        SelectedCompliancePackFormat = null;
                    }
                    else if (_selectedTemplateFormat.TemplateFormatType == CompliancePackTemplateFormatType.Format)
                    {
                        SetSelectedTemplate(null);
                        // Setting the format resets administration and cell choices when that
                        // format does not support them.
                        SelectedCompliancePackFormat = _selectedTemplateFormat.Format;
                    }
                }
            }
        }

        /// <summary>
        /// Templates whose document type maps to the selected pack type. It is empty when no pack
        /// type is chosen or no list has arrived, and a new array is built on every read.
        /// </summary>
        private PrintCompliancePackParamDataContract[] TemplateList
        {
            get
            {
                if (!SelectedCompliancePackType.HasValue || _templateList == null)
                {
                    return new PrintCompliancePackParamDataContract[0];
                }

                return _templateList.Where(t => t.DocumentType.GetCompliancePackType() == SelectedCompliancePackType.Value).ToArray();
            }
        }

        /// <summary>
        /// Searches the unfiltered cache, so a template of another pack type can still be found by
        /// id; a null id or no cache gives null.
        /// </summary>
        private void SetSelectedTemplate(Guid? templateUniqueId)
        {
            SelectedTemplate = _templateList != null && templateUniqueId.HasValue
                                                                     ? _templateList.FirstOrDefault(t => t.PrintingPreferenceUniqueId == templateUniqueId)
                                                                     : null;
        }

        /// <summary>
        /// Setting a template first copies its values into the form, then stores it. During that
        /// copy, SelectedTemplate and IsTemplateSelected still report the previous template.
        /// </summary>
        protected PrintCompliancePackParamDataContract SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                // A null value skips the copy, so clearing the template leaves the current field
                // values in place.
                if (value != null)
                {
                    SetValuesFromTemplate(value);
                }

                _selectedTemplate = value;
                // These flags all test IsTemplateSelected, so they are refreshed after the field
                // is stored.
                RaisePropertyChanged(() => IsAdministrationTypeEnable);
                RaisePropertyChanged(() => IsAdministrationTypeNeeded);
                RaisePropertyChanged(() => IsCellsLayoutOptionsEnable);
                RaisePropertyChanged(() => IsCellsLayoutOptionsNeeded);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Every Needed and Enable flag in this class, and HasCompliancePackFormat, is false while
        /// a template is selected.
        /// </summary>
        public bool IsTemplateSelected => SelectedTemplate != null;

        public bool IsTemplateFormatSelectionEnabled
        {
            get
            {
                // Template or format choice is off for Dispace and when no pack type is chosen.
                return SelectedCompliancePackType.HasValue && SelectedCompliancePackType.Value != CompliancePackType.Dispace;
            }
        }

        /// <summary>
        /// Copies a template into the form; a null template resets everything through
        /// SetDefaultValues. The SelectedTemplate setter only passes non-null values.
        /// </summary>
        protected virtual void SetValuesFromTemplate(PrintCompliancePackParamDataContract template)
        {
            if (template == null)
            {
                SetDefaultValues();
                return;
            }

            DaysCount = template.DaysCount;
            // When reached from SelectedTemplateFormat, the matching entry is already stored, so
            // this selects nothing new there.
            SetSelectedTemplateFormat(template);
            // Administration is set before the cell option because changing it runs
            // RefreshCellDispositionType, which may rewrite the cell option; the next line then
            // applies the template's own value. Missing values default to Trough and Filled.
            SelectedAdministrationType = template.AdministrationType ?? AdministrationType.Trough;
            SelectedCellsDispositionType = template.CellsDispositionType ?? CompliancePackCellsDispositionType.Filled;
        }
        #endregion Template

        /// <summary>
        /// HasCompliancePackFormat reads this field, so it reflects the list from the latest read
        /// of CompliancePackFormatList.
        /// </summary>
        protected ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>> CompliancePackFormatCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>();
        #region Selected PrintFormat
        /// <summary>
        /// Builds a new list on every read. Dispace always comes first, then the cached pack types
        /// whose printing type is activated in the configuration, sorted by display text. Dispace
        /// has no clause in the filter, so it is not repeated.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackType>> CompliancePackTypeList
        {
            get
            {
                if (_compliancePackTypeList == null)
                {
                    _compliancePackTypeList = EnumViewModel<CompliancePackType>.GetItems();
                }

                // Activation settings are read on every access, so a changed configuration shows
                // up the next time the list is raised.
                var compliancePackSupportedPrintingFormats = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
                var isDispillEnabled = CompliancePackPrintingType.Dispill.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isDistriMedicA4Enabled = CompliancePackPrintingType.DistrimedicA4.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isDistriMedicLetterEnabled = CompliancePackPrintingType.DistrimedicLetter.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isEcoPillEnabled = CompliancePackPrintingType.EcoPill.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isDosettEnabled = CompliancePackPrintingType.Dosett.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isJonesEnabled = CompliancePackPrintingType.Jones.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isJonesFlexRxEnabled = CompliancePackPrintingType.JonesFlexRx.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);
                var isJonesFlexRxLightEnabled = CompliancePackPrintingType.JonesFlexRxLight.IsCompliancePackPrintingTypeSupported(compliancePackSupportedPrintingFormats);

                // The culture for Dispace's text comes from the application context's active
                // culture name on each read.
                var culture = new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName);
                var collection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackType>>(new[]
                {
                    new EnumViewModel<CompliancePackType>
                    {
                        Value = CompliancePackType.Dispace,
                        Text = EnumHelper.GetLocalizedText(CompliancePackType.Dispace, culture)
                    }
                });
                collection.AddRange(_compliancePackTypeList
                        .Where(cpt =>
                                (cpt.Value == CompliancePackType.Dispill && isDispillEnabled) ||
                                (cpt.Value == CompliancePackType.DistriMedicA4 && isDistriMedicA4Enabled) ||
                                (cpt.Value == CompliancePackType.DistriMedicLetter && isDistriMedicLetterEnabled) ||
                                (cpt.Value == CompliancePackType.Ecopill && isEcoPillEnabled) ||
                                (cpt.Value == CompliancePackType.Dosett && isDosettEnabled) ||
                                (cpt.Value == CompliancePackType.Jones && isJonesEnabled) ||
                                (cpt.Value == CompliancePackType.JonesFlexRx && isJonesFlexRxEnabled) ||
                                (cpt.Value == CompliancePackType.JonesFlexRxLight && isJonesFlexRxLightEnabled))
                        .OrderBy(cpt => cpt.Text));
                // Returns a copy, so each read hands the view a new collection.
                return new ObservableConcurrentCollection<EnumViewModel<CompliancePackType>>(collection);
            }
        }

        /// <summary>
        /// The pack type drives the whole form. The setter has no equality check, so assigning the
        /// current value still clears the selection and re-picks defaults.
        /// </summary>
        public CompliancePackType? SelectedCompliancePackType
        {
            get => _selectedCompliancePackType;
            set
            {
                _selectedCompliancePackType = value;
                RaisePropertyChanged(() => SelectedCompliancePackType);
                SelectedTemplateFormat = null;
                // The template is also cleared explicitly, since clearing an already-null entry
                // runs no cascade.
                SelectedTemplate = null;

                // Rebuilding the entry list also refreshes CompliancePackFormatCollection for the
                // new pack type.
                LoadTemplateFormatList();
                // These calls only notify. CompliancePackAdministrationTypeCollection and
                // CompliancePackCellsDispositionTypeCollection change only when something calls
                // the list getters.
                RaisePropertyChanged(() => CompliancePackAdministrationTypeList);
                RaisePropertyChanged(() => CompliancePackCellsDispositionTypeList);

                RaisePropertyChanged(() => IsTemplateFormatSelectionEnabled);

                RaisePropertyChanged(() => IsAdministrationTypeNeeded);
                RaisePropertyChanged(() => IsAdministrationTypeEnable);
                RaisePropertyChanged(() => IsJonesStartingPointEnable);

                RaisePropertyChanged(() => IsCellsLayoutOptionsNeeded);
                RaisePropertyChanged(() => IsCellsLayoutOptionsEnable);


                // Reads the cached collection, which holds whatever the list getter last built; an
                // empty collection leaves the previous administration type in place.
                var administrationType = CompliancePackAdministrationTypeCollection.FirstOrDefault();
                if (administrationType != null)
                {
                    // This assignment runs RefreshCellDispositionType, so the cell choice below is
                    // applied after it.
                    SelectedAdministrationType = administrationType.Value;
                }

                var cellsDispositionType = CompliancePackCellsDispositionTypeCollection.FirstOrDefault();
                if (cellsDispositionType != null)
                {
                    SelectedCellsDispositionType = cellsDispositionType.Value;
                }

                // The Jones starting point resets to 1 only for the Jones type with a format list
                // and no template; otherwise the previous value stays.
                if (IsJonesStartingPointEnable && JonesStartingPointOptions.Any())
                {
                    JonesStartingPoint = JonesStartingPointOptions.First();
                }
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// True when the last-built format list is non-empty and no template is selected. It reads
        /// the cached field, so it is only as current as the last CompliancePackFormatList read.
        /// </summary>
        public bool HasCompliancePackFormat => CompliancePackFormatCollection.Any() && !IsTemplateSelected;

        /// <summary>
        /// Rebuilds and caches the supported formats, sorted by display text. The list is empty
        /// when no pack type is chosen or the type is not a valid dispensing option.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>> CompliancePackFormatList
        {
            get
            {
                if (SelectedCompliancePackType.HasValue && SelectedCompliancePackType.Value.IsValidDispensingOption())
                {
                    return CompliancePackFormatCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>(EnumViewModel<CompliancePackPrintingFormat>.GetItems()
                                     .Where(d => IsCompliancePackPrintingFormatSupported(d.Value))
                                     .OrderBy(format => format.Text));
                }

                return CompliancePackFormatCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>();
            }
        }

        /// <summary>
        /// Decides whether a format may be offered for the selected pack type. It rejects, in
        /// order: no pack type, no activation configuration, the four values listed below, and
        /// Portrait variants for printing types other than the four named. Otherwise it needs an
        /// activation entry for the printing type that contains every flag of the format.
        /// </summary>
        private bool IsCompliancePackPrintingFormatSupported(CompliancePackPrintingFormat format)
        {
            if (!SelectedCompliancePackType.HasValue)
            {
                return false;
            }
            var configuration = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
            if (configuration == null)
            {
                return false;
            }

            // Check if a valid format in case of a back compatibility.
            var noAdaptedFormat =
                format == CompliancePackPrintingFormat.Trough
                || format == CompliancePackPrintingFormat.Default
                || format == CompliancePackPrintingFormat.FilledAZ15Cells
                || format == CompliancePackPrintingFormat.None;
            if (noAdaptedFormat)
            {
                return false;
            }

            // The pack type is converted to its printing type, the key the activation entries are
            // matched on.
            var selectedPrintingType = SelectedCompliancePackType.Value.ToStandardDispensingOption().ToCompliancePackPrintingType();

            // A flag depends on the printing type of the compliance pack
            if (format.HasFlag(CompliancePackPrintingFormat.Portrait)
                && selectedPrintingType != CompliancePackPrintingType.DistrimedicA4
                && selectedPrintingType != CompliancePackPrintingType.DistrimedicLetter
                && selectedPrintingType != CompliancePackPrintingType.Dispill
                && selectedPrintingType != CompliancePackPrintingType.EcoPill)
            {
                return false;
            }

            // Bit test: an entry with flags A|B accepts format A, since (A|B)&A equals A. It
            // rejects A|C, since the result A differs from A|C.
            return configuration.CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == selectedPrintingType &&
                                                                         (cp.PrintingFormats & format) == format);
        }

        /// <summary>
        /// A new format is checked against the current administration and cell choices, which are
        /// reset to the first allowed option if the format does not support them.
        /// </summary>
        protected CompliancePackPrintingFormat? SelectedCompliancePackFormat
        {
            get => _selectedCompliancePackFormat;
            set
            {
                // Acts only on a real change, so reassigning the same format keeps the user's
                // choices.
                if (_selectedCompliancePackFormat != value)
                {
                    _selectedCompliancePackFormat = value;

                    // Without a format, or with one containing ByColumns or JonesCells,
                    // administration does not apply, so it is set to the first entry of the cached
                    // list.
                    if (!IsAdministrationFormatSupported)
                    {
                        var administrationType = CompliancePackAdministrationTypeCollection.FirstOrDefault();

                        if (administrationType != null)
                        {
                            SelectedAdministrationType = administrationType.Value;
                        }
                    }

                    if (!IsCellsLayoutOptionSupported)
                    {
                        // Unlike the administration branch, this reads the list property, which
                        // rebuilds CompliancePackCellsDispositionTypeCollection before its first
                        // entry is taken.
                        var cellsDispositionType = CompliancePackCellsDispositionTypeList.FirstOrDefault();

                        if (cellsDispositionType != null)
                        {
                            SelectedCellsDispositionType = cellsDispositionType.Value;
                        }
                    }

                    // Visibility of both option groups depends on the format, so both flags are
                    // re-raised.
                    RaisePropertyChanged(() => IsAdministrationTypeNeeded);
                    RaisePropertyChanged(() => IsCellsLayoutOptionsNeeded);
                    CheckIsAllMandatoryInfoFilledOut();
                }
            }
        }
        #endregion Selected PrintFormat

        public bool IsAdministrationTypeNeeded
        {
            get
            {
                // Shown only when options exist, the pack type is one of the six listed, the
                // format allows administration and no template is selected.
                return CompliancePackAdministrationTypeCollection.Any()
                        && SelectedCompliancePackType.HasValue
                        && (
                            SelectedCompliancePackType.Value == CompliancePackType.DistriMedicA4
                            || SelectedCompliancePackType.Value == CompliancePackType.DistriMedicLetter
                            || SelectedCompliancePackType.Value == CompliancePackType.Ecopill
                            || SelectedCompliancePackType.Value == CompliancePackType.Dispill
                            || SelectedCompliancePackType.Value == CompliancePackType.JonesFlexRx
                            || SelectedCompliancePackType.Value == CompliancePackType.JonesFlexRxLight
                           )
                        && IsAdministrationFormatSupported
                        && !IsTemplateSelected;
            }
        }

        public bool IsAdministrationTypeEnable
        {
            // Enabled only when there is a real choice (more than one option) and no template
            // supplies the value.
            get { return (CompliancePackAdministrationTypeCollection.Count > 1) && !IsTemplateSelected; }
        }

        /// <summary>
        /// The format must be set and contain neither all ByColumns bits nor all JonesCells bits; a
        /// null format makes this false.
        /// </summary>
        private bool IsAdministrationFormatSupported =>
            SelectedCompliancePackFormat.HasValue
            && (SelectedCompliancePackFormat & CompliancePackPrintingFormat.ByColumns) != CompliancePackPrintingFormat.ByColumns
            && (SelectedCompliancePackFormat & CompliancePackPrintingFormat.JonesCells) != CompliancePackPrintingFormat.JonesCells;

        /// <summary>
        /// Pass is accepted for any chosen pack type. Trough needs the Trough flag in an activation
        /// entry for the printing type, and other values are tested against None.
        /// </summary>
        private bool IsAdministrationTypeSupported(AdministrationType administrationType)
        {
            if (!SelectedCompliancePackType.HasValue)
            {
                return false;
            }

            var printingFormat = CompliancePackPrintingFormat.None;

            switch (administrationType)
            {
                case AdministrationType.Pass:
                    return true;
                case AdministrationType.Trough:
                    printingFormat = CompliancePackPrintingFormat.Trough;
                    break;
            }

            var compliancePackSupportedPrintingFormats = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
            if (compliancePackSupportedPrintingFormats == null)
            {
                return false;
            }

            var selectedPrintingType = SelectedCompliancePackType.Value.ToStandardDispensingOption().ToCompliancePackPrintingType();

            return compliancePackSupportedPrintingFormats.CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == selectedPrintingType &&
                                                                         (cp.PrintingFormats & printingFormat) == printingFormat);
        }

        #region Administration Type
        public AdministrationType? SelectedAdministrationType
        {
            get { return _selectedAdministrationType; }
            set
            {
                if (_selectedAdministrationType != value)
                {
                    _selectedAdministrationType = value;
                    RaisePropertyChanged(() => SelectedAdministrationType);
                    RefreshCellDispositionType();
                    CheckIsAllMandatoryInfoFilledOut();
                }
            }
        }

        /// <summary>
        /// Last list built by CompliancePackAdministrationTypeList; the Needed and Enable flags and
        /// the default-picking code read this field.
        /// </summary>
        protected ObservableConcurrentCollection<EnumViewModel<AdministrationType>> CompliancePackAdministrationTypeCollection = new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>();

        public ObservableConcurrentCollection<EnumViewModel<AdministrationType>> CompliancePackAdministrationTypeList
        {
            get
            {
                if (SelectedCompliancePackType.HasValue && SelectedCompliancePackType.Value.IsValidDispensingOption())
                {
                    // All administration types except Bin that pass IsAdministrationTypeSupported,
                    // ordered by enum value; the first entry is the one picked by default.
                    return CompliancePackAdministrationTypeCollection = new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(EnumViewModel<AdministrationType>.GetItems(null, item => item != AdministrationType.Bin)
                                     .Where(d => IsAdministrationTypeSupported(d.Value))
                                     .OrderBy(format => format.Value));
                }

                return CompliancePackAdministrationTypeCollection = new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>();
            }
        }

        /// <summary>
        /// Indicates if the Cells Layout Options need to be shown.
        /// </summary>
        public bool IsCellsLayoutOptionsNeeded
        {
            get
            {
                // Same six pack types and template rule as IsAdministrationTypeNeeded, but gated
                // by the cell-layout format check.
                return CompliancePackCellsDispositionTypeCollection.Any()
                                    && SelectedCompliancePackType.HasValue
                                    && (
                SelectedCompliancePackType.Value == CompliancePackType.DistriMedicA4
                || SelectedCompliancePackType.Value == CompliancePackType.DistriMedicLetter
                || SelectedCompliancePackType.Value == CompliancePackType.Ecopill
                || SelectedCompliancePackType.Value == CompliancePackType.Dispill
                || SelectedCompliancePackType.Value == CompliancePackType.JonesFlexRx
                || SelectedCompliancePackType.Value == CompliancePackType.JonesFlexRxLight
                                    )
                                    && IsCellsLayoutOptionSupported
                                    && !IsTemplateSelected;
            }
        }

        /// <summary>
        /// Same test as IsAdministrationFormatSupported: a format must be set and contain neither
        /// ByColumns nor JonesCells.
        /// </summary>
        private bool IsCellsLayoutOptionSupported => SelectedCompliancePackFormat.HasValue
                                                        && (SelectedCompliancePackFormat & CompliancePackPrintingFormat.ByColumns) != CompliancePackPrintingFormat.ByColumns
                                                        && (SelectedCompliancePackFormat & CompliancePackPrintingFormat.JonesCells) != CompliancePackPrintingFormat.JonesCells;

        /// <summary>
        /// Indicates if the Cells Layout Options fields are enable.
        /// </summary>
        public bool IsCellsLayoutOptionsEnable
        {
            get
            {
                // Needs more than one cell option and no template.
                return (CompliancePackCellsDispositionTypeCollection.Count > 1) && !IsTemplateSelected;
            }
        }

        /// <summary>
        /// Decides per cell option. Filled is refused only when administration is Pass,
        /// RegularAllTime is always allowed, and FilledAZ15 needs the FilledAZ15Cells flag for the
        /// printing type. Any option that reaches the configuration test is also refused when the
        /// format contains JonesCells.
        /// </summary>
        private bool IsCellsLayoutOptionsSupported(CompliancePackCellsDispositionType cellsDispositionType)
        {
            if (!SelectedCompliancePackType.HasValue)
            {
                return false;
            }
            var printingFormat = CompliancePackPrintingFormat.None;

            switch (cellsDispositionType)
            {
                case CompliancePackCellsDispositionType.FilledAZ15:
                    // FilledAZ15Cells is kept out of the format list, yet here it serves as the
                    // activation flag for this cell option.
                    printingFormat = CompliancePackPrintingFormat.FilledAZ15Cells;
                    break;
                case CompliancePackCellsDispositionType.Filled:
                    return !(SelectedAdministrationType == AdministrationType.Pass);
                case CompliancePackCellsDispositionType.RegularAllTime:
                    return true;
            }

            var compliancePackSupportedPrintingFormats = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
            if (compliancePackSupportedPrintingFormats == null)
            {
                return false;
            }

            var selectedPrintingType = SelectedCompliancePackType.Value.ToStandardDispensingOption().ToCompliancePackPrintingType();

            var isCellsLayoutOptionSupported = compliancePackSupportedPrintingFormats.CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == selectedPrintingType &&
                                                                         (cp.PrintingFormats & printingFormat) == printingFormat);


            // A JonesCells format blocks every option that reaches this point, FilledAZ15
            // included.
            var isJonesCellsLayoutOptions = SelectedCompliancePackFormat.HasValue && (SelectedCompliancePackFormat & CompliancePackPrintingFormat.JonesCells) == CompliancePackPrintingFormat.JonesCells;
            return isCellsLayoutOptionSupported && !isJonesCellsLayoutOptions;
        }

        public CompliancePackCellsDispositionType? SelectedCellsDispositionType
        {
            get => _selectedCellsDispositionType;
            set
            {
                // Acts only on change; apart from the completeness hook, it starts no further
                // cascade.
                if (_selectedCellsDispositionType != value)
                {
                    _selectedCellsDispositionType = value;
                    RaisePropertyChanged(() => SelectedCellsDispositionType);
                    CheckIsAllMandatoryInfoFilledOut();
                }
            }
        }

        /// <summary>
        /// When an administration type changes, when the selected disposition is Filled and the administration type changes
        /// to Pass, we select the "All Cells" disposition.
        /// </summary>
        private void RefreshCellDispositionType()
        {
            // The current choice is kept before the list is re-raised for the new administration
            // type.
            var currentSelectedCellsDispositionType = SelectedCellsDispositionType;
            RaisePropertyChanged(() => CompliancePackCellsDispositionTypeList);
            if (currentSelectedCellsDispositionType == CompliancePackCellsDispositionType.Filled
                && SelectedAdministrationType == AdministrationType.Pass)
            {
                SelectedCellsDispositionType = CompliancePackCellsDispositionType.RegularAllTime;
            }
            else
            {
                // Equal value, so the setter does nothing here; the rule below may still change
                // it.
                SelectedCellsDispositionType = currentSelectedCellsDispositionType;
            }

            // Second rule: unless the choice is FilledAZ15, any administration type other than
            // Pass forces Filled. RegularAllTime with Trough becomes Filled, Filled with Pass
            // becomes RegularAllTime, and FilledAZ15 with Trough is kept. A null administration
            // type also counts as not Pass.
            if (currentSelectedCellsDispositionType != CompliancePackCellsDispositionType.FilledAZ15
                && SelectedAdministrationType != AdministrationType.Pass)
            {
                SelectedCellsDispositionType = CompliancePackCellsDispositionType.Filled;
            }
        }

        /// <summary>
        /// Last list built by CompliancePackCellsDispositionTypeList; the Needed and Enable flags
        /// and the pack-type setter's default pick read it.
        /// </summary>
        protected ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CompliancePackCellsDispositionTypeCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>>();

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CompliancePackCellsDispositionTypeList
        {
            get
            {
                if (SelectedCompliancePackType.HasValue && SelectedCompliancePackType.Value.IsValidDispensingOption())
                {
                    var formats = EnumViewModel<CompliancePackCellsDispositionType>
                        .GetItems()
                        .Where(d => IsCellsLayoutOptionsSupported(d.Value));

                    // Sort order depends on administration: descending for Pass and ascending
                    // otherwise, so the default first entry differs between the two.
                    return CompliancePackCellsDispositionTypeCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>>(
                        SelectedAdministrationType == AdministrationType.Pass
                            ? formats.OrderByDescending(format => format.Value)
                            : formats.OrderBy(format => format.Value));
                }

                return CompliancePackCellsDispositionTypeCollection = new ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>>();
            }
        }

        #endregion Administration Type

        /// <summary>
        /// New collection on each read, holding positions 1 through NrOfJonesPerPage.
        /// </summary>
        public ObservableCollection<int> JonesStartingPointOptions => new ObservableCollection<int>(_jonesStartinPointOptions);

        /// <summary>
        /// Enabled only for the Jones pack type when a format list exists and no template is
        /// selected.
        /// </summary>
        public bool IsJonesStartingPointEnable =>
            SelectedCompliancePackType == CompliancePackType.Jones &&
            HasCompliancePackFormat &&
            !IsTemplateSelected;

        const int NrOfJonesPerPage = 6;
        const int JonesDefaultStartingPoint = 1;
        /// <summary>
        /// Enumerable.Range(1, 6) yields 1, 2, 3, 4, 5 and 6.
        /// </summary>
        readonly IEnumerable<int> _jonesStartinPointOptions = Enumerable.Range(1, NrOfJonesPerPage);
        private int? _jonesStartingPoint;

        public int? JonesStartingPoint
        {
            get => _jonesStartingPoint;

            set
            {
                // Acts only on change, then runs the completeness hook.
                if (_jonesStartingPoint != value)
                {
                    _jonesStartingPoint = value;
                    RaisePropertyChanged(() => JonesStartingPoint);
                    CheckIsAllMandatoryInfoFilledOut();
                }
            }
        }

        /// <summary>
        /// Starts at 7, the same value SetDefaultValues applies.
        /// </summary>
        private short? _daysCount = 7;
        public short? DaysCount
        {
            get
            {
                return _daysCount;
            }

            set
            {
                // No equality check: every assignment raises the change and reruns the
                // completeness hook.
                _daysCount = value;
                RaisePropertyChanged(() => DaysCount);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Taken when the instance is created; SetDefaultValues refreshes it to the current day.
        /// </summary>
        private DateTime? _startDate = DateTime.Today;
        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                // Like DaysCount, every assignment notifies and reruns the completeness hook, even
                // when the value is unchanged.
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
    }
}
