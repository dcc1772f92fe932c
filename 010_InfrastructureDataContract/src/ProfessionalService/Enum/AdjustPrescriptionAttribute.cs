using System;

namespace Infrastructure.DataContract.ProfessionalService.Enum
{
    /// <summary>
    /// Ties a ProfessionalServiceSubtype member of an adjust-prescription service to its
    /// <see cref="ManagementStep"/>; it is read through EnumHelper.GetAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class AdjustPrescriptionAttribute : Attribute
    {
        public AdjustPrescriptionAttribute(ManagementStep step)
        {
            Step = step;
        }

        /// <summary>
        /// The step of the management that the subtype stands for.
        /// </summary>
        public ManagementStep Step { get; private set; }
    }
}
