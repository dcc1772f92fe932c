/*
 * PackUnit export filter with no fields beyond the inherited base ones.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PackUnitExporterFilterDataContract : BaseExporterFilterDataContract
	{
	}

}
