/*
 * Wraps one appointment-type batch time-slot data contract as a checkable, expandable tree node
 * with parent and root links, and derives its display text and type flags from that contract. Text
 * is either the caption name or the contract's display text, followed by an optional count of
 * checked sub-levels, so a change to that count or to the language re-raises Text. SetIsChecked
 * and the parameterless RaisePropertyChanged let a caller change the check state silently and
 * notify bindings later in one step.
 */
using System.Globalization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AppointmentTypeCommunicationMethodBatchTimeSlotViewModel : ContainerViewModel
    {
        public AppointmentTypeCommunicationMethodBatchTimeSlotViewModel() : base(typeof(AppointmentTypeCommunicationMethodBatchTimeSlotViewModel).Name)
        { }

        /// <summary>
        /// Represents the parent viewmodel
        /// </summary>
        public AppointmentTypeCommunicationMethodBatchTimeSlotViewModel Parent { get; set; }

        /// <summary>
        /// Represents the root viewmodel for this level1 node.
        /// </summary>
        public AppointmentTypeCommunicationMethodBatchTimeSlotViewModel RootParent { get; set; }

        /// <summary>
        /// Must be set before any of the derived properties below are read, since they all
        /// dereference it without a null check.
        /// </summary>
        public AppointmentTypeCommunicationMethodBatchTimeSlotDataContract AppointmentTypeCommunicationMethodBatchTimeSlot { get; set; }

        public bool HasSubLevel { get; set; }

        private int? _checkedSubLevelCount;
        public int? CheckedSubLevelCount
        {
            get { return _checkedSubLevelCount; }
            set
            {
                _checkedSubLevelCount = value;
                RaisePropertyChanged(() => CheckedSubLevelCount);
                // Text embeds this count, so the setter raises Text as well as its own property.
                RaisePropertyChanged(() => Text);
            }
        }

        public string Text
        {
            get
            {
                // For a caption the name keeps only what follows the first " - "; for example
                // "Travel - Hepatitis" with a count of 2 gives "Hepatitis (2)", and a name without
                // the separator is used whole.
                if (IsCaption)
                {
                    var name = AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentType.Name.Current;
                    if (name.IndexOf(" - ") > -1)
                        name = name.Substring(name.IndexOf(" - ") + 3);

                    if (CheckedSubLevelCount.HasValue)
                        name = $"{name} ({CheckedSubLevelCount})";

                    return name;
                }
                else
                {
                    // Non-caption nodes use the contract's display text with false; FullText asks
                    // for the other form by passing true.
                    var displayText = AppointmentTypeCommunicationMethodBatchTimeSlot.ToDisplayText(false);
                    if (CheckedSubLevelCount.HasValue)
                        displayText = $"{displayText} ({CheckedSubLevelCount})";

                    return displayText;
                }
            }
        }

        public string FullText => AppointmentTypeCommunicationMethodBatchTimeSlot.ToDisplayText(true);

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Unlike IsChecked, an unchanged value is ignored, so setting the same expansion
                // state again raises no notification.
                if (value == _isExpanded) return;
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        public AppointmentTypeGroup AppointmentTypeGroup => AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentTypeGroup;

        public bool IsGroup => AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentTypeGroup != AppointmentTypeGroup.None;

        /// <summary>
        /// A node without an appointment type counts as not a subtype.
        /// </summary>
        public bool IsSubtype => AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentType != null && AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentType.IsSubType;

        public bool IsCaption => AppointmentTypeCommunicationMethodBatchTimeSlot.IsCaption;

        public bool IsLevel1 => AppointmentTypeCommunicationMethodBatchTimeSlot.Level == 1;

        public bool IsLevel2 => AppointmentTypeCommunicationMethodBatchTimeSlot.Level == 2;

        public bool IsLevel3 => AppointmentTypeCommunicationMethodBatchTimeSlot.Level == 3;

        public AppointmentTypeDataContract AppointmentType => AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentType;

        public bool IsVaccinationOrVaccinationGroup => AppointmentTypeCommunicationMethodBatchTimeSlot.IsVaccinationOrVaccinationGroup();

        /// <summary>
        /// Changes the check state without notifying bindings; the view sees it only after
        /// RaisePropertyChanged() below or a later IsChecked assignment.
        /// </summary>
        public void SetIsChecked(bool value)
        {
            _isChecked = value;
        }

        public void RaisePropertyChanged()
        {
            RaisePropertyChanged(() => Text);
            RaisePropertyChanged(() => IsChecked);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => Text);
        }
    }
}
