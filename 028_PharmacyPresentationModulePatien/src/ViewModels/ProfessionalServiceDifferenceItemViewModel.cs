/*
 * Holds one row of a side-by-side comparison of a patient's professional services, pairing a
 * source record and a destination record, either of which may be null. The constructor turns each
 * side into a short label and an extended text. The label is the service type text found in the
 * CDM professional-service list, plus an inactive marker. The extended text holds the consultation
 * date and the requester. The user's choice is kept in Selection, and LocalChecked maps a checkbox
 * onto it. Every change to Selection runs the SelectionChange delegate before the property-changed
 * events are raised.
 */
using System;
using System.Linq;
using System.Text;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Patient;
using Unity;
using ClinicalInformationResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.ClinicalInformationDifferenceItemViewModel;
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Professional service difference item viewmodel
    /// </summary>
    public class ProfessionalServiceDifferenceItemViewModel : BaseViewModel, IDifferenceItemViewModel<PatientProfessionalServiceDataContract>
    {
        #region Members
        private readonly PatientProfessionalServiceDataContract _source;
        private readonly PatientProfessionalServiceDataContract _destination;
        private CompareSelectionChoice _selection;

        /// <summary>
        /// Runs whenever Selection actually changes. It is a public field the owner assigns after
        /// construction, so the Selection = None assignment in the constructor can never trigger
        /// it.
        /// </summary>
        public Action SelectionChange;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the CDM data handler from the unity container
        /// </summary>
        protected ICdmDataHandler CdmDataHandler
        {
            // Resolved from the container on every read rather than cached, so each
            // GetStringFormattedItem call does its own lookup through the handler.
            get { return Container.Resolve<ICdmDataHandler>(); }
        }
        #endregion

        /// <summary>
        /// Implementation for collection difference item
        /// </summary>
        public ProfessionalServiceDifferenceItemViewModel(PatientProfessionalServiceDataContract source,
                                                            PatientProfessionalServiceDataContract destination,
                                                            DifferenceDisplayMode displayMode,
                                                            bool isValidEmptyEntry)
        {
            //not possible case
            if (source == null && destination == null)
            {
                // Both sides may be null only when the caller marks the row as a valid empty
                // entry, which gives a row whose four texts are all empty.
                if (!isValidEmptyEntry)
                    throw new ArgumentException("Source and destination clinical information items cannot both be null.");
            }

            // The records are stored once and never replaced, since both fields are readonly.
            _source = source;
            _destination = destination;

            // Labels are computed once here, so later changes inside the source or destination
            // objects are not reflected in these strings.
            SourceItem = GetStringFormattedItem(source);
            DestinationItem = GetStringFormattedItem(destination);
            ExtendedSourceItem = GetStringExtendedItem(source);
            ExtendedDestinationItem = GetStringExtendedItem(destination);

            // Goes through the Selection setter, which returns early if the value equals the
            // current one.
            Selection = CompareSelectionChoice.None;
            DisplayMode = displayMode;

            if (source == null && destination == null)
            {
                DestinationItem = string.Empty;
            }
        }

        #region Public Properties

        /// <summary>
        /// selection mode
        /// </summary>
        public CompareSelectionChoice Selection
        {
            get { return _selection; }
            set
            {
                // Equal values return early so the callback and notifications fire only on a real
                // change.
                if (_selection == value)
                    return;

                _selection = value;

                // The owner is notified after the new value is stored, so reading Selection from
                // the callback already sees it.
                if (SelectionChange != null)
                { SelectionChange(); }

                RaisePropertyChanged(() => Selection);
                // LocalChecked is derived from Selection, so its binding is refreshed here too.
                RaisePropertyChanged(() => LocalChecked);
            }
        }

        /// <summary>
        /// professional service as string
        /// </summary>
        public string SourceItem { get; set; }

        /// <summary>
        /// professional service as string
        /// </summary>
        public string DestinationItem { get; set; }

        /// <summary>
        /// professional service as extended string
        /// </summary>
        public string ExtendedSourceItem { get; set; }

        /// <summary>
        /// professional service as extended string
        /// </summary>
        public string ExtendedDestinationItem { get; set; }
        private DifferenceDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Gets/sets is local checked
        /// </summary>
        public bool LocalChecked
        {
            get { return Selection == CompareSelectionChoice.Local; }
            // Checking selects Local, while unchecking clears the choice to None rather than
            // switching to Remote.
            set { Selection = value ? CompareSelectionChoice.Local : CompareSelectionChoice.None; }
        }

        /// <summary>
        /// Is local check state visible
        /// </summary>
        public bool LocalCheckVisibility
        {
            // The local checkbox shows only when there is a source record and the mode is not
            // DisplayOnly.
            get { return Source != null && !(DisplayMode == DifferenceDisplayMode.DisplayOnly); }
        }

        /// <summary>
        /// Source professional service
        /// </summary>
        public PatientProfessionalServiceDataContract Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Destination professional service
        /// </summary>
        public PatientProfessionalServiceDataContract Destination
        {
            get { return _destination; }
        }

        /// <summary>
        /// Gets/sets is remote checked
        /// </summary>
        public bool RemoteChecked { get; set; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets formatted item.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <returns>Returns string with formatted result.</returns>
        private string GetStringFormattedItem(PatientProfessionalServiceDataContract professionalService)
        {
            if (null == professionalService)
            {
                return string.Empty;
            }

            // Finds the service type whose UniqueId matches the record's TypeUniqueId.
            // FirstOrDefault keeps the first match, and no match leaves the label empty.
            var type = CdmDataHandler.ReadAllPatientProfessionalServices().FirstOrDefault(i => i.UniqueId == professionalService.TypeUniqueId);
            var item = null != type ? type.Text.Current : string.Empty;

            // The inactive marker is appended even when no type text was found, giving for example
            // " - " followed by the Inactive resource text.
            if (professionalService.Status == ClinicalInformationItemStatus.Inactive)
            {
                item += " - " + ClinicalInformationResources.Inactive;
            }

            return item;
        }

        /// <summary>
        /// Gets the string extended item.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <returns>Returns string with formatted result.</returns>
        private static string GetStringExtendedItem(PatientProfessionalServiceDataContract professionalService)
        {
            if (null == professionalService)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            // ReportedDate is a format string that receives the consultation date in the current
            // culture's short date form, and AppendLine then ends that first line.
            sb.AppendFormat(ClinicalInformationResources.ReportedDate, professionalService.ConsultationTime.ToShortDateString());
            sb.AppendLine();

            // requested by - visible if it is not null
            if (null != professionalService.RequestedBy)
            {
                // The requester line is added only when RequestedBy is set, with first and last
                // name filling the two placeholders of ReportedByPerson.
                sb.AppendLine(string.Format(ClinicalInformationResources.ReportedByPerson, professionalService.RequestedBy.FirstName,
                    professionalService.RequestedBy.LastName));
            }

            // For a non-null record the text always ends with a line break.
            return sb.ToString();
        }
        #endregion
    }
}
