using System.ComponentModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class PatientListDataModelTests
    {
        private static PatientDataContract PatientWithPhone(string phone)
        {
            return new PatientDataContract
            {
                LastName = "Tremblay",
                FirstName = "Marie",
                ContactInfoCollection = new BindingList<ContactInfoDataContract>
                {
                    new ContactInfoDataContract
                    {
                        Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Phone, TypeValue = phone }
                    }
                }
            };
        }

        [Fact]
        public void APhoneOfDigitsIsFormatted()
        {
            Assert.Equal("514 555-1234", new PatientListDataModel(PatientWithPhone("5145551234"), null).Phone);
        }

        [Fact]
        public void APhoneWrittenWithDashesIsShownAsEntered()
        {
            Assert.Equal("514-555-1234", new PatientListDataModel(PatientWithPhone("514-555-1234"), null).Phone);
        }
    }
}
