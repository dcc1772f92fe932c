/*
 * Describes what a browser view should load: an address or document text, post-data use, link
 * type, authorization header and a logout address.
 */
using Infrastructure.Client.Security;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class WebAddress
    {
        public string Address { get; set; }

        public string DocumentText { get; set; }

        public bool UsePostData { get; set; }

        public Infrastructure.DataContract.Enum.BrowserTypeLink TypeLink;

        public AuthorizationHeader AuthorizationHeader;

        public Uri AdministrativePortalLogoutUri;

        /// <summary>
        /// Shared instance pointing at the blank page.
        /// </summary>
        public static readonly WebAddress AboutBlank = new WebAddress { Address = "about:blank" };
    }
}
