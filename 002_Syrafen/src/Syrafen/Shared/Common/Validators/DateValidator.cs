/*
 * Validates Value as an optional date, checking four things in a fixed order: that it parses, that
 * it is present if Required, that it is not below the lower bound, and that it is not above the
 * upper bound. The first failure is thrown as the matching exception.
 */
using System;
using Syrafen.Shared.Common.Exceptions;

namespace Syrafen.Shared.Common.Validators
{
    public class DateValidator : ValidatorBase
    {
        public DateTime? MinValue { get; set; }
        public DateTime? MaxValue { get; set; }

        public override void Validate()
        {
            var value = (DateTime?)null;

            try
            {
                // A conversion failure becomes an InvalidDateException that quotes Value's text
                // and wraps the original error.
                value = Value.AsNullableDateTime();
            }
            catch (Exception innerException)
            {
                if (String.IsNullOrEmpty(FieldName))
                    throw new InvalidDateException(Value.ToString(), Target, innerException);

                throw new InvalidDateException(FieldName, Value.ToString(), Target, innerException);
            }

            if (Required && !value.HasValue)
            {
                // A non-empty CustomRequiredError takes priority over the built-in required-date
                // messages.
                if (!String.IsNullOrEmpty(CustomRequiredError))
                    throw new RequiredFieldException(CustomRequiredError, Target);

                if (String.IsNullOrEmpty(FieldName))
                    throw new RequiredDateException(Target);

                throw new RequiredDateException(FieldName, Target);
            }

            // A missing bound, or one earlier than SqlDateTime.MinValue, is written back as
            // SqlDateTime.MinValue, so MinValue is always set after Validate runs. A null date
            // skips both range checks.
            if (!MinValue.HasValue || MinValue.Value < (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue)
                MinValue = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;

            if (MinValue.HasValue && value.HasValue && value.Value < MinValue.Value)
            {
                if (String.IsNullOrEmpty(FieldName))
                    throw new DateToLowException(MinValue.Value, Target);

                throw new DateToLowException(FieldName, MinValue.Value, Target);
            }

            // Bounds are clamped the same way to SqlDateTime.MaxValue, so dates the SQL type
            // cannot hold are rejected.
            if (!MaxValue.HasValue || MaxValue.Value > (DateTime)System.Data.SqlTypes.SqlDateTime.MaxValue)
                MaxValue = (DateTime)System.Data.SqlTypes.SqlDateTime.MaxValue;

            if (MaxValue.HasValue && value.HasValue && value.Value > MaxValue.Value)
            {
                if (String.IsNullOrEmpty(FieldName))
                    throw new DateToHighException(MaxValue.Value, Target);

                throw new DateToHighException(FieldName, MaxValue.Value, Target);
            }
        }
    }
}
