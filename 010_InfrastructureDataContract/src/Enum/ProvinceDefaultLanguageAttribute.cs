namespace Infrastructure.DataContract.Enum
{
    using System;

    /// <summary>
    /// Custom Attribute to register the Language associated with each provinces.
    /// This Attribute is used on the <see cref="EnumProvince"/> enum.
    /// </summary>
    public class ProvinceDefaultLanguageAttribute : Attribute
    {
        /// <summary>
        /// Gets a value indicating the associated <see cref="EnumLanguage"/> enum.
        /// </summary>
        public EnumLanguage Language { get; private set; }

        /// <summary>
        /// Internal constructor: only this assembly can apply the attribute, which keeps the
        /// province-to-language mapping fixed to the enum here.
        /// </summary>
        internal ProvinceDefaultLanguageAttribute(EnumLanguage language)
        {
            this.Language = language;
        }
    }
}
