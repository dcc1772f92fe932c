/*
 * Checks presence only: Value is converted to text, and when Required, null or empty text throws
 * the custom required error or a required-string exception. Whitespace-only text passes.
 */
using System;
using Syrafen.Shared.Common;
using Syrafen.Shared.Common.Exceptions;

namespace System;
public class StringValidator : ValidatorBase
{

   public override void Validate()
   {
      string val = Convert.ToString(Value);
      if (Required && String.IsNullOrEmpty(val))
      {
         if (!String.IsNullOrEmpty(CustomRequiredError))
            throw new RequiredFieldException(CustomRequiredError, Target);
         if (String.IsNullOrEmpty(FieldName))
            throw new RequiredStringException(Target);
         throw new RequiredStringException(FieldName, Target);
      }
   }
}
