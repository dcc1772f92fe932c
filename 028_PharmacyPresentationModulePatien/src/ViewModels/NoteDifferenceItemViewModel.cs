/*
 * Holds one row of a side-by-side note comparison, pairing a source and a destination note detail
 * that are fixed at construction. The constructor turns each side into display text once, as plain
 * text and as text followed by a line break, with an empty string for a missing side. The user's
 * choice lives in Selection, and LocalChecked is a boolean view of it; both raise change
 * notifications together. The checkbox shows only when a source exists and the display mode allows
 * picking.
 */
using System;
using System.Text;
using Infrastructure.DataContract.Enum;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represents a comparison item between two note details.
    /// </summary>
    public class NoteDifferenceItemViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Resolved from the container on every read, not cached in a field.
        /// </summary>
        protected ICdmDataHandler CdmDataHandler
        {
            get { return Container.Resolve<ICdmDataHandler>(); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="NoteDifferenceItemViewModel"/>.
        /// </summary>
        /// <param name="source">The source clinical information item.</param>
        /// <param name="destination">The destination clinical information item.</param>
        /// <param name="displayMode">The display mode to use for the items.</param>
        public NoteDifferenceItemViewModel(NoteDetailDataContract source, 
                                                NoteDetailDataContract destination,
                                                DifferenceDisplayMode displayMode,
                                                bool isValidEmptyEntry)
        {
            // One missing side is allowed, but a row with neither side is rejected unless the
            // caller marks such an empty row as valid.
            if (source == null && destination == null && !isValidEmptyEntry)
            {
                throw new ArgumentException("Source and destination clinical information items cannot both be null.");
            }

            _source = source;
            _destination = destination;

            // All four strings are computed here once; a later change to the contracts' Text is
            // not picked up.
            SourceItem = GetStringFormattedItem(source);
            DestinationItem = GetStringFormattedItem(destination);

            ExtendedSourceItem = GetStringExtendedItem(source);
            ExtendedDestinationItem = GetStringExtendedItem(destination);

            this.Selection = CompareSelectionChoice.None;

            this.DisplayMode = displayMode;

            // Both sides are null here only when isValidEmptyEntry was true.
            if (source == null && destination == null)
            {
                DestinationItem = string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Gets whether local field should be checked.
        /// </summary>
        public bool LocalChecked
        {
            get { return this.Selection == CompareSelectionChoice.Local; }
            // Setting false maps to None, not to the previous value, so unchecking clears any
            // other selection as well.
            set { this.Selection = value ? CompareSelectionChoice.Local : CompareSelectionChoice.None; }
        }
    

        /// <summary>
        /// Gets or sets whether the element is selected.
        /// </summary>
        public CompareSelectionChoice Selection
        {
            get { return _selection; }
            set
            {
                // Equal values return early, so no notifications are raised for a no-op
                // assignment.
                if (_selection == value)
                    return;

                _selection = value;
                RaisePropertyChanged(() => this.Selection);
                // LocalChecked is derived from Selection, so bindings on the checkbox are
                // refreshed here too.
                RaisePropertyChanged(() => LocalChecked);
            }
        }
        private CompareSelectionChoice _selection;

        public string SourceItem { get; set; }

        public string DestinationItem { get; set; }

        public string ExtendedSourceItem { get; set; }

        public string ExtendedDestinationItem { get; set; }

        #region Display state visilibilty

        /// <summary>
        /// Only assigned in the constructor, so LocalCheckVisibility needs no change notification.
        /// </summary>
        private DifferenceDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Gets whether the local checkbox visibility should be displayed.
        /// </summary>
        public bool LocalCheckVisibility
        {
            // Hidden when there is no source to pick or when the mode is DisplayOnly.
            get { return this.Source != null && this.DisplayMode != DifferenceDisplayMode.DisplayOnly; }
        }

        #endregion

        public NoteDetailDataContract Source { get { return _source; } }

        public NoteDetailDataContract Destination { get { return _destination; } }

        #region Privates

        private readonly NoteDetailDataContract _source;
        private readonly NoteDetailDataContract _destination;

        #region Helper methods
        private static string GetStringFormattedItem(NoteDetailDataContract noteDetail)
        {
            if (noteDetail == null)
                return string.Empty;

            return noteDetail.Text;
        }

        /// <summary>
        /// Returns the note text followed by a line break, for example "abc" becomes "abc" plus
        /// Environment.NewLine; a null detail gives an empty string with no break.
        /// </summary>
        private static string GetStringExtendedItem(NoteDetailDataContract noteDetail)
        {
            if (noteDetail == null)
                return string.Empty;

            var builder = new StringBuilder();

            builder.Append(noteDetail.Text);
            builder.AppendLine();

            return builder.ToString();
        }

        #endregion

        #endregion
    }
}
