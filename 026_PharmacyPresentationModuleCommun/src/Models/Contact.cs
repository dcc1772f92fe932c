/*
 * Holds a contact's names, email, fax and identifiers as a notifying model for data binding, and
 * derives display text from them. Each setter stores a new value only when it differs, clears any
 * upper-case cache built from it, and raises change notifications for itself and for the derived
 * properties built on it, so bound views refresh Name, FullEmail and the caches together. Name
 * picks the first usable source among DisplayName, the joined full name, either name part and
 * Email, and it also refreshes the upper-case name cache as a side effect. Fax and a stored flag
 * combine to decide DisableIfMissingFax.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Module.Communications.UI.Converters;

namespace Pharmacy.Presentation.Module.Communications.Models
{
    public class Contact : NotificationObject
    {
        private string _firstName;
        private string _lastName;
        private string _email;
        /// <summary>
        /// One converter instance per contact, reused by AlphabeticalSortGroup on each read.
        /// </summary>
        private readonly StringToFirstLetterConverter _stringToFirstLetterConverter = new StringToFirstLetterConverter();
        /// <summary>
        /// Upper-case copies of Name and the name parts; null means not yet computed, and the
        /// setters reset them to null so the next read rebuilds them.
        /// </summary>
        private string _nameUpperCase;
        private string _firstNameUpperCase;
        private string _lastNameUpperCase;
        private string _emailUpperCaseCache;
        private string _fax;
        /// <summary>
        /// Stored flag only; the public DisableIfMissingFax also requires the fax to be missing.
        /// </summary>
        private bool _disableIfMissingFax;
        private string _username;
        private long _id;
        private Guid _uniqueId;
        private string _displayName;

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    // Clearing the cache makes FirstNameUpperCaseCache rebuild from the new value;
                    // the notifications that follow cover the properties built on FirstName,
                    // including Name and FullEmail.
                    _firstNameUpperCase = null;
                    RaisePropertyChanged(() => FirstName);
                    RaisePropertyChanged(() => FirstNameUpperCaseCache);
                    RaisePropertyChanged(() => Name);
                    RaisePropertyChanged(() => NameUpperCaseCache);
                    RaisePropertyChanged(() => FullEmail);
                }
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    _lastNameUpperCase = null;
                    RaisePropertyChanged(() => LastName);
                    RaisePropertyChanged(() => LastNameUpperCaseCache);
                    RaisePropertyChanged(() => Name);
                    RaisePropertyChanged(() => NameUpperCaseCache);
                    RaisePropertyChanged(() => FullEmail);
                }
            }
        }

        public string Name {
            get
            {
                // A non-blank DisplayName wins and is returned as typed, without title casing and
                // without touching the upper-case cache.
                if(!string.IsNullOrWhiteSpace(DisplayName)) return DisplayName;

                string returnValue = "";

                // The joined form needs both parts; for example FirstName "ann" and LastName "lee"
                // give "ann lee".
                if (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName))
                {
                    returnValue = string.Format("{0} {1}", FirstName, LastName);
                }

                // Otherwise fall back in order to FirstName, LastName, then Email, taking the
                // first non-empty one.
                if (string.IsNullOrEmpty(returnValue))
                {
                    returnValue = FirstName;

                    if (string.IsNullOrEmpty(returnValue))
                    {
                        returnValue = LastName;
                    }
                    if (string.IsNullOrEmpty(returnValue))
                    {
                        returnValue = Email;
                    }
                }
                // When every source is null or empty this becomes "", so the ToUpper and ToLower
                // calls below cannot throw.
                returnValue = string.IsNullOrEmpty(returnValue) ? "" : returnValue;
                // Refreshes the upper-case cache on every read of this path, from the value before
                // title casing.
                _nameUpperCase = returnValue.ToUpper();
                // Lower-casing first lets ToTitleCase recapitalise words already in capitals, so
                // "ann LEE" becomes "Ann Lee"; the current culture decides the casing rules.
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(returnValue.ToLower());
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    _emailUpperCaseCache = null;
                    RaisePropertyChanged(() => Email);
                    RaisePropertyChanged(() => EmailUpperCaseCache);
                    RaisePropertyChanged(() => Name);
                    RaisePropertyChanged(() => FullEmail);
                }
            }
        }

        public string AlphabeticalSortGroup
        {
            // Recomputed from Name on each read; the setters raise no change notification for it.
            get { return (string)_stringToFirstLetterConverter.Convert(Name, typeof(string), null, CultureInfo.CurrentCulture); }
        }

        internal string NameUpperCaseCache
        {
            // On a cache miss this reads Name, whose getter already fills _nameUpperCase; the
            // assignment then stores Name.ToUpper(), which for the DisplayName path is the display
            // name in capitals.
            get { return _nameUpperCase ?? (_nameUpperCase = Name.ToUpper()); }
        }

        public string FirstNameUpperCaseCache
        {
            // A null FirstName caches an empty string, so later reads do not rebuild it.
            get { return _firstNameUpperCase ?? (_firstNameUpperCase = FirstName != null ? FirstName.ToUpper() : string.Empty); }
        }

        public string LastNameUpperCaseCache
        {
            get { return _lastNameUpperCase ?? (_lastNameUpperCase = LastName != null ? LastName.ToUpper() : string.Empty); }
        }

        public string EmailUpperCaseCache
        {
            get { return _emailUpperCaseCache ?? (_emailUpperCaseCache = Email != null ? Email.ToUpper() : string.Empty); }
        }

        public string FullEmail
        {
            // Quotes the name before the address: Name "Ann Lee" gives "Ann Lee" in double quotes,
            // a space, then Email; a null Email leaves a trailing space.
            get { return string.Format("\"{0}\" {1}", Name, Email); }
        }

        public string Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                if (_fax != value)
                {
                    _fax = value;

                    this.RaisePropertyChanged(() => Fax);
                    // Both properties below derive from Fax, so they are notified with it.
                    this.RaisePropertyChanged(() => IsMissingFaxNumber);
                    this.RaisePropertyChanged(() => DisableIfMissingFax);
                }
            }
        }

        public bool IsMissingFaxNumber
        {
            // True when Fax is null, empty or only whitespace.
            get { return !string.IsNullOrWhiteSpace(Fax) ? false : true; }
        }

        public bool DisableIfMissingFax
        {
            get
            {
                // Setting this to true disables only while the fax is missing; once a fax is
                // entered it reads false although the stored flag stays true.
                return _disableIfMissingFax && IsMissingFaxNumber;
            }
            set
            {
                if (_disableIfMissingFax != value)
                {
                    _disableIfMissingFax = value;

                    this.RaisePropertyChanged(() => DisableIfMissingFax);
                }
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                if (_username != value)
                {
                    _username = value;

                    this.RaisePropertyChanged((() => Username));
                }
            }
        }

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;

                    this.RaisePropertyChanged(() => Id);
                }
            }
        }

        public Guid UniqueId
        {
            get
            {
                return _uniqueId;
            }
            set
            {
                if (_uniqueId != value)
                {
                    _uniqueId = value;

                    this.RaisePropertyChanged(() => UniqueId);
                }
            }
        }

        /// <summary>
        /// If the DisplayName is set it will override the forced output of the Name property
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                if(_displayName != value)
                {
                    _displayName = value;
                    // Name checks DisplayName first, so its upper-case cache is cleared here and
                    // rebuilt on the next read.
                    _nameUpperCase = null;
                    this.RaisePropertyChanged(() => DisplayName);
                    this.RaisePropertyChanged(() => Name);
                    this.RaisePropertyChanged(() => NameUpperCaseCache);
                }
            }
        }
    }
}
