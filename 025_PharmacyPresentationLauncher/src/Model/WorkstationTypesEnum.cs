using System.ComponentModel;
using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Resources;

namespace Pharmacy.Presentation.Launcher.Model
{
    /// <summary>
    /// Enum Type
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum WorkstationTypesEnum
    {
        /// <summary>
        /// Lessons
        /// </summary>
        [LocalizedDescription("Lessons", typeof(Global))]
        Lessons = 0,

        /// <summary>
        /// Pharmacies
        /// </summary>
        [LocalizedDescription("Pharmacies", typeof(Global))]
        Pharmacies = 1
    }
}
