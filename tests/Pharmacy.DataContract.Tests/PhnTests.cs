using System;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Parser;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// Québec health numbers: birth date, sex and the control digit that gives the century.
    /// </summary>
    public class PhnTests
    {
        [Theory]
        [InlineData("TREJ65622512", 1965, 12, 25, PersonGender.Female)]
        [InlineData("gagm80041410", 1980, 4, 14, PersonGender.Male)]
        [InlineData("TREJ05531510", 2005, 3, 15, PersonGender.Female)]
        [InlineData("TREJ05531515", 1805, 3, 15, PersonGender.Female)]
        public void QuebecPhn_IsParsedToBirthDateAndSex(string phn, int year, int month, int day, PersonGender gender)
        {
            Assert.True(PhnQuebecParser.TryParseBirthDateFromPhn(phn, out DateTime birthDate));
            Assert.Equal(new DateTime(year, month, day), birthDate);
            Assert.True(PhnQuebecParser.TryParseGenderFromPhn(phn, out PersonGender parsedGender));
            Assert.Equal(gender, parsedGender);
            Assert.NotEqual(PhnQuebecParseResult.PhnNotValid, PhnQuebecParser.ParseValidator(phn));
        }

        [Theory]
        [InlineData("TREJ65622519")]
        [InlineData("TREJ6562251")]
        [InlineData("TREJ656A2512")]
        public void QuebecPhn_WithWrongControlDigitOrShape_IsNotValid(string phn)
        {
            Assert.Equal(PhnQuebecParseResult.PhnNotValid, PhnQuebecParser.ParseValidator(phn));
        }

        [Fact]
        public void QuebecPhn_OfWrongLength_GivesNoBirthDateNorSex()
        {
            Assert.False(PhnQuebecParser.TryParseBirthDateFromPhn("TREJ656225", out DateTime birthDate));
            Assert.Equal(DateTime.MinValue, birthDate);
            Assert.False(PhnQuebecParser.TryParseGenderFromPhn("TREJ656225", out PersonGender gender));
            Assert.Equal(PersonGender.Unknown, gender);
        }
    }
}
