/*
 * Plain data holder, with no logic, pairing an application and a right, each as code plus
 * description, with an array of document type description entries.
 */
#region

using Infrastructure.DataContract.TorsaTro.Proxy.Authentication;

#endregion

namespace Infrastructure.DataContract.TorsaTro.Proxy.Document
{
    // Généré automatiquement 

    public class DocumentTypeAuthorizationItem
    {
        public string ApplicationCode { get; set; }
        public string ApplicationDescription { get; set; }
        public string RightCode { get; set; }
        public string RightDescription { get; set; }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public ListDocument_DocumentTypeItemDescription[] DocumentTypeDetail { get; set; }
    }
}
