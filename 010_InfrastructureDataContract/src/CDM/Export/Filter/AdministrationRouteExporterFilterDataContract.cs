/*
 * Administration route export filter that adds nothing to its base filter members.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class AdministrationRouteExporterFilterDataContract : BaseExporterFilterDataContract
    {
    }
}
