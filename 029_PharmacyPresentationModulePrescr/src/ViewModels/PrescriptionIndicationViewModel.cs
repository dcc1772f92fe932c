/*
 * Keeps up to five prescription indications in one shared list and shows each row through its own
 * set of properties: type, description, code, code id and code description, plus a code search
 * view model. The unsuffixed members are row 1 at index 0, and the R02 to R05 members are rows 2
 * to 5 at indices 1 to 4. CreateOrUpdateIndications is the only place the list is built or
 * replaced, and it pads the list with Other rows up to five whenever no replacement is passed.
 * SetPrescriptionIndicationData installs a clone of the context's indications, and Load then pads
 * the list, clears each search box and pushes every row's stored code through its
 * UpdateIndicationCode method; that method either writes the typed value code or asks the
 * controller to read the coded entry and fills the row in a callback. The type and description
 * setters and the search box handlers publish by calling AssignPrescriptionDataContext, which
 * raises an event carrying a copy of the list without its blank rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    ///     ViewModel component for the medicationOrder Indication of a medication order view.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionIndicationViewModel, IPrescriptionIndicationViewModel>))]
    public class PrescriptionIndicationViewModel : ContainerViewModel, IPrescriptionIndicationViewModel,
        IPersistenceService<PrescriptionServiceDataContract>
    {

        /// <summary>
        /// Wraps the injected factory, so the controller is only created on the first read of
        /// Controller. That first read comes from an UpdateIndicationCode method that has a
        /// non-empty code id to look up.
        /// </summary>
        private readonly Lazy<IPrescriptionIndicationController> _controller;

        /// <summary>
        /// Every remote code lookup for any row goes through this one controller instance, each row
        /// using its own ReadIndicationCode method and callback.
        /// </summary>
        private IPrescriptionIndicationController Controller => _controller.Value;

        /// <summary>
        /// One lazy search view model per row, each resolved on the first read of the matching
        /// IndicationCodeSearchViewModel property. That getter also subscribes the row's two
        /// handlers, so the Value of these fields is not read anywhere else.
        /// </summary>
        private readonly Lazy<IIndicationCodeSearchViewModel> _lazyIndicationCodeSearchViewModel;
        private readonly Lazy<IIndicationCodeSearchViewModel> _lazyIndicationCodeSearchViewModelR02;
        private readonly Lazy<IIndicationCodeSearchViewModel> _lazyIndicationCodeSearchViewModelR03;
        private readonly Lazy<IIndicationCodeSearchViewModel> _lazyIndicationCodeSearchViewModelR04;
        private readonly Lazy<IIndicationCodeSearchViewModel> _lazyIndicationCodeSearchViewModelR05;
        /// <summary>
        /// Serializes the lookups and replacement of PrescriptionIndications in CanSetDirtyFlag,
        /// GetIndicationFromIndex and CreateOrUpdateIndications. Only the list reference and
        /// indexing are covered: the fields of an entry handed back by those methods are written by
        /// callers after the lock has been released.
        /// </summary>
        private object _lockCreateIndications = new object();
        /// <summary>
        /// Apparently threads were writing data to the indications while other threads were reading the data.
        /// This locking mechanism means only 1 thread can read from or write to the indication at any given time.
        /// *mutex i.e. mutually exclusive*
        /// </summary>
        protected PrescriptionIndicationsDataContract PrescriptionIndications { get; set; }

        /// <summary>
        /// Builds nothing eagerly. The controller factory is wrapped in a Lazy, and
        /// GetViewModelFactory is called five times so that each row holds its own Lazy search view
        /// model.
        /// </summary>
        public PrescriptionIndicationViewModel(Func<IPrescriptionIndicationController> controller) : base(nameof(PrescriptionIndicationViewModel))
        {
            // Lazy with the default mode, so concurrent first reads of Controller still produce a
            // single call to the factory.
            _controller = new Lazy<IPrescriptionIndicationController>(controller);
            _lazyIndicationCodeSearchViewModel = GetViewModelFactory<IIndicationCodeSearchViewModel>();
            _lazyIndicationCodeSearchViewModelR02 = GetViewModelFactory<IIndicationCodeSearchViewModel>();
            _lazyIndicationCodeSearchViewModelR03 = GetViewModelFactory<IIndicationCodeSearchViewModel>();
            _lazyIndicationCodeSearchViewModelR04 = GetViewModelFactory<IIndicationCodeSearchViewModel>();
            _lazyIndicationCodeSearchViewModelR05 = GetViewModelFactory<IIndicationCodeSearchViewModel>();
        }

        /// <summary>
        ///     Gets the possible Indication Types.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "Resources cannot be evaluated at compile-time.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        private ObservableConcurrentCollection<EnumViewModel<IndicationTypeOption>> _indicationTypes;
        /// <summary>
        /// Built on the first read from the enum's items through IndicationTypeOptionConverter and
        /// then cached. Later language changes relabel this same collection rather than replacing
        /// it, so bindings keep the instance they hold.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<IndicationTypeOption>> IndicationTypes => _indicationTypes ?? (_indicationTypes = new ObservableConcurrentCollection<EnumViewModel<IndicationTypeOption>>(EnumViewModel<IndicationTypeOption>.GetItems(new IndicationTypeOptionConverter())));

        /// <inheritdoc />
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Lets the base class react to the culture first, then relabels the cached type
            // options.
            base.OnLanguageChange(culture);
            // Reading IndicationTypes here builds the collection if no binding has read it yet, so
            // the refresh always has a target.
            EnumViewModel<IndicationTypeOption>.RefreshLocalization(IndicationTypes, new IndicationTypeOptionConverter());
            // Notifies even though the instance is unchanged, so that bound lists reread the
            // localized labels.
            RaisePropertyChanged(() => IndicationTypes);
        }


        /// <summary>
        /// Read by each row's search string handler to decide whether a search box edit may flag
        /// the screen dirty. A null list gives false. If any one row has a UniqueId or a value
        /// code, it gives true: five rows with only row 3 holding value code "A" fail TrueForAll,
        /// so the result is true.
        /// </summary>
        public bool CanSetDirtyFlag
        {
            get
            {
                lock (_lockCreateIndications)
                {
                    // False while every row is untouched: no UniqueId and no value code. A freshly
                    // padded list of five Other rows therefore reports that it cannot set the dirty
                    // flag, so loading or clearing does not mark the screen as changed.
                    return
                    PrescriptionIndications != null &&
                    // ReSharper disable once UseNullPropagation
                    !(PrescriptionIndications.TrueForAll(pi => pi.UniqueId == Guid.Empty && string.IsNullOrEmpty(pi.IndicationValueCode)));
                }
            }
        }

        /// <summary>
        /// Besides the base flags, clears the search string dirty flag of all five search boxes.
        /// Reading each search box property creates and wires it if needed, and that first read
        /// also writes Guid.Empty into the row's IndicationCode when the list already exists.
        /// </summary>
        protected override void ClearDirtyFlags()
        {
            // Base flags are cleared first, so the search boxes are reset last even if their first
            // read triggers further property writes.
            base.ClearDirtyFlags();
            IndicationCodeSearchViewModel.ClearSearchStringDirtyFlag();
            IndicationCodeSearchViewModelR02.ClearSearchStringDirtyFlag();
            IndicationCodeSearchViewModelR03.ClearSearchStringDirtyFlag();
            IndicationCodeSearchViewModelR04.ClearSearchStringDirtyFlag();
            IndicationCodeSearchViewModelR05.ClearSearchStringDirtyFlag();
        }

        /// <summary>
        /// Required by IPersistenceService. The body is empty, so the passed contract is neither
        /// read nor changed here; indications leave this view model only through the event raised
        /// in AssignPrescriptionDataContext.
        /// </summary>
        public void AssignDataContext(ref PrescriptionServiceDataContract prescriptionServiceDataContract)
        {

        }

        /// <summary>
        /// Needs a non-null PrescriptionIndications, since Clone is called on it directly. Blank
        /// rows are removed from the clone, so the list bound to the view keeps its five rows.
        /// Example: five padded rows where only row 2 has a free description gives a published list
        /// of one row. A row whose type was set to Diagnosis but that has no code and no text is
        /// still removed.
        /// </summary>
        public void AssignPrescriptionDataContext()
        {

            var tmpPrescriptionIndications = (PrescriptionIndicationsDataContract)PrescriptionIndications.Clone();
            // A row counts as blank when its code id is null or Guid.Empty and its value code,
            // coded description and free description are all null or empty. IndicationType plays
            // no part in the test.
            tmpPrescriptionIndications.RemoveAll(pi => { return (pi.IndicationCode == null || pi.IndicationCode == Guid.Empty)
                                                 && string.IsNullOrEmpty(pi.IndicationValueCode)
                                                 && string.IsNullOrEmpty(pi.IndicationDescription)
                                                 && string.IsNullOrEmpty(pi.IndicationFreeDescription); });
            // The event carries the filtered clone rather than the live list, so removals made for
            // publishing never show up in this view model's rows.
            Raise(new PrescriptionIndicationEvent.UpdatePrescriptionDataContextEvent(this, tmpPrescriptionIndications));
        }

        /// <summary>
        /// Load sequence: deactivate and mark loading, clear dirty flags, replace or reset the
        /// list, run Load to push the rows into the search boxes, then reactivate. Flags are
        /// cleared before the list is replaced; on the first call the list is still null, so the
        /// CodeUniqueId writes made by the search box getters return without touching anything.
        /// </summary>
        public void SetPrescriptionIndicationData(Pharmacy.DataContract.Prescription.PrescriptionDataContext prescriptionDataContext)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            // Any missing link in the chain from the context down to PrescriptionIndications,
            // including a null context, falls through to the empty reset.
            if (prescriptionDataContext != null && prescriptionDataContext.DisDetail != null
                && prescriptionDataContext.DisDetail.DisSummary != null
                && prescriptionDataContext.DisDetail.DisSummary.PrescriptionIndications != null)
            {
                // Passes a clone, so edits made here do not reach the context's own list through
                // this reference. The replacement is not padded at this point: a context with two
                // indications leaves a two-row list until the next Load call pads it.
                CreateOrUpdateIndications(-1, (PrescriptionIndicationsDataContract)prescriptionDataContext.DisDetail.DisSummary.PrescriptionIndications.Clone());
            }
            else
            {
                // No indications in the context: start from five empty Other rows.
                CreateOrUpdateIndications(-1, null, true);
            }
            // Load pads the list to five and refills every row's search box from the rows just
            // installed.
            Load();
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Does not reload any rows. It only restores the saved dirty flags when a collection is
        /// given, then reactivates. A null collection leaves the flags as they are and still clears
        /// Loading.
        /// </summary>
        public void RefreshPrescriptionIndicationData(DirtyFlagCollectionDataContract dirtyFlagCollection)
        {
            if (dirtyFlagCollection != null)
            {
                RestoreDirtyFlags(dirtyFlagCollection);
            }
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Calls CreateOrUpdateIndications with -1 only for its padding side effect. After that
        /// every index from 0 to 4 exists, so the Code setters below always find a row.
        /// </summary>
        protected void Load()
        {
            ClearDirtyFlags();

            CreateOrUpdateIndications(-1);
            // An empty property name tells WPF bindings that every property changed, so all type
            // and description fields are reread from the padded list at once.
            RaisePropertyChanged(String.Empty);
            
            // Search texts and code descriptions are wiped before the codes are pushed back. A row
            // with no code id then shows only its value code, and a row whose lookup fails is left
            // empty by its callback.
            IndicationCodeSearchViewModel.SetSearchStringValue(string.Empty);
            IndicationCodeSearchViewModelR02.SetSearchStringValue(string.Empty);
            IndicationCodeSearchViewModelR03.SetSearchStringValue(string.Empty);
            IndicationCodeSearchViewModelR04.SetSearchStringValue(string.Empty);
            IndicationCodeSearchViewModelR05.SetSearchStringValue(string.Empty);
            CodeDescription = string.Empty;
            CodeDescriptionR02 = string.Empty;
            CodeDescriptionR03 = string.Empty;
            CodeDescriptionR04 = string.Empty;
            CodeDescriptionR05 = string.Empty;

            // The rows are read one by one through the locked lookup; the null checks below cover
            // a row that is missing, even though the list was just padded.
            var indication1 = GetIndicationFromIndex(0);
            var indication2 = GetIndicationFromIndex(1);
            var indication3 = GetIndicationFromIndex(2);
            var indication4 = GetIndicationFromIndex(3);
            var indication5 = GetIndicationFromIndex(4);

            // Rows without a code id are passed Guid.Empty, which sends UpdateIndicationCode down
            // the typed value-code path and skips the remote read.
            UpdateIndicationCode(indication1?.IndicationCode ?? Guid.Empty, indication1?.IndicationValueCode);
            UpdateIndicationCodeR02(indication2?.IndicationCode ?? Guid.Empty, indication2?.IndicationValueCode);
            UpdateIndicationCodeR03(indication3?.IndicationCode ?? Guid.Empty, indication3?.IndicationValueCode);
            UpdateIndicationCodeR04(indication4?.IndicationCode ?? Guid.Empty,indication4?.IndicationValueCode);
            UpdateIndicationCodeR05(indication5?.IndicationCode ?? Guid.Empty, indication5?.IndicationValueCode);
        }

        /// <summary>
        /// Returns null for a null list or for an index at or past the end of the list, so every
        /// per-row getter tolerates an unpadded or absent list.
        /// </summary>
        private PrescriptionIndicationDataContract GetIndicationFromIndex(int index)
        {
            lock (_lockCreateIndications)
            {
                if(PrescriptionIndications != null
                   && PrescriptionIndications.Count > index)
                {
                    return PrescriptionIndications[index];
                }
            }
            return null;
        }

        /// <summary>
        /// The free description wins over the coded description. A row with both of them empty, or
        /// no row at all, returns null.
        /// </summary>
        private String GetIndicationDescriptionText(int index)
        {
            var indication = GetIndicationFromIndex(index);
            if (indication != null)
            {
                if (!String.IsNullOrEmpty(indication.IndicationFreeDescription))
                {
                    return indication.IndicationFreeDescription;
                }
                if (!String.IsNullOrEmpty(indication.IndicationDescription))
                {
                    return indication.IndicationDescription;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the text to whichever description field is currently in use. Example: a row with
        /// free description "abc" set to "" stores "" in the free field, so the next edit, finding
        /// the free field empty, goes into IndicationDescription. The row must not be null: the
        /// callers pass the result of CreateOrUpdateIndications.
        /// </summary>
        private void SetIndicationDescriptionText(PrescriptionIndicationDataContract indication, string text)
        {
            if (!String.IsNullOrEmpty(indication.IndicationFreeDescription))
            {
                indication.IndicationFreeDescription = text;
            }
            else
            {
                indication.IndicationDescription = text;
            }
            // Publishes after every description edit, so the prescription context follows each
            // change as it is typed.
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// A Coded row is read through its type code: "SYMPT" and "ASSERTION" map to their options,
        /// and any other code, including "DX" or null, maps to medical diagnosis. A missing row and
        /// any type other than Coded or Symptom show as Other.
        /// </summary>
        private IndicationTypeOption GetIndicationTypeOption(int index)
        {
            var indication = GetIndicationFromIndex(index);
            if (indication != null)
            {
                switch (indication.IndicationType)
                {
                    case Pharmacy.DataContract.Prescription.Enum.IndicationType.Coded:
                        if (indication.IndicationTypeCode == "SYMPT")
                        {
                            return IndicationTypeOption.Symptom;
                        }
                        else if (indication.IndicationTypeCode == "ASSERTION")
                        {
                            return IndicationTypeOption.Assertion;
                        }

                        return IndicationTypeOption.Diagnosis;
                    // A row stored with IndicationType Symptom reads as Symptom. Choosing Symptom
                    // in the view instead stores Coded with type code "SYMPT", so a round trip
                    // changes the stored type while the shown option stays the same.
                    case Pharmacy.DataContract.Prescription.Enum.IndicationType.Symptom:
                        return IndicationTypeOption.Symptom;
                    default:
                        // Other, and any type not matched above, falls back to Other, which is
                        // also the type of every padding row.
                        return IndicationTypeOption.Other;
                }
            }

            return IndicationTypeOption.Other;
        }

        /// <summary>
        /// Every option other than Other is stored as Coded with a type code that
        /// GetIndicationTypeOption maps back to the same option. Other clears the type code. A value
        /// outside these four leaves the row as it was but still publishes.
        /// </summary>
        private void SetIndicationTypeOption(PrescriptionIndicationDataContract indication, IndicationTypeOption value)
        {
            // Each branch sets the type and type code together, so GetIndicationTypeOption reads
            // back the option that was chosen.
            switch (value)
            {
                case IndicationTypeOption.Diagnosis:
                    indication.IndicationType = Pharmacy.DataContract.Prescription.Enum.IndicationType.Coded;
                    indication.IndicationTypeCode = "DX";
                    break;
                case IndicationTypeOption.Assertion:
                    indication.IndicationType = Pharmacy.DataContract.Prescription.Enum.IndicationType.Coded;
                    indication.IndicationTypeCode = "ASSERTION";
                    break;
                case IndicationTypeOption.Symptom:
                    indication.IndicationType = Pharmacy.DataContract.Prescription.Enum.IndicationType.Coded;
                    indication.IndicationTypeCode = "SYMPT";
                    break;
                case IndicationTypeOption.Other:
                    indication.IndicationType = Pharmacy.DataContract.Prescription.Enum.IndicationType.Other;
                    indication.IndicationTypeCode = null;
                    break;
            }
            // Publishes even when the switch matched no case.
            AssignPrescriptionDataContext();
        }

        #region 1st Indication
        private IIndicationCodeSearchViewModel _indicationCodeSearchViewModel;
        /// <summary>
        /// Row 1 search box, created and wired once on the first read. Because this getter
        /// subscribes the handlers, every use of the search box, including ClearDirtyFlags and the
        /// Code setter, is safe to make before any other setup.
        /// </summary>
        public IIndicationCodeSearchViewModel IndicationCodeSearchViewModel
        {
            get
            {
                if (_indicationCodeSearchViewModel == null)
                {
                    _indicationCodeSearchViewModel = _lazyIndicationCodeSearchViewModel.Value;
                    _indicationCodeSearchViewModel.SearchResultChosenEvent += IndicationCodeSearchViewModelSearchResultChosenEvent;
                    
                    _indicationCodeSearchViewModel.SearchStringChangingEvent += IndicationSearchViewModelSearchStringChangingEvent;
                    // Starts the new search box with empty text before the row's code id is reset
                    // below.
                    _indicationCodeSearchViewModel.SetSearchStringValue(string.Empty);

                    // When the list already exists, this goes through
                    // CreateOrUpdateIndications(0): it pads the list to five and sets row 1's
                    // IndicationCode to Guid.Empty. When the list is null, the setter returns and
                    // nothing changes.
                    CodeUniqueId = Guid.Empty;
                }

                return _indicationCodeSearchViewModel;
            }
        }

        /// <summary>
        /// The getter maps row 1's stored type to an option. The setter is ignored until a list
        /// exists; after that it makes sure row 1 exists, stores and publishes the mapping, then
        /// notifies.
        /// </summary>
        public virtual IndicationTypeOption Type
        {
            get
            {
                return GetIndicationTypeOption(0);
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                // CreateOrUpdateIndications pads the list before returning index 0, so the row it
                // returns is never null here.
                var indication = CreateOrUpdateIndications(0);
                SetIndicationTypeOption(indication, value);
                RaisePropertyChanged(() => Type);
            }
        }

        /// <summary>
        /// Shows the free description when present, otherwise the coded description. The setter
        /// follows the same null-list guard as Type and publishes through
        /// SetIndicationDescriptionText.
        /// </summary>
        public virtual string Description
        {
            get => GetIndicationDescriptionText(0);
            [NotifyWhenDirty]
            set
            {
                if(PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(0);
                SetIndicationDescriptionText(indication, value);
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Fired when the user picks a result in row 1's search box. An empty choice is ignored.
        /// The chosen item's UniqueId is passed on together with the row's current value code, and
        /// a value that is not a ListItemDataContract becomes Guid.Empty, which keeps the typed
        /// value code.
        /// </summary>
        public void IndicationCodeSearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var indication = GetIndicationFromIndex(0);

            // Carried along so that the no-id path in UpdateIndicationCode can rewrite the row's
            // existing typed code instead of blanking it.
            var indicationValueCode = indication != null ? indication.IndicationValueCode : string.Empty;

            UpdateIndicationCode((e.Choice.Value as ListItemDataContract)?.UniqueId ?? Guid.Empty, indicationValueCode);
            // At this point CodeUniqueId has already stored the chosen id in the row, so the
            // published copy holds it even before the lookup callback fills in the code text.
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// Runs as row 1's search text changes. Text equal to Code is treated as no change and may
        /// not flag the screen dirty. Otherwise the row drops its code id, stores the text as its
        /// value code, loses the description, publishes, and then CanSetDirtyFlag decides. Example:
        /// typing "A" into empty padded rows gives true; erasing it back to "" gives false.
        /// </summary>
        private void IndicationSearchViewModelSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (e.NewValue != Code)
            {
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Code));
                // Clearing the id first means typed text always leaves the row uncoded until a
                // search result is chosen again.
                CodeUniqueId = Guid.Empty;
                Code = e.NewValue;
                CodeDescription = string.Empty;
                AssignPrescriptionDataContext();
                // Evaluated after the new text is stored, so it reflects the row state that
                // includes this edit.
                e.CanSetDirtyFlag = CanSetDirtyFlag;
                return;
            }
            e.CanSetDirtyFlag = false;
        }

        /// <summary>
        /// Null when row 1 does not exist. The setter returns when there is no list; otherwise it
        /// goes through CreateOrUpdateIndications(0), so unlike the rows 2 to 5 setters it pads the
        /// list and always writes.
        /// </summary>
        public Guid? CodeUniqueId
        {
            get
            {
                var indication = GetIndicationFromIndex(0);
                if (indication == null)
                    return null;
                return indication.IndicationCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }                        

                CreateOrUpdateIndications(0).IndicationCode = value;
            }
        }

        /// <summary>
        /// Sends the value to the search box and reads the box's SearchString back; a non-empty
        /// string there wins over the value passed in. The result is stored as the row's value
        /// code, and IndicationCode is set to null, so any write to Code drops the row's coded id.
        /// </summary>
        public virtual String Code
        {
            get
            {
                return _code;
            }
            set
            {
                IndicationCodeSearchViewModel.SetSearchStringValue(value);
                var newSearchStringValue = IndicationCodeSearchViewModel.SearchString;
                // If the search box reports a different non-empty string, that string is kept
                // instead of the one assigned; a null or empty search string keeps the assigned
                // value.
                _code = String.IsNullOrEmpty(newSearchStringValue) ? value : newSearchStringValue;
                // Through CreateOrUpdateIndications, so setting Code also creates and pads the
                // list when it does not exist yet.
                var Indication = CreateOrUpdateIndications(0);
                Indication.IndicationValueCode = _code;
                Indication.IndicationCode = null;
                RaisePropertyChanged(() => Code);
            }
        }

        private String _code;

        /// <summary>
        /// Held only in this field and never copied into the row, so the code description is shown
        /// in the view but is not part of what AssignPrescriptionDataContext publishes.
        /// </summary>
        public virtual String CodeDescription
        {
            get
            {
                return _codeDescription;
            }
            set
            {
                _codeDescription = value;
                RaisePropertyChanged(() => CodeDescription);
            }
        }

        private String _codeDescription;

        /// <summary>
        /// Two paths. The id is stored first; a null or empty id then writes the value code through
        /// Code and makes no remote call. Any other id is sent to the controller with the user's
        /// province and the third party id for the active province, and the row is filled in
        /// UpdateIndicationCodeCallback.
        /// </summary>
        private void UpdateIndicationCode(Guid? indicationCodeUniqueId, String indicationValueCode)
        {
            // prevents the file from being modified/refreshed
            IndicationCodeSearchViewModel.ClearSearchStringDirtyFlag();

            // Written before the branch, so on the remote path the row already holds the chosen id
            // while the lookup is pending.
            CodeUniqueId = indicationCodeUniqueId;
            // Null and Guid.Empty both mean there is no coded entry; the row keeps its typed code.
            if((indicationCodeUniqueId == Guid.Empty) || (indicationCodeUniqueId == null))
            {
                // The Code setter also sets IndicationCode to null, so a Guid.Empty written just
                // above ends up as null in the row.
                Code = indicationValueCode;
                return;
            }
            var request = new ReadIndicationCodeDataContract
            {
                IndicationCodeUniqueId = indicationCodeUniqueId.Value,
                Province = ViewModelFactory.UserContextManager.Current.Province,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince)
            };
            // Rows 2 to 5 use ReadIndicationCode2 to ReadIndicationCode5, each with its own
            // callback, so every result returns to the row that asked for it.
            Controller.ReadIndicationCode(request, UpdateIndicationCodeCallback);
        }

        /// <summary>
        /// A null result blanks the code and its description. The Code setter stores "" as the
        /// value code and nulls the id, so the row then reads as blank and is removed when
        /// published.
        /// </summary>
        private void UpdateIndicationCodeCallback(IndicationCodeDataContract indicationCode)
        {
            if (indicationCode == null)
            {
                // Unable to retrieve the indication code. Reset to initial values.
                Code = string.Empty;
                CodeDescription = string.Empty;
            }
            else
            {
                // Code is set first because its setter nulls IndicationCode; the id is restored
                // afterwards.
                Code = indicationCode.Code;
                CodeDescription = indicationCode.Description;
                // Must stay after the Code assignment, otherwise the row would end up with a null
                // code id despite a successful lookup.
                CodeUniqueId = indicationCode.IndicationCodeUniqueId;
            }
        }

        #endregion
        #region 2nd Indication

        private IIndicationCodeSearchViewModel _indicationCodeSearchViewModelR02;
        /// <summary>
        /// Row 2 search box, wired the same way as row 1 at index 1.
        /// </summary>
        public IIndicationCodeSearchViewModel IndicationCodeSearchViewModelR02
        {
            get
            {
                if (_indicationCodeSearchViewModelR02 == null)
                {
                    _indicationCodeSearchViewModelR02 = _lazyIndicationCodeSearchViewModelR02.Value;
                    _indicationCodeSearchViewModelR02.SearchResultChosenEvent += IndicationCodeSearchViewModelR02SearchResultChosenEvent;
                    _indicationCodeSearchViewModelR02.SearchStringChangingEvent += IndicationSearchViewModelR02SearchStringChangingEvent;
                    _indicationCodeSearchViewModelR02.SetSearchStringValue(string.Empty);

                    // CodeUniqueIdR02 only writes into an existing row and never creates or pads
                    // the list, unlike row 1's setter.
                    CodeUniqueIdR02 = Guid.Empty;
                }

                return _indicationCodeSearchViewModelR02;
            }
        }

        /// <summary>
        /// Row 2 type, read from and written to index 1. The setter pads the list through
        /// CreateOrUpdateIndications(1) before mapping the option.
        /// </summary>
        public virtual IndicationTypeOption TypeR02
        {
            get
            {
                return GetIndicationTypeOption(1);
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(1);
                SetIndicationTypeOption(indication, value);
                RaisePropertyChanged(() => TypeR02);
            }
        }

        /// <summary>
        /// Row 2 description, with the free text preferred on read and the same field choice on
        /// write as row 1.
        /// </summary>
        public virtual string DescriptionR02
        {
            get => GetIndicationDescriptionText(1);
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(1);
                SetIndicationDescriptionText(indication, value);
                RaisePropertyChanged(() => DescriptionR02);
            }
        }

        /// <summary>
        /// Row 2 choice handler: ignores an empty choice, passes the chosen id with row 2's value
        /// code, then publishes.
        /// </summary>
        public void IndicationCodeSearchViewModelR02SearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var indication = GetIndicationFromIndex(1);
            var indicationValueCode = indication != null ? indication.IndicationValueCode : string.Empty;

            UpdateIndicationCodeR02((e.Choice.Value as ListItemDataContract)?.UniqueId ?? Guid.Empty, indicationValueCode);
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// Row 2 search text handler with the same rules as row 1: unchanged text may not flag the
        /// screen dirty, and changed text becomes the value code with the id and description
        /// cleared.
        /// </summary>
        private void IndicationSearchViewModelR02SearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (e.NewValue != CodeR02)
            {
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CodeR02));
                CodeUniqueIdR02 = Guid.Empty;
                CodeR02 = e.NewValue;
                CodeDescriptionR02 = string.Empty;
                AssignPrescriptionDataContext();
                e.CanSetDirtyFlag = CanSetDirtyFlag;
                return;
            }
            e.CanSetDirtyFlag = false;
        }

        /// <summary>
        /// Null when index 1 is missing. The setter does nothing without a list or without a second
        /// row, so it never pads.
        /// </summary>
        public Guid? CodeUniqueIdR02
        {
            get
            {
                var indication = GetIndicationFromIndex(1);
                if (indication == null)
                    return null;
                return indication.IndicationCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = GetIndicationFromIndex(1);
                if (indication != null)
                {
                    indication.IndicationCode = value;
                }
            }
        }

        /// <summary>
        /// Row 2 code, kept in step with its search box. Writing it nulls row 2's IndicationCode
        /// and pads the list through CreateOrUpdateIndications(1).
        /// </summary>
        public virtual String CodeR02
        {
            get
            {
                return _codeR02;
            }
            set
            {
                IndicationCodeSearchViewModelR02.SetSearchStringValue(value);
                var newSearchStringValue = IndicationCodeSearchViewModelR02.SearchString;
                _codeR02 = String.IsNullOrEmpty(newSearchStringValue) ? value : newSearchStringValue;
                var Indication = CreateOrUpdateIndications(1);
                Indication.IndicationValueCode = _codeR02;
                Indication.IndicationCode = null;
                RaisePropertyChanged(() => CodeR02);
            }
        }

        private String _codeR02;

        /// <summary>
        /// Display-only text for row 2, not stored in the row and not published.
        /// </summary>
        public virtual String CodeDescriptionR02
        {
            get
            {
                return _codeDescriptionR02;
            }
            set
            {
                _codeDescriptionR02 = value;
                RaisePropertyChanged(() => CodeDescriptionR02);
            }
        }

        private String _codeDescriptionR02;

        /// <summary>
        /// Row 2 version of UpdateIndicationCode: a null or empty id writes the value code, and any
        /// other id is looked up through ReadIndicationCode2.
        /// </summary>
        private void UpdateIndicationCodeR02(Guid? indicationCodeUniqueId, String indicationValueCode)
        {
            // prevents the file from being modified/refreshed
            IndicationCodeSearchViewModelR02.ClearSearchStringDirtyFlag();

            CodeUniqueIdR02 = indicationCodeUniqueId;
            if ((indicationCodeUniqueId == Guid.Empty) || (indicationCodeUniqueId == null))
            {
                CodeR02 = indicationValueCode;
                return;
            }
            var request = new ReadIndicationCodeDataContract
            {
                IndicationCodeUniqueId = indicationCodeUniqueId.Value,
                Province = ViewModelFactory.UserContextManager.Current.Province,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince)
            };
            Controller.ReadIndicationCode2(request, UpdateIndicationCodeR02Callback);
        }

        /// <summary>
        /// Row 2 callback: blanks row 2 on a null result, otherwise sets the code, then the
        /// description, then the id last so it survives the Code setter.
        /// </summary>
        private void UpdateIndicationCodeR02Callback(IndicationCodeDataContract indicationCode)
        {
            if (indicationCode == null)
            {
                // Unable to retrieve the indication code. Reset to initial values.
                CodeR02 = string.Empty;
                CodeDescriptionR02 = string.Empty;
            }
            else
            {
                CodeR02 = indicationCode.Code;
                CodeDescriptionR02 = indicationCode.Description;
                CodeUniqueIdR02 = indicationCode.IndicationCodeUniqueId;
            }
        }
        #endregion
        #region 3rd Indication
        private IIndicationCodeSearchViewModel _indicationCodeSearchViewModelR03;
        /// <summary>
        /// Row 3 search box at index 2; its first read sets CodeUniqueIdR03 to Guid.Empty only when
        /// a third row already exists.
        /// </summary>
        public IIndicationCodeSearchViewModel IndicationCodeSearchViewModelR03
        {
            get
            {
                if (_indicationCodeSearchViewModelR03 == null)
                {
                    _indicationCodeSearchViewModelR03 = _lazyIndicationCodeSearchViewModelR03.Value;
                    _indicationCodeSearchViewModelR03.SearchResultChosenEvent += IndicationCodeSearchViewModelR03SearchResultChosenEvent;
                    _indicationCodeSearchViewModelR03.SearchStringChangingEvent += IndicationSearchViewModelR03SearchStringChangingEvent;
                    _indicationCodeSearchViewModelR03.SetSearchStringValue(string.Empty);

                    CodeUniqueIdR03 = Guid.Empty;
                }

                return _indicationCodeSearchViewModelR03;
            }
        }

        /// <summary>
        /// Row 3 type at index 2, read through GetIndicationTypeOption and written only once a list
        /// exists.
        /// </summary>
        public virtual IndicationTypeOption TypeR03
        {
            get
            {
                return GetIndicationTypeOption(2);
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(2);
                SetIndicationTypeOption(indication, value);
                RaisePropertyChanged(() => TypeR03);
            }
        }

        /// <summary>
        /// Row 3 description at index 2, following the same free-then-coded rule as the other rows.
        /// </summary>
        public virtual string DescriptionR03
        {
            get => GetIndicationDescriptionText(2);
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(2);
                SetIndicationDescriptionText(indication, value);
                RaisePropertyChanged(() => DescriptionR03);
            }
        }

        /// <summary>
        /// Row 3 choice handler; the choice is cast once, giving the same id as the inline cast
        /// used by the other rows.
        /// </summary>
        public void IndicationCodeSearchViewModelR03SearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }
            var choice = (e.Choice.Value as ListItemDataContract);
            var indication = GetIndicationFromIndex(2);

            var indicationValueCode = indication != null ? indication.IndicationValueCode : string.Empty;

            UpdateIndicationCodeR03(choice?.UniqueId ?? Guid.Empty, indicationValueCode);
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// Row 3 search text handler; CanSetDirtyFlag looks at all five rows, not only row 3.
        /// </summary>
        private void IndicationSearchViewModelR03SearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (e.NewValue != CodeR03)
            {
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CodeR03));
                CodeUniqueIdR03 = Guid.Empty;
                CodeR03 = e.NewValue;
                CodeDescriptionR03 = string.Empty;
                AssignPrescriptionDataContext();
                e.CanSetDirtyFlag = CanSetDirtyFlag;
                return;
            }
            e.CanSetDirtyFlag = false;
        }

        /// <summary>
        /// Row 3 code id at index 2; the setter writes only into an existing third row.
        /// </summary>
        public Guid? CodeUniqueIdR03
        {
            get
            {
                var indication = GetIndicationFromIndex(2);
                if (indication == null)
                    return null;
                return indication.IndicationCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = GetIndicationFromIndex(2);
                if (indication != null)
                {
                    indication.IndicationCode = value;
                }
            }
        }

        /// <summary>
        /// Row 3 code; the search box's SearchString overrides the assigned value when it is
        /// non-empty, and IndicationCode is set to null.
        /// </summary>
        public virtual String CodeR03
        {
            get
            {
                return _codeR03;
            }
            set
            {
                IndicationCodeSearchViewModelR03.SetSearchStringValue(value);
                var newSearchStringValue = IndicationCodeSearchViewModelR03.SearchString;
                _codeR03 = String.IsNullOrEmpty(newSearchStringValue) ? value : newSearchStringValue;
                var Indication = CreateOrUpdateIndications(2);
                Indication.IndicationValueCode = _codeR03;
                Indication.IndicationCode = null;
                RaisePropertyChanged(() => CodeR03);
            }
        }

        private String _codeR03;

        /// <summary>
        /// Display-only description for row 3's coded entry.
        /// </summary>
        public virtual String CodeDescriptionR03
        {
            get
            {
                return _codeDescriptionR03;
            }
            set
            {
                _codeDescriptionR03 = value;
                RaisePropertyChanged(() => CodeDescriptionR03);
            }
        }

        private String _codeDescriptionR03;

        /// <summary>
        /// Row 3 lookup through ReadIndicationCode3, or the value-code path when the id is null or
        /// empty.
        /// </summary>
        private void UpdateIndicationCodeR03(Guid? indicationCodeUniqueId, String indicationValueCode)
        {
            // prevents the file from being modified/refreshed
            IndicationCodeSearchViewModelR03.ClearSearchStringDirtyFlag();

            CodeUniqueIdR03 = indicationCodeUniqueId;
            if ((indicationCodeUniqueId == Guid.Empty) || (indicationCodeUniqueId == null))
            {
                CodeR03 = indicationValueCode;
                return;
            }
            var request = new ReadIndicationCodeDataContract
            {
                IndicationCodeUniqueId = indicationCodeUniqueId.Value,
                Province = ViewModelFactory.UserContextManager.Current.Province,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince)
            };
            Controller.ReadIndicationCode3(request, UpdateIndicationCodeR03Callback);
        }

        /// <summary>
        /// Row 3 callback, keeping the order in which the id is set after Code.
        /// </summary>
        private void UpdateIndicationCodeR03Callback(IndicationCodeDataContract indicationCode)
        {
            if (indicationCode == null)
            {
                // Unable to retrieve the indication code. Reset to initial values.
                CodeR03 = string.Empty;
                CodeDescriptionR03 = string.Empty;
            }
            else
            {
                CodeR03 = indicationCode.Code;
                CodeDescriptionR03 = indicationCode.Description;
                CodeUniqueIdR03 = indicationCode.IndicationCodeUniqueId;
            }
        }

        #endregion
        #region 4th Indication

        private IIndicationCodeSearchViewModel _indicationCodeSearchViewModelR04;
        /// <summary>
        /// Row 4 search box at index 3, created and subscribed once.
        /// </summary>
        public IIndicationCodeSearchViewModel IndicationCodeSearchViewModelR04
        {
            get
            {
                if (_indicationCodeSearchViewModelR04 == null)
                {
                    _indicationCodeSearchViewModelR04 = _lazyIndicationCodeSearchViewModelR04.Value;
                    _indicationCodeSearchViewModelR04.SearchResultChosenEvent += IndicationCodeSearchViewModelR04SearchResultChosenEvent;
                    _indicationCodeSearchViewModelR04.SearchStringChangingEvent += IndicationSearchViewModelR04SearchStringChangingEvent;
                    _indicationCodeSearchViewModelR04.SetSearchStringValue(string.Empty);

                    CodeUniqueIdR04 = Guid.Empty;
                }

                return _indicationCodeSearchViewModelR04;
            }
        }

        /// <summary>
        /// Row 4 type at index 3; the setter goes through CreateOrUpdateIndications(3), so the list
        /// is padded before the type is stored.
        /// </summary>
        public virtual IndicationTypeOption TypeR04
        {
            get
            {
                return GetIndicationTypeOption(3);
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(3);
                SetIndicationTypeOption(indication, value);
                RaisePropertyChanged(() => TypeR04);
            }
        }

        /// <summary>
        /// Row 4 description at index 3; writing it publishes straight away.
        /// </summary>
        public virtual string DescriptionR04
        {
            get => GetIndicationDescriptionText(3);
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(3);
                SetIndicationDescriptionText(indication, value);
                RaisePropertyChanged(() => DescriptionR04);
            }
        }

        /// <summary>
        /// Row 4 choice handler; a choice that is not a ListItemDataContract keeps row 4's typed
        /// value code.
        /// </summary>
        public void IndicationCodeSearchViewModelR04SearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }
            var indication = GetIndicationFromIndex(3);

            var indicationValueCode = indication != null ? indication.IndicationValueCode : string.Empty;

            UpdateIndicationCodeR04((e.Choice.Value as ListItemDataContract)?.UniqueId ?? Guid.Empty, indicationValueCode);
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// Row 4 search text handler; Code is marked dirty through HandleDirtyFlag before the row
        /// is changed.
        /// </summary>
        private void IndicationSearchViewModelR04SearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (e.NewValue != CodeR04)
            {
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CodeR04));
                CodeUniqueIdR04 = Guid.Empty;
                CodeR04 = e.NewValue;
                CodeDescriptionR04 = string.Empty;
                AssignPrescriptionDataContext();
                e.CanSetDirtyFlag = CanSetDirtyFlag;
                return;
            }
            e.CanSetDirtyFlag = false;
        }

        /// <summary>
        /// Row 4 code id at index 3, null when the fourth row is missing.
        /// </summary>
        public Guid? CodeUniqueIdR04
        {
            get
            {
                var indication = GetIndicationFromIndex(3);
                if (indication == null)
                    return null;
                return indication.IndicationCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = GetIndicationFromIndex(3);
                if (indication != null)
                {
                    indication.IndicationCode = value;
                }
            }
        }

        /// <summary>
        /// Row 4 code, written to index 3 as the value code with the coded id cleared.
        /// </summary>
        public virtual String CodeR04
        {
            get
            {
                return _codeR04;
            }
            set
            {
                IndicationCodeSearchViewModelR04.SetSearchStringValue(value);
                var newSearchStringValue = IndicationCodeSearchViewModelR04.SearchString;
                _codeR04 = String.IsNullOrEmpty(newSearchStringValue) ? value : newSearchStringValue;
                var indication = CreateOrUpdateIndications(3);
                indication.IndicationValueCode = _codeR04;
                indication.IndicationCode = null;
                RaisePropertyChanged(() => CodeR04);
            }
        }

        private String _codeR04;

        /// <summary>
        /// Display-only description for row 4, cleared by Load and by typed edits.
        /// </summary>
        public virtual String CodeDescriptionR04
        {
            get
            {
                return _codeDescriptionR04;
            }
            set
            {
                _codeDescriptionR04 = value;
                RaisePropertyChanged(() => CodeDescriptionR04);
            }
        }

        private String _codeDescriptionR04;

        /// <summary>
        /// Row 4 lookup through ReadIndicationCode4 when a non-empty id is given.
        /// </summary>
        private void UpdateIndicationCodeR04(Guid? indicationCodeUniqueId, String indicationValueCode)
        {
            // prevents the file from being modified/refreshed
            IndicationCodeSearchViewModelR04.ClearSearchStringDirtyFlag();

            CodeUniqueIdR04 = indicationCodeUniqueId;
            if ((indicationCodeUniqueId == Guid.Empty) || (indicationCodeUniqueId == null))
            {
                CodeR04 = indicationValueCode;
                return;
            }
            var request = new ReadIndicationCodeDataContract
            {
                IndicationCodeUniqueId = indicationCodeUniqueId.Value,
                Province = ViewModelFactory.UserContextManager.Current.Province,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince)
            };
            Controller.ReadIndicationCode4(request, UpdateIndicationCodeR04Callback);
        }

        /// <summary>
        /// Row 4 callback; the id is restored last because setting CodeR04 nulls it.
        /// </summary>
        private void UpdateIndicationCodeR04Callback(IndicationCodeDataContract indicationCode)
        {
            if (indicationCode == null)
            {
                // Unable to retrieve the indication code. Reset to initial values.
                CodeR04 = string.Empty;
                CodeDescriptionR04 = string.Empty;
            }
            else
            {
                CodeR04 = indicationCode.Code;
                CodeDescriptionR04 = indicationCode.Description;
                CodeUniqueIdR04 = indicationCode.IndicationCodeUniqueId;
            }
        }

        #endregion
        #region 5th Indication
        private IIndicationCodeSearchViewModel _indicationCodeSearchViewModelR05;
        /// <summary>
        /// Row 5 search box at index 4, the last of the five.
        /// </summary>
        public IIndicationCodeSearchViewModel IndicationCodeSearchViewModelR05
        {
            get
            {
                if (_indicationCodeSearchViewModelR05 == null)
                {
                    _indicationCodeSearchViewModelR05 = _lazyIndicationCodeSearchViewModelR05.Value;
                    _indicationCodeSearchViewModelR05.SearchResultChosenEvent += IndicationCodeSearchViewModelR05SearchResultChosenEvent;
                    _indicationCodeSearchViewModelR05.SearchStringChangingEvent += IndicationSearchViewModelR05SearchStringChangingEvent;
                    _indicationCodeSearchViewModelR05.SetSearchStringValue(string.Empty);

                    CodeUniqueIdR05 = Guid.Empty;
                }

                return _indicationCodeSearchViewModelR05;
            }
        }


        /// <summary>
        /// Row 5 type at index 4; index 4 is the last row that padding guarantees.
        /// </summary>
        public virtual IndicationTypeOption TypeR05
        {
            get
            {
                return GetIndicationTypeOption(4);
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(4);
                SetIndicationTypeOption(indication, value);
                RaisePropertyChanged(() => TypeR05);
            }
        }

        /// <summary>
        /// Row 5 description at index 4, published on every edit.
        /// </summary>
        public virtual string DescriptionR05
        {
            get => GetIndicationDescriptionText(4);
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = CreateOrUpdateIndications(4);
                SetIndicationDescriptionText(indication, value);
                RaisePropertyChanged(() => DescriptionR05);
            }
        }

        /// <summary>
        /// Row 5 choice handler, publishing after the lookup has been started.
        /// </summary>
        public void IndicationCodeSearchViewModelR05SearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }
            var indication = GetIndicationFromIndex(4);
            var indicationValueCode = indication != null ? indication.IndicationValueCode : string.Empty;
            UpdateIndicationCodeR05((e.Choice.Value as ListItemDataContract)?.UniqueId ?? Guid.Empty, indicationValueCode);
            AssignPrescriptionDataContext();
        }

        /// <summary>
        /// Row 5 search text handler; unchanged text sets CanSetDirtyFlag to false.
        /// </summary>
        private void IndicationSearchViewModelR05SearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (e.NewValue != CodeR05)
            {
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CodeR05));
                CodeUniqueIdR05 = Guid.Empty;
                CodeR05 = e.NewValue;
                CodeDescriptionR05 = string.Empty;
                AssignPrescriptionDataContext();
                e.CanSetDirtyFlag = CanSetDirtyFlag;
                return;
            }
            e.CanSetDirtyFlag = false;
        }

        /// <summary>
        /// Row 5 code id at index 4; the setter writes only into an existing fifth row.
        /// </summary>
        public Guid? CodeUniqueIdR05
        {
            get
            {
                var indication = GetIndicationFromIndex(4);
                if (indication == null)
                    return null;
                return indication.IndicationCode;
            }
            [NotifyWhenDirty]
            set
            {
                if (PrescriptionIndications == null)
                {
                    return;
                }
                var indication = GetIndicationFromIndex(4);
                if (indication != null)
                { 
                    indication.IndicationCode = value;
                }
            }
        }

        /// <summary>
        /// Row 5 code, written into index 4 with IndicationCode nulled.
        /// </summary>
        public virtual String CodeR05
        {
            get
            {
                return _codeR05;
            }
            set
            {
                IndicationCodeSearchViewModelR05.SetSearchStringValue(value);
                var newSearchStringValue = IndicationCodeSearchViewModelR05.SearchString;
                _codeR05 = string.IsNullOrEmpty(newSearchStringValue) ? value : newSearchStringValue;
                var indication = CreateOrUpdateIndications(4);
                indication.IndicationValueCode = _codeR05;
                indication.IndicationCode = null;
                RaisePropertyChanged(() => CodeR05);
            }
        }

        private String _codeR05;

        /// <summary>
        /// Display-only description for row 5's coded entry.
        /// </summary>
        public virtual String CodeDescriptionR05
        {
            get
            {
                return _codeDescriptionR05;
            }
            set
            {
                _codeDescriptionR05 = value;
                RaisePropertyChanged(() => CodeDescriptionR05);
            }
        }

        private String _codeDescriptionR05;

        /// <summary>
        /// Row 5 lookup through ReadIndicationCode5, with the value-code path for a null or empty
        /// id.
        /// </summary>
        private void UpdateIndicationCodeR05(Guid? indicationCodeUniqueId, String indicationValueCode)
        {
            // prevents the file from being modified/refreshed
            IndicationCodeSearchViewModelR05.ClearSearchStringDirtyFlag();

            CodeUniqueIdR05 = indicationCodeUniqueId;
            if ((indicationCodeUniqueId == Guid.Empty) || (indicationCodeUniqueId == null))
            {
                CodeR05 = indicationValueCode;
                return;
            }
            var request = new ReadIndicationCodeDataContract
            {
                IndicationCodeUniqueId = indicationCodeUniqueId.Value,
                Province = ViewModelFactory.UserContextManager.Current.Province,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince)
            };
            Controller.ReadIndicationCode5(request, UpdateIndicationCodeR05Callback);
        }

        /// <summary>
        /// Row 5 callback; a null result blanks the row's code text and description.
        /// </summary>
        private void UpdateIndicationCodeR05Callback(IndicationCodeDataContract indicationCode)
        {
            if (indicationCode == null)
            {
                // Unable to retrieve the indication code. Reset to initial values.
                CodeR05 = string.Empty;
                CodeDescriptionR05 = string.Empty;
            }
            else
            {
                CodeR05 = indicationCode.Code;
                CodeDescriptionR05 = indicationCode.Description;
                CodeUniqueIdR05 = indicationCode.IndicationCodeUniqueId;
            }
        }

        #endregion
        /// <summary>
        /// Sole place the indication list is created or replaced; runs under the lock. A non-null
        /// newIndications replaces the list as given, with no padding to five. Otherwise the list
        /// is padded with Other entries up to five, so for a list of 2, entries 2 to 4 are added.
        /// Returns the entry at returnIndex, or null when returnIndex is -1 or past the end, so
        /// callers that index into the result need a padded list.
        /// </summary>
        private PrescriptionIndicationDataContract CreateOrUpdateIndications(int returnIndex,
            PrescriptionIndicationsDataContract newIndications = null, bool clearIndications = false)
        {
            // Both the replacement and the padding happen under this lock, so
            // GetIndicationFromIndex never sees a list that is only partly replaced.
            lock (_lockCreateIndications)
            {
                // clearIndications starts a new empty list even when one exists; with no
                // newIndications it is then padded to five Other entries.
                if(PrescriptionIndications == null || clearIndications)
                {
                    PrescriptionIndications = new PrescriptionIndicationsDataContract();
                }

                if(newIndications != null)
                { 
                    // The given object becomes the live list without being copied.
                    // SetPrescriptionIndicationData passes a clone, so edits here do not reach the
                    // context's own list through this reference.
                    PrescriptionIndications = newIndications;
                }
                else
                {
                    // Adds rows only up to a count of five; a longer list keeps every row it has,
                    // and nothing here shortens it.
                    for(int i = PrescriptionIndications.Count; i < 5; ++i)
                    {
                        // Initialize empty Indication.
                        PrescriptionIndications.Add(new PrescriptionIndicationDataContract{IndicationType = Pharmacy.DataContract.Prescription.Enum.IndicationType.Other});
                    }

                }

                // The row is read inside the lock, but the caller changes its fields after the
                // lock has been released.
                if(returnIndex > -1 && returnIndex < PrescriptionIndications.Count)
                { 
                    return PrescriptionIndications[returnIndex];
                }
            }
            
            // Reached for returnIndex -1 or an index past the end, and returns null.
            return default(PrescriptionIndicationDataContract);
        }
        /// <summary>
        /// Gets if the component is visible in view.
        /// </summary>
        public bool IndicationsVisibility
        {
            // Computed on every read from the application context, and true only when the
            // Saskatchewan DIS province is activated. No change notification is raised for it in
            // this class.
            get
            {
                return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Saskatchewan);
            }
        }
        

        /// <summary>
        /// Starts true; the setter always raises a change notification, even when the value is
        /// unchanged.
        /// </summary>
        private bool isEditionMode = true;
        public bool IsEditionMode
        {
            get
            {
                return isEditionMode;
            }
            set
            {
                isEditionMode = value;
                RaisePropertyChanged(() => IsEditionMode);
            }
        }
        /// <summary>
        ///    Checks if navigation is for this view viewModel
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always throws, naming this type and the request type, so navigation by request never
            // reaches this view model; it is filled through SetPrescriptionIndicationData instead.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        ///    Perform tasks when the main screen is navigated to
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always throws the same exception as IsNavigationTarget; no navigation result is ever
            // returned.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }
}
