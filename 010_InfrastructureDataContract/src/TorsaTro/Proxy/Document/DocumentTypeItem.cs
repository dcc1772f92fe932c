/*
 * Plain data holder describing one document type: code, descriptions, retention and size limits,
 * and accepted file types.
 */
#region

using Infrastructure.DataContract.TorsaTro.Proxy.Authentication;

#endregion

namespace Infrastructure.DataContract.TorsaTro.Proxy.Document
{
    // Généré automatiquement 

    public class DocumentTypeItem
    {
        public short? Code { get; set; }
        public string DefaultDescription { get; set; }
        public ListDocument_DocumentTypeItemDescription[] DescriptionList { get; set; }
        public short? RetentionPeriod { get; set; }
        /// <summary>
        /// Nullable short, so at most 32767 when set.
        /// </summary>
        public short? MaximumFileSize { get; set; }
        public string[] SupportedFileTypeList { get; set; }
    }
}
