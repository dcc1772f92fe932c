/*
 * A workflow consultation entry for one patient, built from a non-null patient data contract.
 * Update copies each field through a private setter, and each setter raises change notifications
 * for the field and for the display strings derived from it. Assigning Picture rebuilds
 * PatientPicture: from the bytes when present, otherwise from a placeholder chosen by gender and
 * type. GenerateDataContract maps the current state back into a summary contract. A language
 * change re-raises the fields whose displayed text depends on culture.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkflowPatientViewModel : WorkflowConsultationViewModel
    {
        #region Fields

        private string _firstName;
        private string _alterFirstName;
        private string _lastName;
        private string _alterLastName;
        private string _middleName;
        private PersonGender _gender;
        private EnumLanguage _language;
        private DateTime? _birthDate;
        private DateTime? _lastDisUpdate;

        private byte[] _picture;
        private Guid _pictureUniqueId;
        private PersonType _type;
        private BitmapImage _patientPicture;
        private bool _isLoading;

        #endregion

        public WorkflowPatientViewModel(PatientDataContract patient, DateTime? lastDisUpdate)
        {
            if (patient == null)
            {
                throw new ArgumentNullException("patient");
            }

            // IsLoading is set after Update and stays true until UpdateLoadingStatus is called.
            Update(patient, lastDisUpdate);
            IsLoading = true;
        }

        #region Properties

        public Guid PictureUniqueId
        {
            get
            {
                return _pictureUniqueId;
            }

            private set
            {
                if (_pictureUniqueId != value)
                {
                    _pictureUniqueId = value;
                    RaisePropertyChanged(() => PictureUniqueId);
                }
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            private set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    RaisePropertyChanged(() => FirstName);
                    // FullFirstName depends on the first name, middle name and alternate first
                    // name, so each of those setters raises it.
                    RaisePropertyChanged(() => FullFirstName);
                }
            }
        }

        public string AlterFirstName
        {
            get
            {
                return _alterFirstName;
            }
            private set
            {
                if (_alterFirstName != value)
                {
                    _alterFirstName = value;
                    RaisePropertyChanged(() => AlterFirstName);
                    RaisePropertyChanged(() => FullFirstName);
                }
            }
        }

        public string MiddleName
        {
            get
            {
                return _middleName;
            }
            private set
            {
                if (_middleName != value)
                {
                    _middleName = value;
                    RaisePropertyChanged(() => MiddleName);
                    RaisePropertyChanged(() => FullFirstName);
                }
            }
        }

        public string FullFirstName
        {
            get
            {
                // Outside Quebec, a non-empty middle name goes in the parentheses. In Quebec, or
                // when there is no middle name, the alternate first name is used if non-empty. For
                // example, FirstName X with MiddleName Y and AlterFirstName Z gives "X (Y)" in
                // Ontario and "X (Z)" in Quebec. A province change raises nothing here.
                string alterName = ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec && !string.IsNullOrEmpty(MiddleName) ? MiddleName : !string.IsNullOrEmpty(AlterFirstName) ?AlterFirstName : string.Empty;
                // With no middle or alternate name this returns FirstName alone, with no
                // parentheses.
                return !string.IsNullOrEmpty(alterName) ? string.Format("{0} ({1})", FirstName, alterName) : FirstName;
            }
        }

        public string FullLastDisUpdateText
        {
            get
            {
                // The timestamp is converted to local time and formatted with the invariant
                // culture, so its layout does not follow the UI language. When there is no value,
                // the text ends right after the colon.
                return string.Format("Last EHR Refresh: {0}", LastDisUpdate.HasValue ? LastDisUpdate.Value.ToLocalTime().ToString(CultureInfo.InvariantCulture) : string.Empty);
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            private set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    RaisePropertyChanged(() => LastName);
                    RaisePropertyChanged(() => FullLastName);
                    // Name returns LastName, so it is raised here as well.
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string AlterLastName
        {
            get
            {
                return _alterLastName;
            }
            private set
            {
                if (_alterLastName != value)
                {
                    _alterLastName = value;
                    RaisePropertyChanged(() => AlterLastName);
                    RaisePropertyChanged(() => FullLastName);
                }
            }
        }

        public string FullLastName
        {
            get
            {
                // LastName X with AlterLastName Y gives "X (Y)". An empty alternate gives LastName
                // alone.
                return !string.IsNullOrEmpty(AlterLastName) ? string.Format("{0} ({1})", LastName, AlterLastName) : LastName;
            }
        }

        public PersonGender Gender
        {
            get
            {
                return _gender;
            }
            private set
            {
                if (_gender != value)
                {
                    _gender = value;
                    RaisePropertyChanged(() => Gender);
                }
            }
        }

        public PersonType Type
        {
            get
            {
                return _type;
            }
            private set
            {
                if (_type != value)
                {
                    _type = value;
                    RaisePropertyChanged(() => Type);
                }
            }
        }

        public DateTime? LastDisUpdate
        {
            get
            {
                return _lastDisUpdate;
            }
            private set
            {
                if (_lastDisUpdate != value)
                {
                    _lastDisUpdate = value;
                    RaisePropertyChanged(() => LastDisUpdate);
                    RaisePropertyChanged(() => FullLastDisUpdateText);
                }
            }
        }

        public EnumLanguage Language
        {
            get
            {
                return _language;
            }
            private set
            {
                if (_language != value)
                {
                    _language = value;
                    RaisePropertyChanged(() => Language);
                }
            }
        }

        public DateTime? BirthDate
        {
            get
            {
                return _birthDate;
            }
            private set
            {
                if (_birthDate != value)
                {
                    _birthDate = value;
                    RaisePropertyChanged(() => BirthDate);
                }
            }
        }

        public byte[] Picture
        {
            get
            {
                return _picture;
            }
            private set
            {
                // There is no equality check, so every assignment rebuilds PatientPicture, even
                // when the bytes are the same.
                _picture = value;
                LoadPicture(_picture);
                RaisePropertyChanged(() => Picture);
            }
        }

        public void LoadPicture(byte[] picture)
        {
            // The placeholder uses whatever Gender and Type are current at the time of the call.
            PatientPicture = picture != null ? PatientPictureHandler.GetPictureFromBytes(picture) : PatientPictureHandler.GetPictureFromGenderOrType(Gender, Type);
        }

        public BitmapImage PatientPicture
        {
            get
            {
                return _patientPicture;
            }
            set
            {
                _patientPicture = value;
                RaisePropertyChanged(() => PatientPicture);
            }
        }

        #endregion

        #region Methods
        public void Update(PatientDataContract patient, DateTime? lastDisUpdate)
        {
            if (patient == null)
            {
                throw new ArgumentNullException("patient");
            }

            UniqueId = patient.UniqueId;
            FirstName = patient.FirstName;
            AlterFirstName = patient.AlterFirstName;
            MiddleName = patient.MiddleName;
            LastName = patient.LastName;
            AlterLastName = patient.AlterLastName;
            Gender = patient.Gender;
            // Type is assigned before Picture, so the placeholder built during the Picture
            // assignment uses this patient's Gender and Type.
            Type = patient.Type;
            Language = patient.Language;
            BirthDate = patient.BirthDate;
            // Only the thumbnail bytes are kept. The value is null when the patient has no picture
            // or the picture has no thumbnail, which leads to the placeholder.
            Picture = (patient.Picture != null) && (patient.Picture.Thumbnail != null) ? patient.Picture.Thumbnail.Data : null;
            // This is Guid.Empty when the patient has no picture.
            PictureUniqueId = patient.Picture != null ? patient.Picture.UniqueId : Guid.Empty; 
            LastDisUpdate = lastDisUpdate;
        }

        public void UpdatePatientPicture(byte[] pictureData)
        {
            // Replaces the image bytes only. PictureUniqueId keeps its previous value.
            Picture = pictureData;
        }

        public PatientSummaryDataContract GenerateDataContract()
        {
            // LastDisUpdate, PatientPicture and IsLoading are not part of the summary contract.
            return new PatientSummaryDataContract()
            {
                UniqueId = this.UniqueId,
                FirstName = this.FirstName,
                AlterFirstName = this.AlterFirstName,
                LastName = this.LastName,
                AlterLastName = this.AlterLastName,
                MiddleName = this.MiddleName,
                Gender = this.Gender,
                Language = this.Language,
                BirthDate = this.BirthDate,
                Picture = this.Picture,
                PictureUniqueId = this.PictureUniqueId,
                Type = this.Type
            };

        }

        public override void OnLanguageChanged(CultureInfo e)
        {
            // The base handler runs first. The three raised properties then make bindings
            // re-format their culture-dependent text.
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => Gender);
            RaisePropertyChanged(() => Language);
            RaisePropertyChanged(() => BirthDate);
        }

        public override string Name
        {
            get
            {
                // Patients are named by last name only, without the alternate last name.
                return LastName;
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            private set
            {
                _isLoading = value;
                // This raises on every assignment, even when the value is unchanged.
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public void UpdateLoadingStatus(bool status)
        {
            IsLoading = status;
        }
        #endregion

    }
}
