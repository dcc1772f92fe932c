using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
	/// <summary>
	/// Thin synchronous wrapper over the pharmacy CDM service; every method blocks the calling
	/// thread until the service answers.
	/// </summary>
	public class ProductController : IProductController
	{
		protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

		public ProductController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
		{
			CdmClient = cdmClient;
		}

		/// <summary>
		/// read all available CDM form
		/// </summary>
		/// <returns></returns>
		public FormDataContract[] ReadAllForms()
		{
			return CdmClient.Invoke().ReadAllForms();
		}

		/// <summary>
		/// Read all manufacturer
		/// </summary>
		/// <returns></returns>
		public ManufacturerDataContract[] ReadAllManufacturers()
		{
			return CdmClient.Invoke().ReadAllManufacturers();
		}

		/// <summary>
		/// Read All Packs
		/// </summary>
		/// <param name="uniqueIds"></param>
		/// <returns></returns>
		public PackDataContract[] ReadAllPacksByProductUniqueIds(Guid[] uniqueIds)
		{
			return CdmClient.Invoke().ReadAllPacksByProductUniqueIds(uniqueIds);
		}

		/// <summary>
		/// Read the default inventory associated to the current user
		/// </summary>
		/// <returns></returns>
		public InventoryDataContract ReadDefaultInventory()
		{
            // Passes null as the argument, leaving the service to choose the inventory; the
            // summary says it is the current user's default.
            return CdmClient.Invoke().ReadDefaultInventory(null);
		}

		/// <summary>
		/// Read the PackConfiguration in case the pack has already been configured
		/// Read the default PackConfiguration (based on system setting) if the pack doesnt exist in the PackConfiguration table
		/// </summary>
		/// <returns></returns>
		public PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault()
		{
			// Always sends Guid.Empty instead of a real pack id, so callers get back whatever the
			// service returns for that value, which by the summary is the default configuration.
			return CdmClient.Invoke().ReadPackConfigurationByPackUniqueIdOrDefault(Guid.Empty);
		}

		/// <summary>
		/// Obtain all CDM configured packging unit
		/// </summary>
		/// <returns></returns>
		public PackUnitDataContract[] ReadAllPackUnit()
		{
			return CdmClient.Invoke().ReadAllPackUnit();
		}

		/// <summary>
		/// Obtain available CDM supplier
		/// </summary>
		/// <returns></returns>
		public SupplierDataContract[] ReadAllSuppliers()
		{
			return CdmClient.Invoke().ReadAllSuppliers();
		}

		/// <summary>
		/// Returns whatever the service gives for an unknown id; no null check is made here.
		/// </summary>
		public SupplierDataContract ReadSupplier(Guid supplierUniqueId)
		{
			return CdmClient.Invoke().ReadSupplier(supplierUniqueId);
		}

		/// <summary>
		/// Post new or update existing product (new product revision) metadata in CDM
		/// </summary>
		/// <param name="productMeta"></param>
		/// <returns></returns>
		public Guid CreateUpdateProduct(ProductMetaDataContract productMeta)
		{
			// The same call both creates and updates; the returned Guid identifies the product
			// that was written.
			return CdmClient.Invoke().CreateUpdateProductMeta(productMeta);
		}
        
		/// <summary>
		/// Post new or update existing pack metadata.
		/// </summary>
		/// <param name="packMeta"></param>
		/// <returns>Pack unique id</returns>
		public Guid CreateUpdatePack(PackMetaDataContract packMeta)
		{
			return CdmClient.Invoke().CreateUpdatePackMeta(packMeta);
		}

		/// <summary>
		/// Add Product Third Party Coverage
		/// </summary>
		/// <param name="productThirdPartyCoverage"></param>
		/// <returns></returns>
		public Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract productThirdPartyCoverage)
		{
			return CdmClient.Invoke().CreateProductThirdPartyCoverage(productThirdPartyCoverage);
		}
		

		/// <summary>
		/// Add Pack Third Party COverage
		/// </summary>
		/// <param name="packThirdPartyCoverage"></param>
		/// <returns></returns>
		public Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract packThirdPartyCoverage)
		{
			return CdmClient.Invoke().CreatePackThirdPartyCoverage(packThirdPartyCoverage);
		}

		/// <summary>
		/// Create new price.
		/// If CdmPrice.PriceCategory is "Fee", CdmPrice.FeeCategoryUniqueId needs to indicate the fee category. 
		/// If it is "DefaultPackPrice" CdmPrice.SystemUnitPrice has to indicate the system unit price. Otherwise CdmPrice.SystemUnitPrice will be calculated.
		/// Further, you can put custom calculation instruction in CdmPrice.CalculationInstruction. 
		/// </summary>
		/// <param name="price"></param>
		public void CreatePrice(PriceDataContract price)
		{
			// The rules for PriceCategory, FeeCategoryUniqueId and SystemUnitPrice in the summary
			// are not checked here; the service receives the price as it is.
			CdmClient.Invoke().CreatePrice(price);
		}
	}
}
