using System;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Names the resource class used to look up display text for an enum. The optional regex
    /// patterns and replacements rewrite enum names and values into resource keys.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public class EnumResource : Attribute
    {
        public string ResourceClassTypeName { get; private set; }

        public string EnumNamePattern { get; private set; } //Regular expression pattern to look for such as (?<Letter>\w)\.(?<Number>\d\d)

        public string EnumNameReplacement { get; private set; } //Lookup replace pattern For Enum Name pattern like ${Letter}_${Number} '(\w)\.(\d\d)'

        public string ValuePattern { get; private set; } //Regular expression pattern to look for such as (?<Letter>\w)\.(?<Number>\d\d) '(\w)\.(\d\d)'

        public string ValueReplacement { get; private set; } //Lookup replace pattern For Value pattern like ${Letter}_${Number} '(\w)\.(\d\d)'

        /// <summary>
        /// The constructor with only a class name leaves every pattern and replacement null.
        /// </summary>
        public EnumResource(string resourceClassTypeName)
            : this(resourceClassTypeName, null, null, null, null) { }

        /// <summary>
        /// The patterns are set without replacements, and the replacements stay null.
        /// </summary>
        public EnumResource(string resourceClassTypeName, string enumNamePattern, string valuePattern)
            : this(resourceClassTypeName, enumNamePattern, valuePattern, null, null) { }

        public EnumResource(string resourceClassTypeName, string enumNamePattern, string valuePattern, string enumNameReplacement, string valueReplacement)
        {
            ResourceClassTypeName = resourceClassTypeName;
            EnumNamePattern = enumNamePattern;
            ValuePattern = valuePattern;
            EnumNameReplacement = enumNameReplacement;
            ValueReplacement = valueReplacement;
        }

    }
}
