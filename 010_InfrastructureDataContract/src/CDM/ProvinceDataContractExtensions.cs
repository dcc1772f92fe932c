/*
 * Turns a province, given as a ProvinceDataContract or a nullable EnumCanadaProvince, into its
 * enum description, returning null for missing input.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.CDM
{
    public static class ProvinceDataContractExtensions
    {
        public static string GetEnumDescription(this ProvinceDataContract province, bool noneReturnNull)
        {
            if (province == null)
                return null;
            return GetEnumDescription(province.Province, noneReturnNull);
        }

        public static string GetEnumDescription(this EnumCanadaProvince? province, bool noneReturnNull)
        {
            if (province == null)
                return null;
            // None yields null only when noneReturnNull is true; otherwise it gets its own
            // description like any other province.
            if (province == EnumCanadaProvince.None && noneReturnNull)
                return null;
            return EnumHelper.GetEnumDescription(province.Value);
        }
    }
}
