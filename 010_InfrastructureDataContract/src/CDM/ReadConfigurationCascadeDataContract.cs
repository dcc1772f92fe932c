/*
 * Reuses every member of ReadAllConfigurationsDataContract under its own contract type, adding
 * none.
 */
namespace Infrastructure.DataContract.CDM
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadConfigurationCascadeDataContract : ReadAllConfigurationsDataContract
    {
    }
}
