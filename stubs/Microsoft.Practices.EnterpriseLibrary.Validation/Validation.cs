// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation),
// written from the callers in this project: validates an object through its validator attributes.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validates an object through the validators its actual type declares.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Validates <paramref name="target"/> for each rule set given, or for the default rule set
        /// when none is; the failures of all of them come back together.
        /// </summary>
        public static ValidationResults Validate<T>(T target, params string[] rulesets)
        {
            var targetType = target != null ? target.GetType() : typeof(T);
            var validationResults = new ValidationResults();
            if (rulesets == null || rulesets.Length == 0)
            {
                rulesets = new[] { string.Empty };
            }

            foreach (var ruleset in rulesets)
            {
                ValidationFactory.CreateValidator(targetType, ruleset).DoValidate(target, target, null, validationResults);
            }

            return validationResults;
        }
    }
}
