/*
 * Presents one patient note for display, using the province and culture captured at construction.
 * The text and creator come straight from the note detail, and privacy is computed from the
 * province and the note's importance. The creation line fills a localized resource template with
 * the user name and the creation date and time, both shifted to local time and formatted for the
 * active culture.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels {
    using Infrastructure.Common.Extension;
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Note;
    using System;
    using System.Reflection;

    public class PatientNoteViewModel {
        private string _activeCultureName;
        private EnumCanadaProvince _province;

        public readonly NoteDetailDataContract NoteDetail;

        public PatientNoteViewModel(string activeCultureName, EnumCanadaProvince province, NoteDetailDataContract noteDetail) {
            _activeCultureName = activeCultureName;
            _province = province;
            NoteDetail = noteDetail;
        }

        public string Text {
            get { return NoteDetail.Text; }
        }

        public string PrivateText {
            get { return Resources.PatientNoteViewModel.Private; }
        }

        public Boolean IsPrivate {
            // A note counts as private only in Saskatchewan and only when its importance is Admin
            // or Admin2; in any other province it is never private.
            get { return _province == EnumCanadaProvince.Saskatchewan && (NoteDetail.Importance == Importance.Admin || NoteDetail.Importance == Importance.Admin2); }
        }

        public string CreationUserNameAndDate {
            // Arguments follow the resource template's order: user name, localized date, localized
            // time, each from CreationDate converted to local time.
            get { return string.Format(Resources.PatientNoteViewModel.CreationUserNameAndDate, NoteDetail.CreatorUserIdentifier.UserName, DateTimeFormatter.GetLocalizedDate(NoteDetail.CreationDate.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local), NoteDetail.CreationDate.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)); }
        }
    }
}
