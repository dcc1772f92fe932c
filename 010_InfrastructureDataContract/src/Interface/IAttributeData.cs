using System;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// This interface describe the data contract for the attribute data that are required when using the Model data annotation 
    /// and Attribute Formatter feature.
    /// Reference: http://msdn.microsoft.com/en-us/library/gg696199.aspx
    /// </summary>
    public interface IAttributeData
    {
        /// <summary>
        /// Specifies the name that is used on error messages to refer to the field being validated 
        /// instead of the actual property name.
        /// Usage example:
        /// [Range(0, 120, FormatterType=typeof(AgeFormatter), PropertyName = "Age")]
        /// public int Age {get; set;}
        /// </summary>
        string PropertyName { get;}
        /// <summary>
        /// The format specifier applied to the property when the property value is outputted by a class that has 
        /// formatting support.This is commonly used with string Format feature for formatting purpose.
        /// Usage example :
        /// [Range(0, 120, FormatterType=typeof(AgeFormatter), FormatSpecifier = "{0:#0.00}")]
        /// public int Age {get; set;}
        /// </summary>
        string FormatSpecifier { get;}
        /// <summary>
        /// Format using the loc rule of the culture.false to format using the current culture.true to format 
        /// using the invariant culture.The default is true.
        /// Usage example:
        /// [Range(0, 120, FormatterType=typeof(AgeFormatter), InvariantCulture = false)]
        /// public int Age {get; set;}
        /// </summary>
        bool FormatInvariantCulture { get;}
        /// <summary>
        /// Indicates whether to adapt the attribute property value.
        /// </summary>
        bool SkipAdaptValue { get; }
        /// <summary>
        /// Represents the formatter type to format the attribute value.
        /// This type could be IFormatter<![CDATA[<T>]]> type.
        /// Usage example:
        /// [Range(0, 120, FormatterType=typeof(AgeFormatter))]
        /// public int Age { get;set;}
        /// </summary>
        Type FormatterType { get;}
    }
}
