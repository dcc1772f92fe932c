/*
 * Builds a list of field-by-field comparison rows between a local patient record and the
 * demographic part of a DIS profile. Each row holds the local value, the remote value and a
 * difference flag from DisCompareUtil. Compare appends rows in this order: personal fields,
 * address fields, a province placeholder, an id-matched country, telephone numbers, a name-matched
 * country, then parent names in Quebec. The province row is completed late because the remote
 * province is first passed to DisHelper with a CDM service from the service locator, then resolved
 * by GetProvince, which may read it again by id. Countries are looked up in
 * HardcodedCollections.Countries by UniqueId.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Infrastructure.Proxy;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.Search;

namespace Pharmacy.Presentation.DIS
{
    public static class PatientComparator
    {
        /// <summary>
        /// Returns an empty list rather than failing when the profile or its demographic is
        /// missing; patient itself is read without a null check. With compareAddressOnly set, the
        /// personal-info and parent-name rows are left out, but the address, province, country and
        /// telephone rows are still built. The ActiveProvince of applicationContext decides between
        /// the middle-name row and the four parent-name rows.
        /// </summary>
        public static List<PatientCompare> Compare(
              PatientDataContract patient, 
              DisProfileDataContract disPatientProfile, 
              IApplicationContext applicationContext,
              bool compareAddressOnly = false)
        {
            List<PatientCompare> compareCollection = new List<PatientCompare>();

            if (disPatientProfile == null)
                return compareCollection;

            var demographic = disPatientProfile.Demographic;
            if (demographic == null)
                return compareCollection;

            PatientCompare cp = null;
         
            if (!compareAddressOnly)
            {
                // Only the first PHN of the patient is compared; with none, an empty string stands
                // in so the row still appears.
                var phn = new PhnDataContract { Phn = string.Empty };
                if (patient.PhnCollection != null && patient.PhnCollection.Length > 0)
                    phn = patient.PhnCollection[0];

                // Personal Info
                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.Phn,
                    ValueLocal = phn.Phn,
                    ValueRemote = demographic.Phn,
                    IsDifferent = DisCompareUtil.Diff(phn.Phn, demographic.Phn)
                };
                compareCollection.Add(cp);

                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.FirstName,
                    ValueLocal = patient.FirstName,
                    ValueRemote = demographic.FirstName,
                    IsDifferent = DisCompareUtil.Diff(patient.FirstName, demographic.FirstName)
                };
                compareCollection.Add(cp);

                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.LastName,
                    ValueLocal = patient.LastName,
                    ValueRemote = demographic.LastName,
                    IsDifferent = DisCompareUtil.Diff(patient.LastName, demographic.LastName)
                };
                compareCollection.Add(cp);

                // Outside Quebec a middle-name row is added; in Quebec it is left out and
                // parent-name rows are appended at the end instead.
                if (applicationContext.ActiveProvince != EnumCanadaProvince.Quebec)
                {
                    cp = new PatientCompare
                    {
                        CompareOptions = CompareOptions.MiddleName,
                        ValueLocal = patient.MiddleName,
                        ValueRemote = demographic.MiddleName,
                        IsDifferent = DisCompareUtil.Diff(patient.MiddleName, demographic.MiddleName)
                    };
                    compareCollection.Add(cp);
                }

                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.BirthDate,
                    ValueLocal = patient.BirthDate,
                    ValueRemote = demographic.DateOfBirth,
                    IsDifferent = DisCompareUtil.Diff(patient.BirthDate, demographic.DateOfBirth)
                };
                compareCollection.Add(cp);

                // Gender values are shown as their ToString text but compared as boxed values; the
                // casts pick the Diff overload that takes object.
                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.Gender,
                    ValueLocal = patient.Gender.ToString(),
                    ValueRemote = demographic.Gender.ToString(),
                    IsDifferent = DisCompareUtil.Diff((object)patient.Gender, (object)demographic.Gender)
                };
                compareCollection.Add(cp);
            }
           
            // Address info
            cp = new PatientCompare
            {
                CompareOptions = CompareOptions.AddressStreetNumber,
                ValueLocal = patient.AddressHome?.StreetNumber,
                ValueRemote = demographic.Address?.StreetNumber,
                IsDifferent = DisCompareUtil.Diff(patient.AddressHome?.StreetNumber, demographic.Address?.StreetNumber)
            };
            compareCollection.Add(cp);

            // Street name is the one address field whose difference is judged from the two whole
            // addresses through DiffStreet, not from the street-name strings shown in the row.
            cp = new PatientCompare
            {
                CompareOptions = CompareOptions.AddressStreetName,
                ValueLocal = patient.AddressHome?.StreetName ?? string.Empty,
                ValueRemote = demographic.Address?.StreetName ?? string.Empty,
                IsDifferent = DisCompareUtil.DiffStreet(patient.AddressHome, demographic.Address)
            };
            compareCollection.Add(cp);

            cp = new PatientCompare
            {
                CompareOptions = CompareOptions.AddressUnitSuiteApt,
                ValueLocal = patient.AddressHome?.UnitSuiteApt ?? string.Empty,
                ValueRemote = demographic.Address?.UnitSuiteApt ?? string.Empty,
                IsDifferent = DisCompareUtil.Diff(patient.AddressHome?.UnitSuiteApt ?? string.Empty, demographic.Address?.UnitSuiteApt ?? string.Empty)
            };
            compareCollection.Add(cp);

            cp = new PatientCompare
            {
                CompareOptions = CompareOptions.AddressCity,
                ValueLocal = patient.AddressHome?.City ?? string.Empty,
                ValueRemote = demographic.Address?.City ?? string.Empty,
                IsDifferent = DisCompareUtil.Diff(patient.AddressHome?.City ?? string.Empty, demographic.Address?.City ?? string.Empty)
            };
            compareCollection.Add(cp);

            cp = new PatientCompare
            {
                CompareOptions = CompareOptions.AddressPostalCode,
                ValueLocal = patient.AddressHome?.PostalCode ?? string.Empty,
                ValueRemote = demographic.Address?.PostalCode ?? string.Empty,
                IsDifferent = DisCompareUtil.Diff(patient.AddressHome?.PostalCode ?? string.Empty, demographic.Address?.PostalCode ?? string.Empty)
            };
            compareCollection.Add(cp);

            // The province row keeps its place here; its values are filled in below, once the
            // remote province has been resolved.
            PatientCompare provinceCompare = new PatientCompare { CompareOptions = CompareOptions.AddressProvince };
            compareCollection.Add(provinceCompare);

            // A missing address or country gives Guid.Empty, which is then used as the lookup key
            // in the country list.
            Guid patientCountryUniqueId = patient.AddressHome?.Country?.UniqueId ?? Guid.Empty;
            Guid demographicCountryUniqueId = demographic.Address?.Country?.UniqueId ?? Guid.Empty;

            CountryDataContract locCountry = HardcodedCollections.Countries.FirstOrDefault(c => c.UniqueId == patientCountryUniqueId);
            CountryDataContract remCountry = HardcodedCollections.Countries.FirstOrDefault(c => c.UniqueId == demographicCountryUniqueId);
            // The id-matched country row is added only when the remote country id is found in the
            // list; the local side may still be null when the patient's id is not found.
            if (remCountry != null)
            {
                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.AddressCountry,
                    ValueLocal = locCountry,
                    ValueRemote = remCountry,
                    IsDifferent = DisCompareUtil.Diff(locCountry, remCountry),
                };
                compareCollection.Add(cp);
            }

            // Telephones
            var disTelephoneCollection = demographic.PhoneNumbers != null ? demographic.PhoneNumbers.ToList() : null;
            var disTelephoneTypeCollection = demographic.PhoneTypes != null ? demographic.PhoneTypes.ToList() : null;
            // Phone types are read by the same index as the numbers, in matching order. A number
            // without a type (null or shorter type list) matches no local entry and is shown as a
            // home phone row.
            if (disTelephoneCollection != null && disTelephoneCollection.Count > 0)
            {
                for (int i = 0; i < disTelephoneCollection.Count; i++)
                {
                    TypePhoneContactInfo? disTelephoneType = disTelephoneTypeCollection != null && i < disTelephoneTypeCollection.Count ? disTelephoneTypeCollection[i] : (TypePhoneContactInfo?)null;

                    // The local match is the first phone contact of the same type, so two remote
                    // numbers of one type, e.g. two Cell numbers, are both compared with the same
                    // local cell entry; an untyped remote number never matches and is compared
                    // with an empty string.
                    var loc = patient.ContactInfoCollection.FirstOrDefault(
                        a => 
                            disTelephoneType != null && 
                            a.Entry.Category == CategoryContactInfo.Phone && 
                            a.Entry.TypePhone == disTelephoneType);

                    // Any type other than Cell, Work or Fax is shown as a home phone row.
                    CompareOptions compareOption = CompareOptions.ContactHomePhone;

                    if (disTelephoneType == TypePhoneContactInfo.Cell)
                        compareOption = CompareOptions.ContactCellPhone;
                    else if (disTelephoneType == TypePhoneContactInfo.Work)
                        compareOption = CompareOptions.ContactWorkPhone;
                    else if (disTelephoneType == TypePhoneContactInfo.Fax)
                        compareOption = CompareOptions.PhoneFax;

                    cp = new PatientCompare
                    {
                        CompareOptions = compareOption,
                        ValueLocal = (loc != null ? loc.Entry.TypeValue : string.Empty),
                        ValueRemote = disTelephoneCollection[i],
                        IsDifferent = DisCompareUtil.Diff((loc != null ? loc.Entry.TypeValue : string.Empty), disTelephoneCollection[i])
                    };
                    compareCollection.Add(cp);
                }
            }
            
            // The CDM service is resolved here and handed to DisHelper before the remote province
            // is read, so GetProvince(demographic.Address) sees the demographic as DisHelper
            // leaves it.
            IPharmacyCdmService cdmService = ServiceLocator.Current.GetInstance<IPharmacyCdmService>();
            DisHelper.SetProvinceDataContractForDisPatient(demographic, cdmService);

            // Either call can return a fresh default province with empty names and Province None,
            // or a province read by id from the CDM client.
            ProvinceDataContract patientProvince = GetProvince(patient.AddressHome);
            ProvinceDataContract disProvince = GetProvince(demographic.Address);

            // Deleted is cleared on the local province every time. The remote one is stamped with
            // the current UTC time below when the DIS address or its province object is missing,
            // so this field differs between the two sides only in that case.
            patientProvince.Deleted = null;

            // When the remote province resolved to None, its abbreviation and name are both
            // overwritten with the raw ProvinceName of the DIS address, or empty text when there
            // is no address; this also covers a province read by id whose Province is None.
            if (disProvince.Province != null && disProvince.Province == EnumCanadaProvince.None)
            {
                disProvince.Abbreviation = new StringDataContract(demographic.Address != null ? demographic.Address.ProvinceName : string.Empty);
                disProvince.Name = new StringDataContract(demographic.Address != null ? demographic.Address.ProvinceName : string.Empty);
            }
            disProvince.Deleted = demographic.Address != null && demographic.Address.Province != null ? (DateTime?)null : DateTime.UtcNow;
            provinceCompare.ValueLocal = patientProvince;
            provinceCompare.ValueRemote = disProvince;
            provinceCompare.IsDifferent = DisCompareUtil.Diff(patientProvince, disProvince);

            CountryDataContract patientCountry = null;
            CountryDataContract disCountry = null;

            // Single requires the id to occur exactly once in HardcodedCollections.Countries and
            // throws otherwise; with no id, a country with empty name text is used instead.
            if (patient.AddressHome != null && patient.AddressHome.Country != null && patient.AddressHome.Country.UniqueId != Guid.Empty)
            {
                patientCountry = HardcodedCollections.Countries.Single(i => i.UniqueId == patient.AddressHome.Country.UniqueId);
            }
            else
            {
                patientCountry = new CountryDataContract { Name = new StringDataContract(string.Empty) };
            }

            // The remote country follows the same rule as the local one above.
            if (demographic.Address != null && demographic.Address.Country != null && demographic.Address.Country.UniqueId != Guid.Empty)
            {
                disCountry = HardcodedCollections.Countries.Single(i => i.UniqueId == demographic.Address.Country.UniqueId);
            }
            else
            {
                disCountry = new CountryDataContract { Name = new StringDataContract(string.Empty) };
            }

            patientCountry.Name.Current = patientCountry.Name != null ? patientCountry.Name.Current : string.Empty;
            disCountry.Name.Current = disCountry.Name != null ? disCountry.Name.Current : string.Empty;

            // This row, compared by name text, is added only when no AddressCountry row was added
            // above, so the country is never listed twice.
            if (remCountry == null && disCountry != null && !string.IsNullOrEmpty(disCountry.Name.Current))
            {
                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.AddressCountry,
                    ValueLocal = patientCountry,
                    ValueRemote = disCountry,
                    IsDifferent = DisCompareUtil.Diff(patientCountry.Name.Current, disCountry.Name.Current)
                };

                compareCollection.Add(cp);
            }

            // Quebec only, and only for a full comparison: parent names come from the remote side
            // alone, so each row carries an empty local value and is never flagged as different.
            if (!compareAddressOnly && applicationContext.ActiveProvince == EnumCanadaProvince.Quebec)
            {
                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.MotherLastName,
                    ValueLocal = "",
                    ValueRemote = demographic.MotherLastName,
                    IsDifferent = false
                };
                compareCollection.Add(cp);


                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.MotherFirstName,
                    ValueLocal = "",
                    ValueRemote = demographic.MotherFirstName,
                    IsDifferent = false
                };
                compareCollection.Add(cp);

                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.FatherLastName,
                    ValueLocal = "",
                    ValueRemote = demographic.FatherLastName,
                    IsDifferent = false
                };
                compareCollection.Add(cp);


                cp = new PatientCompare
                {
                    CompareOptions = CompareOptions.FatherFirstName,
                    ValueLocal = "",
                    ValueRemote = demographic.FatherFirstName,
                    IsDifferent = false
                };
                compareCollection.Add(cp);

            }
            // The list order is the order of the Add calls above, with the province row at the
            // position of its placeholder.
            return compareCollection;
        }

        /// <summary>
        /// Resolves an address to a province object and never returns null. Example: Province null
        /// and ProvinceName "Ontario" gives Name and Abbreviation both "Ontario" with Province
        /// None. A Province with a non-empty UniqueId is read by id, and a non-null read result is
        /// returned in place of everything else.
        /// </summary>
        private static ProvinceDataContract GetProvince(AddressDataContract patientAddress)
        {
            ProvinceDataContract result = new ProvinceDataContract
            {
                Abbreviation = new StringDataContract(),
                Name = new StringDataContract(),
                Province = EnumCanadaProvince.None
            };

            // No address, or neither a province object nor a province name, gives the default with
            // empty strings and None.
            if (patientAddress == null)
                return result;

            if (patientAddress.Province == null && string.IsNullOrEmpty(patientAddress.ProvinceName))
                return result;

            ProvinceDataContract addProvince = patientAddress.Province;
            // A province whose UniqueId is Guid.Empty is not read; it falls through to the name
            // path, so its own Province value is not carried into the result.
            if (addProvince != null && addProvince.UniqueId != Guid.Empty)
            {
                ProvinceDataContract province = ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>().ReadProvince(addProvince.UniqueId);
                if (province != null)
                    return province;
            }

            // The same free-text name fills both name and abbreviation; with no name, the default
            // empty strings stay.
            if (!string.IsNullOrEmpty(patientAddress.ProvinceName))
            {
                result.Name = new StringDataContract(patientAddress.ProvinceName);
                result.Abbreviation = new StringDataContract(patientAddress.ProvinceName);
            }
            
            return result;
        }
    }
}
