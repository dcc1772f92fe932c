using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// The whole text of every filled language of a <see cref="StringDataContract"/> must match the
    /// pattern. Null and empty texts pass.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizedStringRegexAttribute : ValidationAttribute
    {
        private readonly Regex _regex;

        public LocalizedStringRegexAttribute(string pattern)
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
            Pattern = pattern;
            _regex = new Regex(pattern);
        }

        public string Pattern { get; private set; }

        public override bool IsValid(object value)
        {
            var localizedString = value as StringDataContract;
            if (localizedString == null || localizedString.Languages == null)
            {
                return value == null || localizedString != null;
            }

            return localizedString.Languages.Values.Where(text => !string.IsNullOrEmpty(text)).All(text =>
            {
                var match = _regex.Match(text);
                return match.Success && match.Index == 0 && match.Length == text.Length;
            });
        }
    }
}
