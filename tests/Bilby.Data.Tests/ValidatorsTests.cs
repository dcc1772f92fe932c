using System;
using System.Threading;
using Syrafen.Shared.Common;
using Syrafen.Shared.Common.Exceptions;
using Syrafen.Shared.Common.Validators;
using Xunit;

namespace Bilby.Data.Tests
{
    /// <summary>
    /// The form-field validators: each rule reports itself with its own exception, in a fixed order.
    /// </summary>
    public class ValidatorsTests
    {
        [Fact]
        public void IntegerValidator_ChecksFormatThenRequiredThenWholeThenRange()
        {
            Assert.Throws<InvalidNumberException>(() => new IntegerValidator { Value = "douze" }.Validate());
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                CultureInfos.CurrentCulture = "fr";
                var required = Assert.Throws<RequiredNumberException>(() => new IntegerValidator { Value = null, Required = true, FieldName = "Quantité" }.Validate());
                Assert.Equal("Un nombre est requis dans le champ Quantité.", required.Message);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
            // The whole-number rule comes before the range.
            Assert.Throws<IntegerRequiredException>(() => new IntegerValidator { Value = 2.5m, MaxValue = 1 }.Validate());
            Assert.Throws<NumberToHighCanLetEmptyException>(() => new IntegerValidator { Value = 5m, MaxValue = 3 }.Validate());
            Assert.Throws<NumberToLowException>(() => new IntegerValidator { Value = -1m, MinValue = 0, Required = true }.Validate());
            new IntegerValidator { Value = 3m, MinValue = 0, MaxValue = 3 }.Validate();
        }

        [Fact]
        public void DateValidator_ChecksFormatAndBounds()
        {
            Assert.Throws<InvalidDateException>(() => new DateValidator { Value = "pas une date" }.Validate());
            Assert.Throws<RequiredDateException>(() => new DateValidator { Value = "", Required = true }.Validate());
            Assert.Throws<DateToHighException>(() => new DateValidator { Value = new DateTime(2025, 1, 2), MaxValue = new DateTime(2025, 1, 1) }.Validate());
            Assert.Throws<DateToLowException>(() => new DateValidator { Value = new DateTime(2024, 12, 31), MinValue = new DateTime(2025, 1, 1) }.Validate());
            new DateValidator { Value = new DateTime(2025, 1, 1), MinValue = new DateTime(2025, 1, 1), MaxValue = new DateTime(2025, 1, 1) }.Validate();
        }
    }
}
