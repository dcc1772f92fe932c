/*
 * Province helpers. The default language is read by reflection from a
 * ProvinceDefaultLanguageAttribute on the enum member, falling back to English. There are four
 * single-province equality checks, and a switch that looks up each province's Dis third-party
 * unique id in ConstantUniqueIds.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class EnumCanadaProvinceExtensions
    {
        public static EnumLanguage GetDefaultLanguage(this EnumCanadaProvince p)
        {
            // Reflects on the enum field named after the value. A value with no named member, e.g.
            // a cast integer, gives a null name, and GetField then throws ArgumentNullException.
            Type type = p.GetType();
            string name = System.Enum.GetName(type, p);
            var attributes = type.GetField(name).GetCustomAttributes(false).OfType<ProvinceDefaultLanguageAttribute>();

            // SingleOrDefault throws if a member carries more than one such attribute. A member
            // without one defaults to English.
            ProvinceDefaultLanguageAttribute defaultProvinceLanguage = attributes.SingleOrDefault();
            
            if (defaultProvinceLanguage == null)
            {
                return EnumLanguage.English;
            }
            return defaultProvinceLanguage.Language;
        }

        public static bool IsQuebec(this EnumCanadaProvince p)
        {
            return p == EnumCanadaProvince.Quebec;
        }

        public static bool IsOntario(this EnumCanadaProvince p)
        {
            return p == EnumCanadaProvince.Ontario;
        }

        public static bool IsAlberta(this EnumCanadaProvince p)
        {
            return p == EnumCanadaProvince.Alberta;
        }

        public static bool IsNewfoundlandAndLabrador(this EnumCanadaProvince p)
        {
            return p == EnumCanadaProvince.NewfoundlandAndLabrador;
        }

        /// <summary>
        /// Each of the thirteen listed provinces and territories returns its own constant id. Any
        /// other value falls out of the switch and returns null, so callers must handle a missing
        /// id.
        /// </summary>
        public static Guid? GetDisThirdPartyUniqueId(this EnumCanadaProvince p)
        {
            switch (p)
            {
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                    return ConstantUniqueIds.DisNewfoundlandAndLabradorThirdPartyUniqueId;
                case EnumCanadaProvince.Quebec:
                    return ConstantUniqueIds.DisQuebecThirdPartyUniqueId;
                case EnumCanadaProvince.Ontario:
                    return ConstantUniqueIds.DisOntarioThirdPartyUniqueId;
                case EnumCanadaProvince.Alberta:
                    return ConstantUniqueIds.DisAlbertaThirdPartyUniqueId;
                case EnumCanadaProvince.NovaScotia:
                    return ConstantUniqueIds.DisNovaScotiaThirdPartyUniqueId;
                case EnumCanadaProvince.Nunavut:
                    return ConstantUniqueIds.DisNunavutThirdPartyUniqueId;
                case EnumCanadaProvince.BritishColumbia:
                    return ConstantUniqueIds.DisBritishColumbiaThirdPartyUniqueId;
                case EnumCanadaProvince.Manitoba:
                    return ConstantUniqueIds.DisManitobaThirdPartyUniqueId;
                case EnumCanadaProvince.Yukon:
                    return ConstantUniqueIds.DisYukonThirdPartyUniqueId;
                case EnumCanadaProvince.NewBrunswick:
                    return ConstantUniqueIds.DisNewBrunswickThirdPartyUniqueId;
                case EnumCanadaProvince.Saskatchewan:
                    return ConstantUniqueIds.DisSaskatchewanThirdPartyUniqueId;
                case EnumCanadaProvince.PrinceEdwardIsland:
                    return ConstantUniqueIds.DisPrinceEdwardIslandThirdPartyUniqueId;
                case EnumCanadaProvince.NorthwestTerritories:
                    return ConstantUniqueIds.DisNorthwestTerritoriesThirdPartyUniqueId;
            }
            return null;
        }
    }
}
