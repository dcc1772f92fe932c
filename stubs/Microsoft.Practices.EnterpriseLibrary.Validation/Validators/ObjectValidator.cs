// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: validation of a member's own object or of each item
// of a member's collection, through the validators their types declare.
using System;
using System.Collections;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Validates a non-null object through the validators of its actual type for a rule set; the
    /// failures found inside are added as they are (keyed by the inner members). Null passes.
    /// </summary>
    public class ObjectValidator : Validator
    {
        public ObjectValidator(string targetRuleset)
            : base(null, null)
        {
            TargetRuleset = targetRuleset ?? string.Empty;
        }

        public string TargetRuleset { get; private set; }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                return;
            }

            ValidationFactory.CreateValidator(objectToValidate.GetType(), TargetRuleset)
                .DoValidate(objectToValidate, objectToValidate, null, validationResults);
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The object is not valid."; }
        }
    }

    /// <summary>
    /// Validates each non-null item of a collection through the validators of the item's actual
    /// type. Null passes; a value that is not a collection fails with the message template.
    /// </summary>
    public class ObjectCollectionValidator : Validator
    {
        public ObjectCollectionValidator(string targetRuleset)
            : base(null, null)
        {
            TargetRuleset = targetRuleset ?? string.Empty;
        }

        public string TargetRuleset { get; private set; }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                return;
            }

            var items = objectToValidate as IEnumerable;
            if (items == null || objectToValidate is string)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                return;
            }

            foreach (var item in items)
            {
                if (item != null)
                {
                    ValidationFactory.CreateValidator(item.GetType(), TargetRuleset).DoValidate(item, item, null, validationResults);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The value is not a collection."; }
        }
    }

    /// <summary>
    /// Puts an <see cref="ObjectValidator"/> on a member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class ObjectValidatorAttribute : ValidatorAttribute
    {
        /// <summary>The object is validated for the default rule set.</summary>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ObjectValidator(string.Empty);
        }
    }

    /// <summary>
    /// Puts an <see cref="ObjectCollectionValidator"/> on a member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class ObjectCollectionValidatorAttribute : ValidatorAttribute
    {
        /// <summary>The items are validated for the default rule set.</summary>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ObjectCollectionValidator(string.Empty);
        }
    }
}
