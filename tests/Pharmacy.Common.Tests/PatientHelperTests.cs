namespace Pharmacy.Common.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription.Enum;
    using Xunit;

    /// <summary>
    /// The patient rules of the helpers: insurance cards, the source of a prescribed Rx, the
    /// contacts sent to the replicator and the leaflet language.
    /// </summary>
    public class PatientHelperTests
    {
        private static PatientCardDataContract Card(System.Guid type, TypeState status = TypeState.Active)
        {
            return new PatientCardDataContract { Card = new DataContractBase { UniqueId = type }, Status = status };
        }

        [Fact]
        public void ValidateDuplicateCards_CountsOnlyCardsNotDeleted()
        {
            var twoRamq = new[] { Card(ConstantUniqueIds.RamqInsuranceCard), Card(ConstantUniqueIds.RamqInsuranceCard), Card(ConstantUniqueIds.SaaqInsuranceCard) };
            Assert.Single(InsuranceCardHelper.ValidateDuplicateCards(twoRamq));

            var replaced = new[] { Card(ConstantUniqueIds.RamqInsuranceCard, TypeState.Delete), Card(ConstantUniqueIds.RamqInsuranceCard) };
            Assert.Null(InsuranceCardHelper.ValidateDuplicateCards(replaced));
        }

        [Fact]
        public void GetDefaultAuthoritativeSource_IsThePatientRecordOnlyForARegisteredPatientWithAPhn()
        {
            var registered = new PatientDataContract { DisPatient = new ExternalPatientDataContract { Excluded = false }, PhnCollection = new[] { new PhnDataContract() } };
            var excluded = new PatientDataContract { DisPatient = new ExternalPatientDataContract { Excluded = true }, PhnCollection = new[] { new PhnDataContract() } };

            Assert.Equal(RxAuthoritativeSource.Pat, PrescriptionPrescribeHelper.GetDefaultAuthoritativeSource(registered, true));
            Assert.Equal(RxAuthoritativeSource.Pharmacy, PrescriptionPrescribeHelper.GetDefaultAuthoritativeSource(registered, false));
            Assert.Equal(RxAuthoritativeSource.Pharmacy, PrescriptionPrescribeHelper.GetDefaultAuthoritativeSource(excluded, true));
            Assert.Equal(RxAuthoritativeSource.Pharmacy, PrescriptionPrescribeHelper.GetDefaultAuthoritativeSource(null, true));
        }

        private static ContactInfoDataContract Phone(TypePhoneContactInfo type, ContactTypeContactInfo contact, string number)
        {
            return new ContactInfoDataContract
            {
                Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Phone, TypePhone = type, ContactType = contact, TypeValue = number }
            };
        }

        [Fact]
        public void ConvertPatientContact_SendsThePatientsOwnNumbersAndTheGuardian()
        {
            var contacts = new List<ContactInfoDataContract>
            {
                Phone(TypePhoneContactInfo.Cell, ContactTypeContactInfo.Personal, "5145550001"),
                Phone(TypePhoneContactInfo.Home, ContactTypeContactInfo.Mother, "5145550002"),
                Phone(TypePhoneContactInfo.Work, ContactTypeContactInfo.Personal, "5145550003"),
                Phone(TypePhoneContactInfo.Home, ContactTypeContactInfo.Tutor, "5145550004"),
                new ContactInfoDataContract { Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Email, TypeEmail = TypeEmailContactInfo.Home, TypeValue = "patient@example.com" } }
            };

            var sent = contacts.ConvertPatientContact().ToDictionary(c => c.ContactType, c => c.Value);

            Assert.Equal("5145550001", sent[eContactType.Cellular]);
            Assert.Equal("5145550003", sent[eContactType.Work]);
            Assert.Equal("5145550004", sent[eContactType.ParentOrGuardian]);
            Assert.Equal("patient@example.com", sent[eContactType.Email]);
            // The mother's home number is not the patient's own.
            Assert.False(sent.ContainsKey(eContactType.Home));
            Assert.Null(new List<ContactInfoDataContract>().ConvertPatientContact());
        }

        [Fact]
        public void ConvertPatientContact_SendsTheGuardianAndPolicyholderPhonesNotTheirEmails()
        {
            var contacts = new List<ContactInfoDataContract>
            {
                new ContactInfoDataContract { Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Email, ContactType = ContactTypeContactInfo.Tutor, TypeValue = "guardian@example.com" } },
                new ContactInfoDataContract { Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Email, ContactType = ContactTypeContactInfo.Policyholder, TypeValue = "holder@example.com" } },
                Phone(TypePhoneContactInfo.Home, ContactTypeContactInfo.Tutor, "5145550004"),
                Phone(TypePhoneContactInfo.Home, ContactTypeContactInfo.Policyholder, "5145550005")
            };

            var sent = contacts.ConvertPatientContact().ToDictionary(c => c.ContactType, c => c.Value);

            Assert.Equal("5145550004", sent[eContactType.ParentOrGuardian]);
            Assert.Equal("5145550005", sent[eContactType.PolicyholderPhone]);
        }

        [Fact]
        public void ConvertPatient_SendsTheBusinessNumberAsTheWorkPhone()
        {
            var patient = new PatientDataContract
            {
                ContactInfoCollection = new System.ComponentModel.BindingList<ContactInfoDataContract>
                {
                    Phone(TypePhoneContactInfo.Home, ContactTypeContactInfo.Personal, "5145550001"),
                    Phone(TypePhoneContactInfo.Work, ContactTypeContactInfo.Personal, "5145550002")
                }
            };

            Assert.Equal("5145550002", TorsaTroHelper.ConvertPatient(patient, null, System.TimeZoneInfo.Utc).WorkPhoneNumber);
        }

        [Theory]
        [InlineData(EnumLanguage.Spanish, SoftwareLanguage.English, "Es")]
        [InlineData(EnumLanguage.German, SoftwareLanguage.French, "Fr")]
        [InlineData(EnumLanguage.German, SoftwareLanguage.None, "En")]
        public void GetCurrentPatientVigilanceLanguage_FallsBackOnTheSecondaryLanguage(EnumLanguage language, SoftwareLanguage secondary, string expected)
        {
            Assert.Equal(expected, RxVigilanceEndpointHelper.GetCurrentPatientVigilanceLanguage(language, secondary));
        }
    }
}
