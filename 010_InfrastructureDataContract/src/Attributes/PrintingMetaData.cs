using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using System;

namespace Infrastructure.DataContract.Attributes
{
    /// <summary>
    /// Attribute used to provide meta data related to printing views for the <see cref="DataContractBase"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrintingMetaData : Attribute, IAttributeData
    {
        #region Constructors

        /// <summary>
        /// Constructs the attribute
        /// </summary>
        /// <param name="propertyName"></param>
        public PrintingMetaData(PrintingMetaDataItem propertyName) : this(propertyName, (string)null, false)
        {
        }

        /// <summary>
        /// Constructs the attribute
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="formatterType"></param>
        public PrintingMetaData(PrintingMetaDataItem propertyName, Type formatterType) : this(propertyName, (string)null, false)
        {
            // FormatterType is set only by this overload, and FormatSpecifier stays null here, so
            // a formatter type and a format string are never combined through the shown
            // constructors.
            FormatterType = formatterType;
        }

        /// <summary>
        /// Constructs the attribute
        /// </summary>
        /// <param name="propertyName">the enum value of the label</param>
        /// <param name="formatSpecifier">the format to apply to the value</param>
        public PrintingMetaData(PrintingMetaDataItem propertyName, string formatSpecifier) : this(propertyName, formatSpecifier, false)
        {

        }

        /// <summary>
        /// Constructs the attribute
        /// </summary>
        /// <param name="propertyName">the enum value of the label</param>
        /// <param name="invariantCulture">if the value should be formatted using the invariant culture</param>
        /// <param name="formatSpecifier">the format to apply to the value</param>
        public PrintingMetaData(PrintingMetaDataItem propertyName, bool invariantCulture, string formatSpecifier) : this(propertyName, formatSpecifier, false)
        {
            // The delegated constructor leaves FormatInvariantCulture false; this overload is the
            // only one that sets it, and it always passes skipAdaptValue as false.
            FormatInvariantCulture = invariantCulture;
        }

        /// <summary>
        /// Constructs the attribute
        /// </summary>
        /// <param name="propertyName">the enum value of the label</param>
        /// <param name="formatSpecifier">the format to apply to the value</param>
        /// <param name="skipAdaptValue">if need to adapt the property value</param>
        public PrintingMetaData(PrintingMetaDataItem propertyName, string formatSpecifier, bool skipAdaptValue)
        {
            // The label is kept as the enum member's name, not its number, so renaming a
            // PrintingMetaDataItem member changes the label every consumer looks up.
            PropertyName = propertyName.ToString();
            // FormatSpecifier may be null, and it is null for the overloads that take no format
            // string.
            FormatSpecifier = formatSpecifier;
            SkipAdaptValue = skipAdaptValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The label of the value
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// The formater to use for the value
        /// </summary>
        public string FormatSpecifier { get; private set; }

        /// <summary>
        /// Format the value using the invariant Culture
        /// </summary>
        public bool FormatInvariantCulture { get; private set; }

        /// <summary>
        /// Skip value adaptation
        /// </summary>
        public bool SkipAdaptValue { get; private set; }

        /// <summary>
        /// Format the value using a specific formatter.
        /// </summary>
        public Type FormatterType { get; private set; }

        #endregion
    }
}
