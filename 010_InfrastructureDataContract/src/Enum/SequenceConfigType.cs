using Infrastructure.DataContract.Attributes;
using SequenceConfigTypeRes = Infrastructure.DataContract.Resources.Enum.SequenceConfigType;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the sequential counter configuration type (for Working sequences)
    /// </summary>
    [EnumResource(typeof(SequenceConfigTypeRes))]
    public enum SequenceConfigType : short
    {
        /// <summary>
        /// value=0 
        /// No special requirement
        /// </summary>
        Default = 0,

        /// <summary>
        /// value=1
        /// Cannot be incremented by another user if a sequential counter configuration type is already assigned to him
        /// </summary>
        RxOTC = 1,

        /// <summary>
        /// value=2
        /// Cannot be incremented by another user if a sequential counter configuration type is already assigned to him
        /// </summary>
        ControlledNarcotic = 2
    }
}
