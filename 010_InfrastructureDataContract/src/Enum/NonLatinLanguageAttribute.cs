/*
 * Marker attribute: EnumLanguageExtension.IsNonLatin treats any EnumLanguage member that carries
 * it as non-Latin.
 */
namespace Infrastructure.DataContract.Enum
{
    using System;

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class NonLatinLanguageAttribute : Attribute 
    {
        public NonLatinLanguageAttribute() {}
    }
}
