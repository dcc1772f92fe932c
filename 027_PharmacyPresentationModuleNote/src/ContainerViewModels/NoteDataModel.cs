using System;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// One note detail of the note browser, shown with its subject.
    /// </summary>
    public class NoteDataModel : NotificationObject
    {
        #region Fields

        private readonly Action<bool> _isCheckedCallback;

        private readonly bool _isDisActivated;

        private readonly DateTime? _lastDateSync;

        private bool _isChecked;

        #endregion

        #region Constructor

        public NoteDataModel(SubjectDataContract subject, NoteDetailDataContract detail, Action<bool> isCheckedCallback = null, bool isDisActivated = false, DateTime? lastDateSync = null)
        {
            Subject = subject;
            Detail = detail;
            _isCheckedCallback = isCheckedCallback;
            _isDisActivated = isDisActivated;
            _lastDateSync = lastDateSync;
        }

        #endregion

        #region Properties

        public SubjectDataContract Subject { get; set; }

        public NoteDetailDataContract Detail { get; set; }

        /// <summary>
        /// The source the note is written for.
        /// </summary>
        public Guid? SourceId { get; set; }

        /// <summary>
        /// The stashed draft of the create note workflow, sent again when the draft is saved.
        /// </summary>
        public AddNoteDataContract NoteDraft { get; set; }

        /// <summary>
        /// The subject's name, by which the browser groups the notes by subject (null without a subject).
        /// </summary>
        public string NoteHeader
        {
            get { return Subject == null ? null : Subject.Name; }
        }

        /// <summary>
        /// The creator's user name, by which the browser groups the notes by author.
        /// </summary>
        public string Author
        {
            get { return Detail == null || Detail.CreatorUserIdentifier == null ? null : Detail.CreatorUserIdentifier.UserName; }
        }

        public Guid UniqueId
        {
            get { return Detail == null ? Guid.Empty : Detail.UniqueId; }
        }

        /// <summary>
        /// The modification date, shown in local time.
        /// </summary>
        public DateTime Date
        {
            get { return Detail == null ? DateTime.MinValue : Detail.ModificationDate.ToLocalTime(); }
        }

        public DateTime ModificationDate
        {
            get { return Detail == null ? DateTime.MinValue : Detail.ModificationDate; }
        }

        /// <summary>
        /// The importance of the note, by which the browser sorts first.
        /// </summary>
        public Importance NoteCategory
        {
            get { return Detail == null ? Importance.Normal : Detail.Importance; }
        }

        public bool Warning
        {
            get { return Detail != null && (Detail.Importance == Importance.Alerte || Detail.Importance == Importance.AlerteAndPrivate); }
        }

        public bool IsPrivate
        {
            get { return Detail != null && (Detail.Importance == Importance.Private || Detail.Importance == Importance.AlerteAndPrivate); }
        }

        public bool IsEHR
        {
            get { return Detail != null && Detail.Importance == Importance.Ehr; }
        }

        public bool IsStatusDeleted
        {
            get { return Detail != null && Detail.Status == TypeState.Delete; }
        }

        /// <summary>
        /// Under DIS, a note already sent to the DIS is edited only there.
        /// </summary>
        public bool CanEdit
        {
            get { return !_isDisActivated || Detail == null || string.IsNullOrEmpty(Detail.DisNumber); }
        }

        public bool CanDelete
        {
            get { return CanEdit; }
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                SetIsChecked(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the check mark and tells the owner, which refreshes its counts.
        /// </summary>
        public void SetIsChecked(bool value)
        {
            if (_isChecked == value)
            {
                return;
            }

            _isChecked = value;
            RaisePropertyChanged(() => IsChecked);

            if (_isCheckedCallback != null)
            {
                _isCheckedCallback(false);
            }
        }

        #endregion
    }
}
