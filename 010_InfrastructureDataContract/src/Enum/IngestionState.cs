/*
 * Ingestion states stored in a single byte: None 0, Witness 1, Carry 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.IngestionState))]
    public enum IngestionState : byte
    {
        None = 0,
        Witness = 1,
        Carry = 2
    }
}
