/*
 * Wraps one work-order note for display and exposes its text, creation date, author, and localized
 * "who and when" lines for creation and modification. Replacing WorkOrderNote re-announces every
 * derived property, since each one is read from the current note on demand. The creation and
 * modification lines convert the stored time to local time and format the date and time in the
 * application's active culture.
 */
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkOrderNoteViewModel : ContainerViewModel
    {
        private WorkOrderNoteDataContract _workOrderNote;

        /// <summary>
        /// The container is keyed by this type's name rather than by an instance-specific value.
        /// </summary>
        public WorkOrderNoteViewModel(WorkOrderNoteDataContract workOrderNote)
            : base(typeof(WorkOrderNoteViewModel).Name)
        {
            // Assigning through the property rather than the field raises the same notifications
            // as any later replacement.
            WorkOrderNote = workOrderNote;
        }

        /// <summary>
        /// Work order note data contract
        /// </summary>
        public WorkOrderNoteDataContract WorkOrderNote
        {
            get => _workOrderNote;
            set
            {
                // Every property below reads from this note, so each one is notified after the
                // swap.
                _workOrderNote = value;
                RaisePropertyChanged(() => WorkOrderNote);
                RaisePropertyChanged(() => Text);
                RaisePropertyChanged(() => CreationDate);
                RaisePropertyChanged(() => CreationUserFullName);
                RaisePropertyChanged(() => CreationUserNameAndDate);
                RaisePropertyChanged(() => ModificationUserNameAndDate);
            }
        }

        /// <summary>
        /// Work order note text
        /// </summary>
        public string Text => WorkOrderNote.Text;

        /// <summary>
        /// Work order note creation date
        /// </summary>
        public System.DateTime CreationDate => WorkOrderNote.CreationDate;

        /// <summary>
        /// Work order note creation user name
        /// </summary>
        public string CreationUserFullName => WorkOrderNote.CreationUserFullName;

        /// <summary>
        /// Work order note creation user name and time
        /// </summary>
        public string CreationUserNameAndDate => string.Format(Pharmacy.Presentation.ViewModel.Resources.WorkOrderNoteViewModel.CreationUserNameAndDate, WorkOrderNote.CreationUserFullName, Infrastructure.DataContract.Formatter.DateTimeFormatter.GetLocalizedDate(WorkOrderNote.CreationDate.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), System.TimeZoneInfo.Local), Infrastructure.Common.Extension.DateTimeExtensions.GetLocalizedTime(WorkOrderNote.CreationDate.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), System.TimeZoneInfo.Local));

        /// <summary>
        /// Work order note modification user name and time
        /// </summary>
        public string ModificationUserNameAndDate
        {
            get
            {
                // A missing modifier name (null, empty or whitespace) or a missing date yields
                // null rather than a partially filled string.
                if (string.IsNullOrWhiteSpace(WorkOrderNote.ModificationUserFullName) || !WorkOrderNote.ModificationDate.HasValue)
                    return null;

                // Fills the resource pattern with the modifier's name, then the date and the time,
                // both taken from ModificationDate converted to local time and formatted in the
                // active culture.
                return string.Format(Pharmacy.Presentation.ViewModel.Resources.WorkOrderNoteViewModel.ModificationUserNameAndDate, WorkOrderNote.ModificationUserFullName, Infrastructure.DataContract.Formatter.DateTimeFormatter.GetLocalizedDate(WorkOrderNote.ModificationDate.Value.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), System.TimeZoneInfo.Local), Infrastructure.Common.Extension.DateTimeExtensions.GetLocalizedTime(WorkOrderNote.ModificationDate.Value.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), System.TimeZoneInfo.Local));
            }
        }
    }
}
