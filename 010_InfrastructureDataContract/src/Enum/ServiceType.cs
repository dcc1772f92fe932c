using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the possible values of a service type in Cyvivex
    /// </summary>
    [EnumResource(typeof(ServiceTypeRes))]
    public enum ServiceType : short
    {
        /// <summary>
        /// pk = 0
        /// </summary>
        NewRx = 0,
        /// <summary>
        /// pk = 1
        /// </summary>
        Refill = 1
    }
}
