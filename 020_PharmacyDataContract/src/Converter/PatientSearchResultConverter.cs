/*
 * Copies patient fields in both directions between the search-result shape and the full
 * PatientDataContract. The Copy overrides delegate to the public static CopyTo pair, which can
 * also be called directly. Each CopyTo writes into an existing destination and touches only the
 * properties it lists, so anything else on the destination survives. Addresses and contact entries
 * are passed through Clone rather than assigned. Status, phone, email and PHN change shape between
 * the single values on the search result and the structures on the full patient.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;

namespace Pharmacy.DataContract.Converter
{
    [TypeConverter(typeof(PatientSearchResultConverter))]
    public class PatientSearchResultConverter : PharmacyConverterBase<PatientSearchResultDataContract, PatientDataContract>
    {
        public override void Copy(CultureInfo culture, PatientSearchResultDataContract source, PatientDataContract destination)
        {
            // The culture argument is not forwarded: CopyTo receives CultureInfo.CurrentCulture,
            // and neither CopyTo reads its culture parameter.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PatientDataContract source, PatientSearchResultDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PatientSearchResultDataContract source,
            PatientDataContract destination)
        {
            destination.UniqueId = source.UniqueId;
            destination.FirstName = source.FirstName;
            destination.LastName = source.LastName;
            destination.MiddleName = source.MiddleName;
            destination.MaidenName = source.MaidenName;
            destination.Suffix = source.Suffix;
            destination.AlterFirstName = source.AlternateFirstName;
            destination.AlterLastName = source.AlternateLastName;
            destination.Gender = source.Gender;
            destination.BirthDate = source.DateOfBirth;
            destination.Language = source.Language;

            // Assigns the result of Clone() instead of the source reference. A null address stays
            // null.
            destination.AddressHome = source.Address != null ? (Infrastructure.DataContract.Address.AddressDataContract)source.Address.Clone() : null;

            // The search result carries only a state, so a new Status is built here and stamped
            // with the UTC time of the copy.
            destination.Status = new Status
                                 {
                                     State = source.Status,
                                     Date = DateTime.UtcNow
                                 };

            destination.Type = source.Type;
            destination.PatientSupportProgramNumber = source.PatientSupportProgramNumber;

            // A blank or missing PHN leaves PhnCollection as it was. Otherwise the collection is
            // replaced by a single entry holding that number.
            if (!String.IsNullOrWhiteSpace(source.Phn))
            {
                destination.PhnCollection = new[]
                {
                    new PhnDataContract()
                    {
                        Phn = source.Phn
                    }
                };
            }
        }

        public static void CopyTo(CultureInfo currentCulture, PatientDataContract source,
            PatientSearchResultDataContract destination)
        {

            destination.UniqueId = source.UniqueId;
            destination.FirstName = source.FirstName;
            destination.LastName = source.LastName;
            destination.MiddleName = source.MiddleName;
            destination.MaidenName = source.MaidenName;
            destination.Suffix = source.Suffix;
            destination.AlternateFirstName = source.AlterFirstName;
            destination.AlternateLastName = source.AlterLastName;
            destination.Gender = source.Gender;
            destination.DateOfBirth = source.BirthDate;
            destination.Language = source.Language;

            destination.Address = source.AddressHome != null ? (Infrastructure.DataContract.Address.AddressDataContract)source.AddressHome.Clone() : null;

            // A patient without a Status maps to TypeState.Others.
            destination.Status = source.Status != null ? source.Status.State : TypeState.Others;

            // Phone, email and PHN are reduced to single values through these methods on the
            // source.
            destination.PhoneNumber = source.DefaultPhoneNumber();
            destination.Email = source.Email();

            destination.Type = source.Type;
            destination.Phn = source.PrimaryPhn();
            destination.PatientSupportProgramNumber = source.PatientSupportProgramNumber;

            // When the source has no contact list, the destination's collection is left unchanged.
            // Otherwise it is replaced by a new BindingList of clones, in source order.
            if (source.ContactInfoCollection != null)
            {
                destination.ContactInfoCollection = new BindingList<ContactInfoDataContract>();
                foreach (ContactInfoDataContract contactInfo in source.ContactInfoCollection)
                {
                    destination.ContactInfoCollection.Add(contactInfo.Clone() as ContactInfoDataContract);
                }
            }

        }
    }
}
