/*
 * Gives the Establishment element its own type while adding no fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class EstablishmentExporterFilterDataContract : BaseExporterFilterDataContract
	{
	}

}
