/*
 * Callers set Value, Required, FieldName, CustomRequiredError and Target, then call Validate,
 * which each subclass implements by throwing on failure.
 */
namespace System;

public abstract class ValidatorBase
{

   public abstract void Validate();

   public virtual string CustomRequiredError
   {
      get;
      set;
   }

   public virtual string FieldName
   {
      get;
      set;
   }

   public virtual object Target
   {
      get;
      set;
   }

   public virtual object Value
   {
      get;
      set;
   }
   public virtual bool Required
   {
      get;
      set;
   }

   protected ValidatorBase()
   {
   }
}
