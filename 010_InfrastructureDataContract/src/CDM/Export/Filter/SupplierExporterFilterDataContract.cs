/*
 * Supplier export filter with no fields beyond the base ones.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class SupplierExporterFilterDataContract : BaseExporterFilterDataContract
	{
	}

}
