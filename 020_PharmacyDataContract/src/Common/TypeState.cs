using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Stored as a short; Active is zero and the default, and display text comes from
    /// EnumTypeState.
    /// </summary>
    [EnumResourceAttribute(typeof(EnumTypeState))]
    public enum TypeState : short
    {
        Active = 0,
        Inactive = 1,
        Holiday = 2,
        Deceased = 3,
        Delete = 4,
        Others = 5,
        Unknown = 6,

        /// <summary>
        /// A card kept only for reading: it applies to a claim only when the claim status asks for it.
        /// </summary>
        ReadOnly = 7
    }
}
