using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    ///  product controller interface
    /// </summary>
    public interface IProductController
    {
        /// <summary>
        /// Read all forms.
        /// </summary>
        /// <returns>A collection of FormDataContract.</returns>
        FormDataContract[] ReadAllForms();

        /// <summary>
        /// Read all manufacturers.
        /// </summary>
        /// <returns>A collection of ManufacturerDataContract.</returns>
        ManufacturerDataContract[] ReadAllManufacturers();

        /// <summary>
        /// Read packs by the product unique ids.
        /// </summary>
        /// <param name="uniqueIds">The collection of product unique ids.</param>
        /// <returns>A collection of PackDataContract.</returns>
        PackDataContract[] ReadAllPacksByProductUniqueIds(Guid[] uniqueIds);

        /// <summary>
        /// Read the default inventory.
        /// </summary>
        /// <returns>The default InventoryDataContract.</returns>
        InventoryDataContract ReadDefaultInventory();

        /// <summary>
        /// Read pack configuration by pack unique id or return default.
        /// </summary>
        /// <returns>The PackConfigurationDataContract.</returns>
        PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault();

        /// <summary>
        /// Read pack unit.
        /// </summary>
        /// <returns>A collection of PackUnitDataContract.</returns>
        PackUnitDataContract[] ReadAllPackUnit();

        /// <summary>
        /// Read all suppliers.
        /// </summary>
        /// <returns>A collection of SupplierDataContract.</returns>
        SupplierDataContract[] ReadAllSuppliers();

        /// <summary>
        /// ReadSupplier
        /// </summary>
        SupplierDataContract ReadSupplier(Guid supplierUniqueId);

        /// <summary>
        /// Create update product
        /// </summary>
        Guid CreateUpdateProduct(ProductMetaDataContract productMeta);

        /// <summary>
        /// Create update pack
        /// </summary>
        Guid CreateUpdatePack(PackMetaDataContract packMeta);

        /// <summary>
        /// Create product thirdparty
        /// </summary>
        Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract productThirdPartyCoverage);

        /// <summary>
        /// Create pack thirdparty coverage
        /// </summary>
        Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract packThirdPartyCoverage);

        /// <summary>
        /// Create a new pricing for a product by generating an inactive price.
        /// </summary>
        /// <param name="price">The price proprieties.</param>
        void CreatePrice(PriceDataContract price);

    }
}
