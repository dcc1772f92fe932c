/*
 * Wraps a patient search result from the DIS contract as a view model, exposing its fields as
 * read-only properties and turning it into a PatientDataContract. The constructor hands the result
 * to the base PatientDataModel and also keeps its own typed reference. As a result, members not
 * declared here, such as Phn, Address, BirthDate and ContactInfoTypeValue, come from the base,
 * while the extra properties read the stored contract. ToPatientDataContract resolves provinces,
 * copies the address, builds PHN and contact lists that depend on the active province, then
 * assembles the patient contract.
 */
using Pharmacy.DataContract.DIS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientDisDataModel : PatientDataModel
    {
        /// <summary>
        /// Same object given to the base constructor, held here with its DIS type so that fields
        /// the base type lacks can be read.
        /// </summary>
        private readonly PatientDisSearchResultDataContract _patientDisSearchResult;

        public PatientDisDataModel(PatientDisSearchResultDataContract patientSearchResult, bool fromDemographic)
            : base(patientSearchResult)
        {
            _patientDisSearchResult = patientSearchResult;
            FromDemographic = fromDemographic;
        }

        public string Score
        {
            get { return _patientDisSearchResult.Score; }
        }

        public string PatientKey
        {
            get { return _patientDisSearchResult.PatientKey; }
        }

        public string Ecid
        {
            get { return _patientDisSearchResult.Ecid; }
        }

        /// <summary>
        /// Set once from the constructor argument and never changed afterwards.
        /// </summary>
        public bool FromDemographic { get; private set; }

        /// <summary>
        /// Recomputed on every read, so it always matches the current SecondaryPhnList of the
        /// search result.
        /// </summary>
        public string SecondaryPHNsText
        {
            get { return ParseSecondaryPHNs(_patientDisSearchResult.SecondaryPhnList); }
        }

        public bool DisplayDeceasedInfo
        {
            get { return _patientDisSearchResult.Status == Pharmacy.DataContract.Common.TypeState.Deceased; }
        }

        /// <summary>
        /// Null unless the status is Deceased, so a StatusDate on a patient with any other status
        /// is never shown.
        /// </summary>
        public DateTime? DeceasedDate
        {
           get { return _patientDisSearchResult.Status == Pharmacy.DataContract.Common.TypeState.Deceased ? _patientDisSearchResult.StatusDate : (DateTime?)null; }
        }

        public string MotherLastName
        {
            get { return _patientDisSearchResult.MotherLastName; }
        }

        public string MotherFirstName
        {
            get { return _patientDisSearchResult.MotherFirstName; }
        }

        public string FatherLastName
        {
            get { return _patientDisSearchResult.FatherLastName; }
        }

        public string FatherFirstName
        {
            get { return _patientDisSearchResult.FatherFirstName; }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // The base handles its own culture-dependent properties first; DeceasedDate is raised
            // here because it is declared in this class.
            base.OnLanguageChange(culture);
            //Refresh DeceasedDate based on the current culture
            RaisePropertyChanged(() => DeceasedDate);
        }

        /// <summary>
        /// For ["123","456"] the result is "123;456". A null list gives an empty string, and so
        /// does an empty list, since joining no elements yields "".
        /// </summary>
        protected string ParseSecondaryPHNs(List<string> phnList)
        {
            if (phnList != null)
            {
                var strArray = phnList.ToArray();
                return string.Join(";", strArray);
            }

            return string.Empty;
        }

        public PatientDisSearchResultDataContract PatientDisSearchResult
        {
            get { return _patientDisSearchResult; }
        }

        public PatientDataContract ToPatientDataContract()
        {
            // Looks up the province by its numeric value first. If that returns null, no value or
            // None, it looks up by ProvinceName instead. If both fail, resultProvinceValue falls
            // back to None.
            var resultProvince = FindProvince(_patientDisSearchResult.Province.HasValue ? new DataContractBase(_patientDisSearchResult.Province.Value) : null);
            if (resultProvince == null || !resultProvince.Province.HasValue || resultProvince.Province.Value == Infrastructure.DataContract.Enum.EnumCanadaProvince.None)
                resultProvince = FindProvince(_patientDisSearchResult.ProvinceName);
            var resultProvinceValue = resultProvince != null ? resultProvince.Province ?? Infrastructure.DataContract.Enum.EnumCanadaProvince.None : Infrastructure.DataContract.Enum.EnumCanadaProvince.None;
            var phnList = new List<PhnDataContract>();
            // At most one PHN is produced, taken from the inherited Phn and tagged with the
            // resolved province; an empty Phn leaves the array empty.
            if (!string.IsNullOrEmpty(Phn))
            {
                phnList.Add(new PhnDataContract
                {
                    Phn = Phn,
                    Province = resultProvinceValue
                });
            }
            // The address is cloned so that replacing its Province below does not change the
            // Address this view model shows.
            var homeAddress = Address == null ? null : (Infrastructure.DataContract.Address.AddressDataContract)Address.Clone();
            BindingList<ContactInfoDataContract> contactInfoList = null;
            List<string> phoneNumbers = null;
            List<Pharmacy.DataContract.Common.TypePhoneContactInfo> phoneTypes = null;
            // When the search result carries no status date, the current UTC time is used so that
            // Status.Date is always set.
            var ccDate = _patientDisSearchResult.StatusDate;
            var ccStatus = new Pharmacy.DataContract.Common.Status
            {
                State = _patientDisSearchResult.Status,
                Date = ccDate != null ? ccDate.Value : DateTime.UtcNow
            };
            if (homeAddress != null)
            {
                // Same two-step lookup as for the patient province: by the address's province
                // first, then by its ProvinceName.
                var provinces = FindProvince(homeAddress.Province);
                if (provinces == null || !provinces.Province.HasValue || provinces.Province.Value == Infrastructure.DataContract.Enum.EnumCanadaProvince.None)
                    provinces = FindProvince(homeAddress.ProvinceName);

                homeAddress.Province = provinces;
            }
            else
            {
                // With no address, a new one is created holding only the empty province, so
                // AddressHome is never null.
                var province = FindEmptyProvince();

                homeAddress = new Infrastructure.DataContract.Address.AddressDataContract
                {
                    Province = province
                };
            }

            contactInfoList = new BindingList<ContactInfoDataContract>();

            // In Saskatchewan only this single entry is built, from ContactInfoTypeValue and the
            // result's PhoneType. Every other province uses the phone lists below instead; the two
            // branches exclude each other on ActiveProvince.
            if (!string.IsNullOrEmpty(ContactInfoTypeValue) && ViewModelFactory.ApplicationContext.ActiveProvince == Infrastructure.DataContract.Enum.EnumCanadaProvince.Saskatchewan)
            {
                contactInfoList.Add(new ContactInfoDataContract
                {
                    Entry = new ContactInfoEntryDataContract
                    {
                        Category =
                            Pharmacy.DataContract.Common.CategoryContactInfo.Registration,
                        ContactType = Pharmacy.DataContract.Common.
                            ContactTypeContactInfo.Personal,
                        TypeValue = ContactInfoTypeValue,
                        TypePhone = _patientDisSearchResult.PhoneType
                    }
                });
            }

            phoneNumbers = _patientDisSearchResult.PhoneNumbers == null ? null : _patientDisSearchResult.PhoneNumbers.ToList();
            phoneTypes = _patientDisSearchResult.PhoneTypes == null ? null : _patientDisSearchResult.PhoneTypes.ToList();

            // Numbers and types are paired by index, which relies on phoneTypes holding an entry
            // for every index of phoneNumbers. For example, two numbers with types [Home, Cell]
            // give two entries with those types in order.
            if (phoneNumbers != null && phoneNumbers.Count > 0 && ViewModelFactory.ApplicationContext.ActiveProvince != Infrastructure.DataContract.Enum.EnumCanadaProvince.Saskatchewan)
            {
                for (var i = 0; i < phoneNumbers.Count; i++)
                {
                    contactInfoList.Add(new ContactInfoDataContract
                    {
                        Entry = new ContactInfoEntryDataContract
                        {
                            Category =
                                Pharmacy.DataContract.Common.CategoryContactInfo.Registration,
                            ContactType = Pharmacy.DataContract.Common.
                                ContactTypeContactInfo.Personal,
                            TypeValue = phoneNumbers[i],
                            TypePhone = phoneTypes[i]
                        }
                    });
                }
            }

            // Names come from the stored search result, while BirthDate, Language and Gender come
            // from the inherited view-model members. SecondaryPhnList is assigned by reference, so
            // the contract and this model share one list.
            var patient = new PatientDataContract
            {
                FirstName = _patientDisSearchResult.FirstName,
                LastName = _patientDisSearchResult.LastName,
                AlterFirstName = _patientDisSearchResult.AlternateFirstName,
                MiddleName = _patientDisSearchResult.MiddleName,
                BirthDate = BirthDate,
                Language = Language,
                Gender = Gender,
                AddressHome = homeAddress,
                Status = ccStatus,
                PhnCollection = phnList.ToArray(),
                ContactInfoCollection = contactInfoList,
                EffectiveTime = _patientDisSearchResult.EffectiveTime == null ? default(DateTime?) : _patientDisSearchResult.EffectiveTime,
                SecondaryPhnList = _patientDisSearchResult.SecondaryPhnList
            };
            return patient;
        }
    }
}
