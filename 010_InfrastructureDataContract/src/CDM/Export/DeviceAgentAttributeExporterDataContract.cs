/*
 * Declares no members beyond those inherited from BaseExporterDataContract.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    public class DeviceAgentAttributeExporterDataContract : BaseExporterDataContract
    {

    }
}
