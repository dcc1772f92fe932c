using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Les types d'emballage mixable.
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.CompliancePackPackagingType))]
    public enum CompliancePackPackagingType
    {
        /// <summary>
        /// Aucun type d'emballage.
        /// </summary>
        None = 0,

        /// <summary>
        /// Le multidose.
        /// </summary>
        Multidose = 1,

        /// <summary>
        /// L'unidose.
        /// </summary>
        Unidose = 2
    }
}
