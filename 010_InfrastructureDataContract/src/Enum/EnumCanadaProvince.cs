/*
 * Canadian provinces and territories, each tagged with a default language and a two-letter
 * Description code, numbered in steps of ten from Alberta at 10 to Yukon at 130. None is 0, with
 * Description "-" and English as its language. Quebec is the only member whose default language is
 * French. The two group values, 140 and 150, carry neither attribute, so code that reads those
 * attributes finds none on them.
 */
using System.ComponentModel;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumCanadaProvince))]
    public enum EnumCanadaProvince
    {
        /// <summary>
        /// The zero default, so an unset province reads as None and carries "-" as its code.
        /// </summary>
        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("-")]
        None = 0,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("AB")]
        Alberta = 10,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("BC")]
        BritishColumbia = 20,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("MB")]
        Manitoba = 30,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("NB")]
        NewBrunswick = 40,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("NL")]
        NewfoundlandAndLabrador = 50,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("NS")]
        NovaScotia = 60,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("NT")]
        NorthwestTerritories = 70,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("NU")]
        Nunavut = 80,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("ON")]
        Ontario = 90,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("PE")]
        PrinceEdwardIsland = 100,

        /// <summary>
        /// The only member tagged French; every other member with a language attribute is English.
        /// </summary>
        [ProvinceDefaultLanguage(EnumLanguage.French)]
        [Description("QC")]
        Quebec = 110,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("SK")]
        Saskatchewan = 120,

        [ProvinceDefaultLanguage(EnumLanguage.English)]
        [Description("YT")]
        Yukon = 130,
        /// <summary>
        /// Groups of provinces: every province but Quebec, and all of Canada.
        /// </summary>
        AllProvinceExceptQuebec = 140,
        CanadaWide = 150
    }
}
