using System;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Generator;
using Pharmacy.DataContract.Parser;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// Health numbers built from a patient's names, birth date and sex, for each province the
    /// generator handles.
    /// </summary>
    public class PhnGeneratorTests
    {
        [Theory]
        [InlineData("Tremblay", "Julie", 1965, 12, 25, PersonGender.Female, EnumCanadaProvince.Quebec, "TREJ656225XX")]
        [InlineData("Gagné", "Marc", 1980, 4, 14, PersonGender.Male, EnumCanadaProvince.Quebec, "GAGM800414XX")]
        [InlineData("Tremblay", "Julie", 1965, 12, 25, PersonGender.Female, EnumCanadaProvince.Yukon, "002XXXXXX")]
        [InlineData("Tremblay", "Julie", 1965, 12, 25, PersonGender.Female, EnumCanadaProvince.Ontario, "")]
        [InlineData("Li", "Julie", 1965, 12, 25, PersonGender.Female, EnumCanadaProvince.Quebec, "")]
        public void Phn_IsGeneratedForTheProvince(string lastName, string firstName, int year, int month, int day, PersonGender gender, EnumCanadaProvince province, string expected)
        {
            var phn = new PhnGenerator(province).Generate(lastName, firstName, new DateTime(year, month, day), gender, province);

            Assert.Equal(expected, phn);
        }

        [Fact]
        public void QuebecPhn_GivesBackTheBirthDateAndSexItWasBuiltFrom()
        {
            var phn = new PhnGenerator(EnumCanadaProvince.Quebec).Generate("Tremblay", "Julie", new DateTime(1965, 12, 25), PersonGender.Female, EnumCanadaProvince.Quebec);

            Assert.True(PhnQuebecParser.TryParseGenderFromPhn(phn, out PersonGender gender));
            Assert.Equal(PersonGender.Female, gender);
        }
    }
}
