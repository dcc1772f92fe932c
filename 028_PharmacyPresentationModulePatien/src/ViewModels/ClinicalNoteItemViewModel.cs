/*
 * A read-only display wrapper that pairs a note's subject with one detail entry. It supplies a
 * header, the detail text converted to HTML, and a deleted flag for the view.
 */
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Common;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ClinicalNoteItemViewModel
    {
        private readonly SubjectDataContract _subject;

        private readonly NoteDetailDataContract _detail;

        public ClinicalNoteItemViewModel(SubjectDataContract subject, NoteDetailDataContract detail)
        {
            _subject = subject;
            _detail = detail;
        }

        public string NoteHeader
        {
            get
            {
                if (_subject == null)
                {
                    // A null subject shows the NoTextSubject resource string instead of an empty
                    // header.
                    return Resources.ClinicalNoteItemViewModel.NoSubjectText;
                }

                return _subject.Name;
            }
        }

        public string NoteDetail
        {
            get
            {
                // _detail is read without a null check, so detail must be non-null when this is
                // read.
                return Pharmacy.Presentation.Common.FileDataConverter.ToHtml(_detail.Text);
            }
        }

        public bool IsDeleted
        {
            get
            {
                // A note counts as deleted only if both apply: a delete user with a non-empty user
                // name is set, and DeleteDate has a value. Either alone gives false.
                if (_detail.DeleteUserIdentifier == null || string.IsNullOrEmpty(_detail.DeleteUserIdentifier.UserName))
                {
                    return false;
                }

                return _detail.DeleteDate.HasValue;
            }
        }
    }
}
