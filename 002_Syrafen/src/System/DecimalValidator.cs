/*
 * Checks that Value converts to an optional decimal within optional bounds, and reports each
 * failure by throwing a specific exception. The checks run in order (conversion, required,
 * minimum, maximum), so only the first failure surfaces. Each exception is built with or without
 * FieldName depending on whether it is set. The too-low and too-high cases pick the CanLetEmpty
 * variant when the field is not required.
 */
using System;
using Syrafen.Shared.Common;
using Syrafen.Shared.Common.Exceptions;

namespace System;

public class DecimalValidator : ValidatorBase
{
   public decimal? MinValue
   {
      get;
      set;
   }

   public decimal? MaxValue
   {
      get;
      set;
   }

   public override void Validate()
   {
      decimal? val;
      try
      {
         // A conversion failure is rethrown as InvalidNumberException carrying the raw value's
         // text and the original exception.
         val = Value.AsNullableDecimal();
      }
      catch (Exception ex)
      {
         if (String.IsNullOrEmpty(FieldName))
            throw new InvalidNumberException(Value.ToString(), Target, ex);
         throw new InvalidNumberException(FieldName, Value.ToString(), Target, ex);
      }
      if (Required && val.HasValue == false)
      {
         // A custom required message, when set, replaces the number-specific required exception.
         if (String.IsNullOrEmpty(CustomRequiredError))
         {
            if (String.IsNullOrEmpty(FieldName))
               throw new RequiredNumberException(Target);
            throw new RequiredNumberException(FieldName, Target);
         }
         throw new RequiredFieldException(CustomRequiredError, Target);
      }
      // Bounds are inclusive, so a value equal to MinValue passes; an empty optional value skips
      // both bound checks.
      if (MinValue.HasValue && val.HasValue && val < MinValue)
      {
         if (String.IsNullOrEmpty(FieldName))
            if (Required)
               throw new NumberToLowException(MinValue.Value, Target);
            else
               throw new NumberToLowCanLetEmptyException(MinValue.Value, Target);
         if (Required)
            throw new NumberToLowException(FieldName, MinValue.Value, Target);
         throw new NumberToLowCanLetEmptyException(FieldName, MinValue.Value, Target);
      }
      if (MaxValue.HasValue && val.HasValue && val > MaxValue)
      {
         if (String.IsNullOrEmpty(FieldName))
            if (Required)
               throw new NumberToHighException(MaxValue.Value, Target);
            else
               throw new NumberToHighCanLetEmptyException(MaxValue.Value, Target);
         if (Required)
            throw new NumberToHighException(FieldName, MaxValue.Value, Target);

         throw new NumberToHighCanLetEmptyException(FieldName, MaxValue.Value, Target);
      }
   }
}
