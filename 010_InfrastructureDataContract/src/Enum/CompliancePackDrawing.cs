/*
 * Drawings that can appear on a compliance pack, each with a resource-backed display name.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Dessins dans l'emballage des compliances 
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackDrawing))]
    public enum CompliancePackDrawing
    {
        /// <summary>
        /// Zero, so an unset drawing means no drawing at all.
        /// </summary>
        None = 0,

        PatientPicture = 1,

        Pictogram = 2
    }
}
