/*
 * Checks that Value is an optional whole number within optional long bounds, throwing a specific
 * exception at the first failed check. The value is converted to decimal rather than long, so a
 * fractional input is reported as IntegerRequiredException rather than as a conversion failure.
 * The order is conversion, required, whole-number, minimum, then maximum. FieldName and
 * CanLetEmpty variants are chosen as in DecimalValidator.
 */
using System;
using Syrafen.Shared.Common;
using Syrafen.Shared.Common.Exceptions;

namespace System;

public class IntegerValidator : ValidatorBase
{
   public long? MinValue
   {
      get;
      set;
   }

   public long? MaxValue
   {
      get;
      set;
   }

   public override void Validate()
   {
      decimal? val;
      try
      {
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
         if (!String.IsNullOrEmpty(CustomRequiredError))
            throw new RequiredFieldException(CustomRequiredError, Target);
         if (String.IsNullOrEmpty(FieldName))
            throw new RequiredNumberException(Target);
         throw new RequiredNumberException(FieldName, Target);
      }
      if(val.HasValue)
      {
         // Floor and then compare: 4.5 floors to 4, leaving 0.5, and is rejected; -4.5 floors to
         // -5, also leaving 0.5; 4.0 leaves 0 and passes. A value outside the long range makes the
         // cast throw OverflowException.
         long valNumber = (long)Math.Floor(val.Value);
         if (val - valNumber > 0)
         {
            if(String.IsNullOrEmpty(FieldName))
               throw new IntegerRequiredException(Target);
            throw new IntegerRequiredException(FieldName, Target);
         }
      }
      // The long bounds are widened to decimal so the comparison runs in decimal; equal values
      // pass.
      if (MinValue.HasValue && val.HasValue && val < (decimal?)MinValue)
      {
         if (String.IsNullOrEmpty(FieldName))
            if (Required)
               throw new NumberToLowException((decimal)MinValue.Value, Target);
            else
               throw new NumberToLowCanLetEmptyException((decimal)MinValue.Value, Target);
         if (Required)
            throw new NumberToLowException(FieldName, (decimal)MinValue.Value, Target);
         throw new NumberToLowCanLetEmptyException(FieldName, (decimal)MinValue.Value, Target);
      }
      if (MaxValue.HasValue && val.HasValue && val > (decimal?)MaxValue)
      {
         if (String.IsNullOrEmpty(FieldName))
            if (Required)
               throw new NumberToHighException((decimal)MaxValue.Value, Target);
            else
               throw new NumberToHighCanLetEmptyException((decimal)MaxValue.Value, Target);
         if (Required)
            throw new NumberToHighException(FieldName, (decimal)MaxValue.Value, Target);

         throw new NumberToHighCanLetEmptyException(FieldName, (decimal)MaxValue.Value, Target);
      }
   }
}
