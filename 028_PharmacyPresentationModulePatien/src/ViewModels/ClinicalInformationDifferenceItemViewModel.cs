/*
 * Holds one row of a side-by-side comparison between two clinical information items: a source
 * item, shown with the local check box, and a destination item, shown with the remote check box.
 * The constructor turns each side into a one-line summary and a multi-line detail text. It fills
 * lookups for severity, certainty, professional type and relationship only when a CDM data handler
 * is supplied. The user's choice is kept in a single Selection value, and the two check-box
 * properties are derived from it. Every change to that value calls the SelectionChange callback
 * and raises change notifications for all three properties.
 */
using System;
using System.Linq;
using System.Text;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;

using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using ClinicalInformationDifferenceItemResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.ClinicalInformationDifferenceItemViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Implements the difference-item contract, so a comparison list can read Source, Destination,
    /// Selection and the check-box visibility flags without knowing the item type.
    /// </summary>
    public class ClinicalInformationDifferenceItemViewModel : CompositeViewModel, IDifferenceItemViewModel<ClinicalInformationItemDataContract>
    {
        /// <summary>
        /// Order matters here: CdmDataHandler must be assigned before the summary strings are
        /// built, and DisplayMode before the detail strings, because both formatters read those
        /// properties.
        /// </summary>
        public ClinicalInformationDifferenceItemViewModel(ClinicalInformationItemDataContract source, ClinicalInformationItemDataContract destination, 
            DifferenceDisplayMode displayMode, bool isValidEmptyEntry, bool isMaskedDataIncluded = false, ICdmDataHandler cdmDataHandler = null)
        {
            //if you want to display a new clinical information item, this should be null
            if (source == null && destination == null && !isValidEmptyEntry)
            {
                // Both sides may be null only when the caller passes isValidEmptyEntry as true,
                // which is the empty-row case.
                throw new ArgumentException("Source and destination clinical information items cannot both be null.");
            }

            CdmDataHandler = cdmDataHandler;
            _source = source;
            _destination = destination;
            // A null side becomes an empty string, so the view never has to handle null text.
            SourceItem = GetStringFormattedItem(source);
            DestinationItem = GetStringFormattedItem(destination);
            // SelectionChange cannot be subscribed yet, because object initializers run after the
            // constructor, so no callback fires from this assignment.
            Selection = CompareSelectionChoice.None;
            DisplayMode = displayMode;
            IsMaskedDataIncluded = isMaskedDataIncluded;
            // The extended text depends on DisplayMode, which is set just above; in DisplayOnly
            // mode the reporter block is left out.
            SourceExtendedItem = GetStringExtendedItem(source);
            DestinationExtendedItem = GetStringExtendedItem(destination);

            // This branch is reachable only through isValidEmptyEntry, since the same null pair
            // without that flag has already thrown.
            if (source == null && destination == null)
            {
                DestinationItem = String.Empty;
            }
        }

        /// <summary>
        /// Whether a difference is marked with DatumCompare.IsSame (and destination includes data). 
        /// Used in the View to set BindingTarget.
        /// </summary>
        public bool IsMaskedDataIncluded { get; set; }

        /// <summary>
        /// Prevent users from selecting a check box (local or remote).
        /// Used to prevent accidental user input when a difference is marked with DatumCompare.IsSame.
        /// </summary>
        public bool CheckedLocked { get; set; }

        /// <summary>
        /// String representation of a clinical information item. 
        /// </summary>
        public string SourceItem { get; set; }

        /// <summary>
        /// Additional clinical information item details. 
        /// </summary>
        public string SourceExtendedItem { get; set; }

        /// <summary>
        /// String representation of a clinical information item.
        /// </summary>
        public string DestinationItem { get; set; }

        /// <summary>
        /// Additional clinical information item details.
        /// </summary>
        public string DestinationExtendedItem { get; set; }

        /// <summary>
        /// DisplayOnly hides both check boxes and drops the reporter information from the extended
        /// text.
        /// </summary>
        private DifferenceDisplayMode DisplayMode { get; set; }
        /// <summary>
        /// Optional; when null, every lookup that needs it is skipped and only the item's own
        /// fields are shown.
        /// </summary>
        private ICdmDataHandler CdmDataHandler { get; set; }

        #region IDifferenceItemViewModel interface

        /// <summary>
        /// Assigning the current value returns early, so neither the callback nor any notification
        /// fires. The callback runs before the notifications, and LocalChecked and RemoteChecked
        /// are notified too because both are computed from this value.
        /// </summary>
        public CompareSelectionChoice Selection
        {
            get { return _selection; }
            set
            {
                if (_selection == value)
                {
                    return;
                }
                _selection = value;

                if (SelectionChange != null)
                {
                    SelectionChange();
                }

                RaisePropertyChanged(() => Selection);
                RaisePropertyChanged(() => LocalChecked);
                RaisePropertyChanged(() => RemoteChecked);

            }
        }

        /// <summary>
        /// Checking the local box sets Local, which also clears RemoteChecked through the shared
        /// value. Unchecking it sets None.
        /// </summary>
        public bool LocalChecked
        {
            get
            {
                return Selection == CompareSelectionChoice.Local;
            }
            set
            {
                // While CheckedLocked is set, user input through this property is ignored, but
                // Selection itself can still be assigned directly.
                if (CheckedLocked)
                {
                    return;
                }
                Selection = (value) ? CompareSelectionChoice.Local : CompareSelectionChoice.None;
            }
        }

        /// <summary>
        /// Mirrors LocalChecked for the destination side, with one extra guard.
        /// </summary>
        public bool RemoteChecked
        {
            get
            {
                return Selection == CompareSelectionChoice.Remote;
            }
            set
            {
                // When masked data is included, the remote side cannot be chosen through this
                // property. This matches RemoteCheckVisibility hiding the box in that case.
                if (CheckedLocked || IsMaskedDataIncluded)
                {
                    return;
                }
                Selection = (value) ? CompareSelectionChoice.Remote : CompareSelectionChoice.None;
            }
        }

        /// <summary>
        /// The local box appears only when there is a source item to pick and the row is not
        /// display-only.
        /// </summary>
        public bool LocalCheckVisibility
        {
            get
            {
                return Source != null && DisplayMode != DifferenceDisplayMode.DisplayOnly;
            }
        }

        /// <summary>
        /// The remote box also needs a destination item and is hidden whenever masked data is
        /// included.
        /// </summary>
        public bool RemoteCheckVisibility
        {
            get
            {
                return Destination != null && DisplayMode != DifferenceDisplayMode.DisplayOnly && !IsMaskedDataIncluded;
            }
        }

        public ClinicalInformationItemDataContract Source
        {
            get { return _source; }
        }

        public ClinicalInformationItemDataContract Destination
        {
            get { return _destination; }
        }

        #endregion

        /// <summary>
        /// Builds the summary as the item name plus optional suffixes, for example "Asthma", a
        /// moderate severity and an inactive status give "Asthma - MODERATE - " followed by the
        /// localized inactive text.
        /// </summary>
        private string GetStringFormattedItem(ClinicalInformationItemDataContract clinicalInformationItem)
        {
            if (clinicalInformationItem == null)
            {
                return String.Empty;
            }

            var returnValue = clinicalInformationItem.Name;

            var clinicalProblem = clinicalInformationItem as ClinicalProblemsDataContract;
            // Severity is added only for clinical problems whose severity is defined and only when
            // a data handler exists.
            if (clinicalProblem != null && clinicalProblem.Severity != ClinicalProblemsSeverity.Undefined && CdmDataHandler != null)
            {
                // The CDM entry is found by comparing its StandardValue with the integer value of
                // the enum. The full severity list is read on every call.
                var severity = CdmDataHandler.ReadAllSeverity().FirstOrDefault(i => i.StandardValue == (int)clinicalProblem.Severity);
                if (severity != null && severity.Text != null)
                {
                    returnValue += " - " + severity.Text.Current.ToUpper();
                }
            }
            if (clinicalInformationItem.Status == ClinicalInformationItemStatus.Inactive)
            {
                returnValue += " - " + ClinicalInformationDifferenceItemResources.Inactive;
            }

            return returnValue;
        }

        /// <summary>
        /// Produces the multi-line detail text in fixed order: problem lines, then medical
        /// condition lines, then, unless display-only, a blank line and the reporter block. A null
        /// item gives an empty string.
        /// </summary>
        private string GetStringExtendedItem(ClinicalInformationItemDataContract clinicalInformationItem)
        {
            if (clinicalInformationItem == null)
            {
                return string.Empty;
            }

            // To avoid unnecessary string concatenation
            StringBuilder returnValueBuilder = new StringBuilder();

            //Problems specific
            var clinicalProblem = clinicalInformationItem as ClinicalProblemsDataContract;
            if (clinicalProblem != null)
            {
                // The localized problem type always opens the first line, and a known certainty is
                // appended after " - ".
                returnValueBuilder.Append(ClinicalProblemsTypeConverter.GetLocalizeText(clinicalProblem.Type));
                if (clinicalProblem.Certainty != ClinicalProblemsCertainty.Undefined && CdmDataHandler != null)
                {
                    var certaintyDataContract = CdmDataHandler.ReadAllCertainty().FirstOrDefault(u => u.StandardValue == (int)clinicalProblem.Certainty);

                    if (certaintyDataContract != null && certaintyDataContract.Text != null)
                    {
                        returnValueBuilder.Append(" - ");
                        returnValueBuilder.Append(certaintyDataContract.Text.Current);
                    }
                }
                // The first line is ended even when the type text and certainty are both empty.
                returnValueBuilder.AppendLine();

                // For adverse reactions, the reaction name and route share one line, separated by
                // " - " only when both are present. That line is ended only if either part exists,
                // and the description follows on its own line.
                if (clinicalProblem.Type == ClinicalProblemsType.AdverseReaction && clinicalProblem.AdverseReaction != null)
                {
                    bool reactionOrNameExists = false;
                    bool routeExists = false;
                    if (clinicalProblem.AdverseReaction.Condition != null)
                    {
                        // A missing condition name yields null here, which IsNullOrEmpty treats
                        // like an empty name.
                        var reactionName = clinicalProblem.AdverseReaction.Condition.Name?.Current;
                        reactionOrNameExists = !string.IsNullOrEmpty(reactionName);
                        if (reactionOrNameExists)
                        {
                            returnValueBuilder.Append(reactionName);
                        }
                    }
                    if (clinicalProblem.AdverseReaction.AdministrationRoute != null)
                    {
                        var routeName = clinicalProblem.AdverseReaction.AdministrationRoute.Text.Current;
                        routeExists = !string.IsNullOrEmpty(routeName);
                        if (routeExists)
                        {
                            if (reactionOrNameExists)
                            {
                                returnValueBuilder.Append(" - ");
                            }
                            returnValueBuilder.Append(routeName);
                        }
                    }

                    if (reactionOrNameExists || routeExists)
                    {
                        returnValueBuilder.AppendLine();
                    }

                    if (!string.IsNullOrEmpty(clinicalProblem.AdverseReaction.Description))
                    {
                        returnValueBuilder.AppendLine(clinicalProblem.AdverseReaction.Description);
                    }
                       
                }

                // DateTime.MinValue is treated as no date, so the active date is written only when
                // it is set.
                if (clinicalProblem.ActiveDate > DateTime.MinValue)
                {
                    returnValueBuilder.AppendFormat(ClinicalInformationDifferenceItemResources.ActiveDate, clinicalProblem.ActiveDate.ToShortDateString());
                }
            }

            //Medical conditions specific
            var medicalCondition = clinicalInformationItem as Pharmacy.DataContract.Patient.MedicalConditionDataContract;
            if (medicalCondition != null)
            {
                if (medicalCondition.Type != MedicalConditionType.Undefined)
                {
                    returnValueBuilder.AppendLine(MedicalConditionTypeConverter.GetLocalizeText(medicalCondition.Type));
                }
                // Unlike problems, a medical condition always writes its active date, and adds an
                // end date only when one is present.
                returnValueBuilder.AppendFormat(ClinicalInformationDifferenceItemResources.ActiveDate, medicalCondition.ActiveDate.ToShortDateString());
                if (medicalCondition.EndDate.HasValue)
                {
                    returnValueBuilder.AppendFormat(ClinicalInformationDifferenceItemResources.EndDate, medicalCondition.EndDate.Value.ToShortDateString());
                }
            }

            // clinical information indicator specific (e.g. not medical condition or clinical problems)
            if (DisplayMode != DifferenceDisplayMode.DisplayOnly)
            {
                // Separates the reporter block from the item-specific lines above it.
                returnValueBuilder.AppendLine();
                returnValueBuilder.Append(GetReporterInformationString(clinicalInformationItem));
            }

            return returnValueBuilder.ToString();
        }

        /// <summary>
        /// Returns one reporter line chosen by informant type, then an optional reported-date line.
        /// It returns an empty string when there is no informant.
        /// </summary>
        private string GetReporterInformationString(ClinicalInformationItemDataContract clinicalInformationItem)
        {
            //To avoid unnecessary string concatenation
            var returnString = new StringBuilder();

            if (clinicalInformationItem.Informant != null)
            {
                if (clinicalInformationItem.Informant.Type != ReporterType.Undefined)
                {
                    var reporterText = string.Empty;
                    // Only Patient, HealthcareProvider and Guardian produce text; any other
                    // defined type leaves reporterText empty, and no line is written.
                    switch (clinicalInformationItem.Informant.Type)
                    {
                        case ReporterType.Patient:
                            reporterText = ClinicalInformationDifferenceItemResources.ReportedByPatient;
                            break;
                        // A provider line holds the formatted first and last name, then the
                        // identifier and the professional type description, each added after " - "
                        // when available.
                        case ReporterType.HealthcareProvider:
                            reporterText = string.Format(ClinicalInformationDifferenceItemResources.ReportedByPerson, clinicalInformationItem.Informant.FirstName, clinicalInformationItem.Informant.LastName);
                            if (!string.IsNullOrEmpty(clinicalInformationItem.Informant.Identifier))
                            {
                                reporterText += " - " + clinicalInformationItem.Informant.Identifier;
                            }

                            if (clinicalInformationItem.Informant.ProfessionalType.HasValue && CdmDataHandler != null)
                            {
                                var professionalType = CdmDataHandler.ReadProfessionalTypeDataContract(clinicalInformationItem.Informant.ProfessionalType.Value);
                                reporterText += " - " + professionalType.Description.Current;
                            }
                            break;
                        // A guardian line uses the same name and identifier format, then the
                        // relationship name. It is looked up only for a relation with a non-empty
                        // UniqueId.
                        case ReporterType.Guardian:
                            reporterText = string.Format(ClinicalInformationDifferenceItemResources.ReportedByPerson, clinicalInformationItem.Informant.FirstName, clinicalInformationItem.Informant.LastName);
                            if (!string.IsNullOrEmpty(clinicalInformationItem.Informant.Identifier))
                            {
                                reporterText += " - " + clinicalInformationItem.Informant.Identifier;
                            }

                            if (clinicalInformationItem.Informant.Relation != null && clinicalInformationItem.Informant.Relation.UniqueId != Guid.Empty
                                && CdmDataHandler != null)
                            {
                                var personalRelationship = CdmDataHandler.ReadPersonalRelationship(clinicalInformationItem.Informant.Relation.ToDataContractBase());
                                // A relationship the handler cannot resolve is left off instead of
                                // adding an empty suffix.
                                if (personalRelationship != null)
                                {
                                    reporterText += " - " + personalRelationship.Name.Current;
                                }
                            }
                            break;
                    }

                    if (!string.IsNullOrEmpty(reporterText))
                    {
                        returnString.AppendLine(reporterText);
                    }
                }

                // The reported date is written even when the informant type is undefined, so the
                // block can hold a date with no reporter line.
                if (clinicalInformationItem.Informant.ReportedDate.HasValue)
                {
                    returnString.AppendFormat(ClinicalInformationDifferenceItemResources.ReportedDate, clinicalInformationItem.Informant.ReportedDate.Value.ToShortDateString());
                    returnString.AppendLine();
                }
            }
            return returnString.ToString();
        }

        /// <summary>
        /// Assigned only in the constructor; Source and Destination expose these without setters.
        /// </summary>
        private readonly ClinicalInformationItemDataContract _source;
        private readonly ClinicalInformationItemDataContract _destination;

        #region IDifferenceItemViewModel related
        private CompareSelectionChoice _selection;
        /// <summary>
        /// Public field invoked with no arguments after each real change of Selection, so a
        /// subscriber must read Selection itself to learn the new value.
        /// </summary>
        public Action SelectionChange;
        #endregion
    }
}
