/*
 * Renders an EnumCanadaProvince as the text of its Description attribute, or empty if it has none.
 * Works both statically and through IFormatter.
 */
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.Formatter
{
    public class ProvinceFormatter: IFormatter
    {
        public static string GetDescription(EnumCanadaProvince province)
        {
            return EnumHelper<EnumCanadaProvince>.GetEnumDescription(province);
        }

        public string Format(object value)
        {
            // The value must be a boxed EnumCanadaProvince; any other type throws on the cast.
            return GetDescription((EnumCanadaProvince)value);
        }
    }
}
