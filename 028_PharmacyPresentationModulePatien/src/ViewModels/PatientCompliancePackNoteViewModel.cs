/*
 * Presents one stored compliance pack note read-only: its text, its creator and creation date, and
 * formatted "created" and "modified" lines built from resource templates, with local dates and
 * times in the active culture. The derived values are computed on every read rather than stored.
 * For that reason, replacing the note raises change notifications for every dependent property.
 * All getters dereference the note, so it is required to be non-null.
 */
using System;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackNoteViewModel : ContainerViewModel
    {
        #region Constructor

        /// <summary>
        /// Assigns through the property setter, so the same notifications fire as for a later
        /// replacement.
        /// </summary>
        public PatientCompliancePackNoteViewModel(PatientCompliancePackNoteDataContract patientCompliancePackNote)
            : base(typeof(PatientCompliancePackNoteViewModel).Name)
        {
            PatientCompliancePackNote = patientCompliancePackNote;
        }

        #endregion Constructor

        #region Public Properties

        private PatientCompliancePackNoteDataContract _patientCompliancePackNote;

        public PatientCompliancePackNoteDataContract PatientCompliancePackNote
        {
            get { return _patientCompliancePackNote; }
            set
            {
                _patientCompliancePackNote = value;
                RaisePropertyChanged(() => PatientCompliancePackNote);
                // These properties read straight from the note, so each one needs its own
                // notification to refresh its bindings.
                RaisePropertyChanged(() => Text);
                RaisePropertyChanged(() => CreationDate);
                RaisePropertyChanged(() => CreationUserFullName);
                RaisePropertyChanged(() => CreationUserNameAndDate);
                RaisePropertyChanged(() => ModificationUserNameAndDate);
            }
        }

        public string Text
        {
            get { return PatientCompliancePackNote.Text; }
        }

        public DateTime CreationDate
        {
            get { return PatientCompliancePackNote.CreationDate; }
        }

        public string CreationUserFullName
        {
            get { return PatientCompliancePackNote.CreationUserFullName; }
        }

        public string CreationUserNameAndDate
        {
            get
            {
                // The template gets the creator's name, the localized date and the localized time,
                // in that order. Both come from CreationDate after converting it to local time.
                return string.Format(Resources.PatientCompliancePackNoteViewModel.CreationUserNameAndDate,
                                     PatientCompliancePackNote.CreationUserFullName,
                                     DateTimeFormatter.GetLocalizedDate(PatientCompliancePackNote.CreationDate.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                     PatientCompliancePackNote.CreationDate.ToLocalTime().GetLocalizedTime(Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        public string ModificationUserNameAndDate
        {
            get
            {
                // Both the name and the date are required. For example, a modification date with a
                // blank name yields null, and so does a name with no date.
                if (string.IsNullOrWhiteSpace(PatientCompliancePackNote.ModificationUserFullName) || !PatientCompliancePackNote.ModificationDate.HasValue)
                    return null;

                // Follows the same argument order as the creation line, using the modification
                // date converted to local time.
                return string.Format(Resources.PatientCompliancePackNoteViewModel.ModificationUserNameAndDate,
                                     PatientCompliancePackNote.ModificationUserFullName,
                                     DateTimeFormatter.GetLocalizedDate(PatientCompliancePackNote.ModificationDate.Value.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                     PatientCompliancePackNote.ModificationDate.Value.ToLocalTime().GetLocalizedTime(Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        #endregion Public Properties
    }
}
