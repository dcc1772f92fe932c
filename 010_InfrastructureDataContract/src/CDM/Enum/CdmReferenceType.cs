using Infrastructure.DataContract.Attributes;
using CdmReferenceTypeRes = Infrastructure.DataContract.Resources.CDM.Enum.CdmReferenceType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Cdm's <see cref="DataContractBase">data contract</see> type
    /// </summary>
    [EnumResource(typeof(CdmReferenceTypeRes))]
    public enum CdmReferenceType
    {
        /// <summary>
        /// Application user
        /// </summary>
        ApplicationUser = 1
    }
}
