using System;
using System.Globalization;
using Infrastructure.DataContract.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Patient;
using Xunit;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// One formatter, one converter and the enum helper that reads the text named by EnumResource.
    /// </summary>
    public class FormattingAndEnumHelperTests
    {
        [Fact]
        public void PhoneNumber_IsLaidOutAndMasked()
        {
            Assert.Equal("(514) 555-1234", PhoneNumberFormatter.GetFormattedPhoneNumber("15145551234"));
            Assert.Equal("514 555-1234", PhoneNumberFormatter.GetFormattedPhoneNumber("514.555.1234", false));
            Assert.Equal("(5**) ***-**34", PhoneNumberFormatter.GetMaskedFormattedPhoneNumber("5145551234"));
            Assert.Equal(string.Empty, PhoneNumberFormatter.GetFormattedPhoneNumber("555-1234"));
        }

        [Fact]
        public void PackUnit_MapsToObservationUnit()
        {
            Assert.Equal(ObservationUnit.Grams, PackUnitToObservationUnitConverter.Convert(new Guid("46F50276-01EB-46F2-983A-A1A037BB8D76")));
            Assert.Equal(ObservationUnit.Undefined, PackUnitToObservationUnitConverter.Convert(new Guid("9557C1A3-9223-4B09-98E4-0A0EF2271912")));
            Assert.Equal(ObservationUnit.Units, PackUnitToObservationUnitConverter.Convert(Guid.Empty));
        }

        [Fact]
        public void EnumMember_GetsTheTextOfItsEnumResource()
        {
            Assert.Equal("Last week", EnumHelper<QuickDateFilter>.GetLocalizedText(QuickDateFilter.LastWeek, CultureInfo.InvariantCulture));
            Assert.Equal("Last 3 months", QuickDateFilter.Last3Months.GetLocalizedText(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FullName_FollowsTheFormat_AndAnUnhandledFormatGivesEmpty()
        {
            var person = new ApplicationUserPersonDataContract { FirstName = "Ann", LastName = "Lee", AlternateLastName = "Roy" };

            Assert.Equal("Lee (Roy), Ann", person.FullName(FullNameFormat.LastCommaFirst));
            Assert.Equal("Ann Lee", person.FullName(FullNameFormat.FirstSpaceLast, false));
            Assert.Equal("Lee Ann", person.FullName(FullNameFormat.LastNameFirstName, false));
            Assert.Equal(string.Empty, person.FullName(FullNameFormat.FamilyNameFirstNameMiddleInitial));
        }
    }
}
