/*
 * Converts EnumCanadaProvince values for WPF bindings into either a fixed Guid, when the binding
 * target type is Guid, or a localized display string from the Global resources for any other
 * target type. The two static lookups are public, so code outside bindings can use the same
 * mappings. ConvertBack throws NotImplementedException, so only the source-to-target direction
 * works.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Converter
{
    public class ProvinceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an exact typeof(Guid) match selects the identifier; a Guid? or object target
            // falls to the text branch. A null value makes the unboxing cast throw.
            if(targetType == typeof(Guid))
                return GetLocalizeGuid((EnumCanadaProvince)value);
            else
                return GetLocalizeText((EnumCanadaProvince)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #region Methods

        /// <summary>
        /// Each listed province, including None, maps to a fixed identifier that is the same across
        /// calls and cultures; Guid.Parse runs on every call.
        /// </summary>
        public static Guid GetLocalizeGuid(EnumCanadaProvince province)
        {
            // A member added to EnumCanadaProvince needs a case here and in GetLocalizeText, or it
            // lands in the default branch of each.
            switch (province)
            {
                case EnumCanadaProvince.None:
                    return Guid.Parse("D8EA9F6A-BA0A-4938-83E7-421FA6302314");
                case EnumCanadaProvince.Alberta:
                    return Guid.Parse("50D196A4-349C-46B0-B704-8E110FA3D825");
                case EnumCanadaProvince.BritishColumbia:
                    return Guid.Parse("02DA930C-8297-4E38-85BA-4DD1A90B0C2C");
                case EnumCanadaProvince.Manitoba:
                    return Guid.Parse("A89B3747-34A9-4DD7-BE7F-9EEC3DEC3CAF");
                case EnumCanadaProvince.NewBrunswick:
                    return Guid.Parse("77C1B92A-75E1-47E2-BE7E-8F1866B064A1");
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                    return Guid.Parse("3F58F01F-94E2-464A-988E-751E31CECCB3");
                case EnumCanadaProvince.NovaScotia:
                    return Guid.Parse("C59CCB75-9973-48AE-93DC-1D675E60B2B4");
                case EnumCanadaProvince.NorthwestTerritories:
                    return Guid.Parse("A709FD67-0219-4E58-8FCE-E06183F0BE52");
                case EnumCanadaProvince.Nunavut:
                    return Guid.Parse("FCDF7FA6-6280-4036-B9E6-7B03E2AB5681");
                case EnumCanadaProvince.Ontario:
                    return Guid.Parse("283753AF-D1D7-4954-B8F0-54EC2720DFAD");
                case EnumCanadaProvince.PrinceEdwardIsland:
                    return Guid.Parse("01066F5D-43DF-48AB-8341-DCB112811BE2");
                case EnumCanadaProvince.Quebec:
                    return Guid.Parse("F36252DF-6B66-4813-B72E-0E6E9B50C320");
                case EnumCanadaProvince.Saskatchewan:
                    return Guid.Parse("FAD5F635-FDBF-4D18-A5BB-9C54DA8B1610");
                case EnumCanadaProvince.Yukon:
                    return Guid.Parse("1BB06D00-1019-43F7-9627-39ACCD2DE71F");
                // Values outside the listed members, such as a cast integer, yield Guid.Empty,
                // which differs from the identifier returned for None.
                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// The culture argument given to Convert is not passed here, so the text depends only on
        /// how the Global resource class resolves its strings.
        /// </summary>
        public static string GetLocalizeText(EnumCanadaProvince province)
        {
            switch (province)
            {
                // None has its own resource text, unlike unlisted values, which get null.
                case EnumCanadaProvince.None:
                    return Global.ProvinceNone;
                case EnumCanadaProvince.Alberta:
                    return Global.ProvinceAlberta;
                case EnumCanadaProvince.BritishColumbia:
                    return Global.ProvinceBritishColombia;
                case EnumCanadaProvince.Manitoba:
                    return Global.ProvinceManitoba;
                case EnumCanadaProvince.NewBrunswick:
                    return Global.ProvinceNewBrunswick;
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                    return Global.ProvinceNewfoundlandAndLabrador;
                case EnumCanadaProvince.NovaScotia:
                    return Global.ProvinceNovaScotia;
                case EnumCanadaProvince.NorthwestTerritories:
                    return Global.ProvinceNorthwestTerritories;
                case EnumCanadaProvince.Nunavut:
                    return Global.ProvinceNunavut;
                case EnumCanadaProvince.Ontario:
                    return Global.ProvinceOntario;
                case EnumCanadaProvince.PrinceEdwardIsland:
                    return Global.ProvincePrinceEdwardIsland;
                case EnumCanadaProvince.Quebec:
                    return Global.ProvinceQuebec;
                case EnumCanadaProvince.Saskatchewan:
                    return Global.ProvinceSaskatchewan;
                case EnumCanadaProvince.Yukon:
                    return Global.ProvinceYukon;
                // Unlisted values return null rather than throwing.
                default:
                    return null;
            }
        }
        #endregion
    }
}
