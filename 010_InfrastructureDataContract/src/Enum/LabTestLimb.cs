using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.LabTestLimb))]
    public enum LabTestLimb
    {
        /// <summary>
        /// None is 0 and is the default when no limb is recorded.
        /// </summary>
        None,
        /// <summary>
        /// Bras droit
        /// </summary>
        RightArm,
        /// <summary>
        /// Bras gauche
        /// </summary>
        LeftArm
    }
}
