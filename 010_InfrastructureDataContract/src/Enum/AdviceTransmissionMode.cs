using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Type de transmission d'un conseil
    /// </summary>
    [EnumResource(typeof(Resources.Enum.AdviceTransmissionMode))]
    public enum AdviceTransmissionMode
    {
        /// <summary>
        /// Zero is Undefined, so a missing transmission mode reads as unknown.
        /// </summary>
        Undefined = 0, //Inconnu
        InPerson = 1,
        ByPhone = 2,
        ByWrittenNote = 3 //Note écrite
    }
}
