// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: how the validators of one member are combined, and
// members whose null value skips them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>How the validators of one member combine.</summary>
    public enum CompositionType
    {
        /// <summary>Every validator must pass; each failure is logged.</summary>
        And,
        /// <summary>One passing validator is enough; else one failure holds all the others.</summary>
        Or
    }

    /// <summary>Runs every validator and logs all of their failures.</summary>
    public class AndCompositeValidator : Validator
    {
        private readonly Validator[] _validators;

        public AndCompositeValidator(params Validator[] validators)
            : base(null, null)
        {
            _validators = validators ?? new Validator[0];
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            foreach (var validator in _validators)
            {
                validator.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Passes when any validator passes (or when it has none); else logs one failure with its
    /// message template, nesting the failures of every validator.
    /// </summary>
    public class OrCompositeValidator : Validator
    {
        private readonly Validator[] _validators;

        public OrCompositeValidator(params Validator[] validators)
            : base(null, null)
        {
            _validators = validators ?? new Validator[0];
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (_validators.Length == 0)
            {
                return;
            }

            var allFailures = new List<ValidationResult>();
            foreach (var validator in _validators)
            {
                var results = new ValidationResults();
                validator.DoValidate(objectToValidate, currentTarget, key, results);
                if (results.IsValid)
                {
                    return;
                }

                allFailures.AddRange(results);
            }

            LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key, allFailures);
        }

        protected override string DefaultMessageTemplate
        {
            get { return "None of the validators of the value passed."; }
        }
    }

    /// <summary>
    /// Sets how the validators of the member it is on are combined (And when absent).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ValidatorCompositionAttribute : Attribute
    {
        public ValidatorCompositionAttribute(CompositionType compositionType)
        {
            CompositionType = compositionType;
        }

        public CompositionType CompositionType { get; private set; }
    }

    /// <summary>
    /// A null value of the member it is on skips all of the member's validators.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class IgnoreNullsAttribute : Attribute
    {
    }
}
