using Infrastructure.DataContract.Attributes;
using ProfessionalServiceTimeOfDisplayingFinalDocumentRes = Infrastructure.DataContract.Resources.Enum.ProfessionalServiceTimeOfDisplayingFinalDocument;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// 0 (BeforeClaim) is the default, so documents are displayed immediately unless the
    /// configuration says otherwise.
    /// </summary>
    [EnumResource(typeof(ProfessionalServiceTimeOfDisplayingFinalDocumentRes))]
    public enum ProfessionalServiceTimeOfDisplayingFinalDocument
    {
        /// <summary>
        /// The document and notification are display right away.
        /// </summary>
        BeforeClaim = 0,
        /// <summary>
        /// The document and notification are only display after the claim.
        /// </summary>
        AfterClaim = 1
    }
}
