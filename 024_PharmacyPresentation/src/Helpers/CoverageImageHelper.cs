/*
 * Decides which coverage icon and tooltip a product search row shows, by checking whether any
 * third party that covers the product is one the patient holds. GetCoverageImageUri and
 * GetCoverageToolTip each return null when either list is null or empty, or when the lists share
 * no id. AddCoverageImages writes both results onto every row of a result list.
 * GetCoverageImageColumn builds the grid column whose image and tooltip bind to those two row
 * properties.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Helpers
{
    public class CoverageImageHelper : ICoverageImageHelper
    {
        public string GetCoverageImageUri(List<Guid> productCoverage, List<Guid> patientThirdParties, bool productIsMaxAllowedPrice, EnumCanadaProvince province)
        {
            if (productCoverage == null || !productCoverage.Any() || patientThirdParties == null || !patientThirdParties.Any())
                return null;

            // This flag only matters once coverage matches below. For example, a Quebec patient
            // who holds the veteran third party but not Ramq makes it true.
            bool isSpecialCasePfssWithoutRamq = province == EnumCanadaProvince.Quebec
                && !HasRamq(patientThirdParties)
                && HasPfss(patientThirdParties);

            // A product counts as covered when the two lists share at least one id: product [A, B]
            // with patient [B] matches, and patient [C] does not.
            if (productCoverage.Any(patientThirdParties.Contains))
            {
                // A max-allowed-price product gets the second icon, unless the Quebec special case
                // applies, in which case the plain coverage icon is used.
                if (!productIsMaxAllowedPrice || isSpecialCasePfssWithoutRamq)
                {
                    // The pack URI names the executing assembly, so the image resolves from the
                    // resources of the assembly that holds this code.
                    return $"pack://application:,,,/{Assembly.GetExecutingAssembly().GetName().Name};component/Images/Product_Coverage.png";
                }
                else
                {
                    return $"pack://application:,,,/{Assembly.GetExecutingAssembly().GetName().Name};component/Images/Product_PPB.png";
                }
            }

            return null;
        }

        public string GetCoverageToolTip(List<Guid> productCoverage, List<Guid> patientThirdParties)
        {
            if (productCoverage == null || !productCoverage.Any() || patientThirdParties == null || !patientThirdParties.Any())
                return null;
            else if (productCoverage.Any(patientThirdParties.Contains))
                return Global.ProductIsCovered;

            return null;
        }

        public void AddCoverageImages(List<PackSearchResultDataContract> results, List<Guid> patientThirdParties, EnumCanadaProvince province)
        {
            // Rows are updated in place. A null or empty list is left as is, and a row with null
            // ThirdParties gets null for both values.
            if (results != null && results.Any())
                results.ForEach(r =>
                {
                    r.CoverageImageUri = GetCoverageImageUri(r.ThirdParties, patientThirdParties, r.IsMaxAllowedPrice, province);
                    r.CoverageImageToolTip = GetCoverageToolTip(r.ThirdParties, patientThirdParties);
                });
        }

        public DataGridTemplateColumn GetCoverageImageColumn(string propertyNameBinding)
        {
            var col = new DataGridTemplateColumn();
            var image = new FrameworkElementFactory(typeof(Image));
            // Both binding paths are property names taken from ProductSearchResultDataContract and
            // are resolved by name against each row. Rows of other types with the same property
            // names, such as the pack results filled above, bind the same way.
            image.SetBinding(Image.SourceProperty, new Binding(PropertySupport.ExtractPropertyName(() => new ProductSearchResultDataContract().CoverageImageUri)) { Converter = new NullImageConverter() });
            image.SetBinding(Image.ToolTipProperty, new Binding(PropertySupport.ExtractPropertyName(() => new ProductSearchResultDataContract().CoverageImageToolTip)));
            var template = new DataTemplate() { VisualTree = image };
            col.CellTemplate = template;
            // The horizontal-alignment setter is applied to the cell, so the image sits centred
            // within it.
            col.CellStyle = new Style() { TargetType = typeof(DataGridCell), Setters = { new Setter() { Property = Image.HorizontalAlignmentProperty, Value = HorizontalAlignment.Center } } };
            return col;
        }

        private bool HasRamq(List<Guid> thirdParties)
        {
            return thirdParties.Contains(ConstantUniqueIds.RamqThirdPartyUniqueId);
        }

        /// <summary>
        /// Returns true when the list holds any one of the five ids checked here. Ramq is not among
        /// them.
        /// </summary>
        private bool HasPfss(List<Guid> thirdParties)
        {
            if (thirdParties.Contains(ConstantUniqueIds.RcmpThirdPartyUniqueId))
                return true;
            if (thirdParties.Contains(ConstantUniqueIds.NationalDefenceThirdPartyUniqueId))
                return true;
            if (thirdParties.Contains(ConstantUniqueIds.NihbThirdPartyUniqueId))
                return true;
            if (thirdParties.Contains(ConstantUniqueIds.VeteranThirdPartyUniqueId))
                return true;
            if (thirdParties.Contains(ConstantUniqueIds.RefugeesThirdPartyUniqueId))
                return true;
            return false;
        }
    }
}
