/*
 * Wraps a pair of observations, one from each side of a comparison, as a row of a differences
 * list. It exposes short and extended display text for each side and a local selection that the
 * user can toggle. All text is built once in the constructor, so later changes to the observations
 * are not reflected. Changes to Selection are passed to the owning observation sync view model
 * before property-change events are raised, so the owner can react to each row's choice.
 */
using System;
using System.Text;

using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ObservationDifferenceItemViewModel : BaseViewModel, IDifferenceItemViewModel<ObservationDataContract>
    {
        #region Fields

        private readonly ObservationDataContract _source;
        private readonly ObservationDataContract _destination;
        private CompareSelectionChoice _selection;
        IPatientSyncDisObservationViewModel _patientSyncDisObservationViewModel ;

        #endregion

        #region Constructors

        public ObservationDifferenceItemViewModel(ObservationDataContract source, ObservationDataContract destination, DifferenceDisplayMode displayMode, IPatientSyncDisObservationViewModel patientSyncDisObservationViewModel)
        {
            // At least one side must exist; a single null side is allowed and is shown as empty
            // text.
            if (source == null && destination == null)
            {
                throw new ArgumentException("Source and destination observation items cannot both be null.");
            }

            _source = source;
            _destination = destination;
            SourceItem = GetStringFormattedItem(source);
            DestinationItem = GetStringFormattedItem(destination);
            // The owner is assigned only after this line, so setting the initial selection never
            // calls OnSelectionChanged on it.
            Selection = CompareSelectionChoice.None;
            DisplayMode = displayMode;
            this._patientSyncDisObservationViewModel = patientSyncDisObservationViewModel;
            SourceExtendedItem = GetStringExtendedItem(source);
            DestinationExtendedItem = GetStringExtendedItem(destination);
        }

        #endregion

        #region Properties

        public string SourceItem { get; set; }

        public string SourceExtendedItem { get; set; }

        public string DestinationItem { get; set; }

        public string DestinationExtendedItem { get; set; }

        private DifferenceDisplayMode DisplayMode { get; set; }

        public CompareSelectionChoice Selection
        {
            get { return _selection; }
            set
            {
                // Reassigning the same choice is ignored, so the owner is notified and events are
                // raised only on a real change.
                if (_selection == value)
                {
                    return;
                }

                _selection = value;

                if (_patientSyncDisObservationViewModel != null)
                {
                    _patientSyncDisObservationViewModel.OnSelectionChanged();
                }

                // LocalChecked is derived from Selection, so it must be announced again whenever
                // Selection changes.
                RaisePropertyChanged(() => Selection);
                RaisePropertyChanged(() => LocalChecked);
            }
        }

        public bool LocalChecked
        {
            get { return Selection == CompareSelectionChoice.Local; }
            // Unchecking always resets the selection to None, whatever choice was held before.
            set { Selection = value ? CompareSelectionChoice.Local : CompareSelectionChoice.None; }
        }

        public bool LocalCheckVisibility
        {
            // The local checkbox is offered only when a source observation exists and the display
            // mode is not display-only.
            get { return (Source != null && DisplayMode != DifferenceDisplayMode.DisplayOnly); }
        }

        #endregion

        #region Methods

        private static string GetStringFormattedItem(ObservationDataContract observationItem)
        {
            if (observationItem == null)
            {
                return string.Empty;
            }

            var description = string.Empty;
            // Builds "type - value unit"; for example, a type text of Weight, a value of 70 and a
            // unit text of kg give "Weight - 70 kg".
            description += observationItem.Type.GetLocalizedText();
            description += " - " + observationItem.Value;
            description += " " + ObservationUnitConverter.GetLocalizeText(observationItem.Unit);
            return description;
        }

        private static string GetStringExtendedItem(ObservationDataContract observationItem)
        {
            if (observationItem == null)
            {
                return string.Empty;
            }

            var description = new StringBuilder();
            // The resource string is used as a format with the short date as its single argument,
            // and a line break is appended after it.
            description.AppendFormat(Resources.ClinicalInformationDifferenceItemViewModel.ActiveDate, observationItem.ActiveDate.ToShortDateString());            
            description.AppendLine();

            return description.ToString();
        }
        #endregion

        #region Implementation of IDifferenceItemViewModel<ObservationDataContract>

        public ObservationDataContract Source
        {
            get { return _source; }
        }

        public ObservationDataContract Destination
        {
            get { return _destination; }
        }

        public bool RemoteChecked { get; set; }

        #endregion
    }
}
