using System.Collections.Generic;
using System.Drawing.Printing;
using System.Net;
using System.Net.Http.Headers;
using System.Runtime.Remoting.Messaging;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Input to IHtmlToPdfConverter. For content sources HtmlContent is markup; for URL sources it
    /// holds the URL, sent with the auth header and cookie URL.
    /// </summary>
    public class ConverterParameter
    {
        /// <summary>
        /// The cookie deliver url
        /// </summary>
        public string CookieDeliverUrl { get; private set; }


        /// <summary>
        /// The html content to convert
        /// </summary>
        public string HtmlContent { get; private set; }

        /// <summary>
        /// The authorization header
        /// </summary>
        public AuthenticationHeaderValue AuthenticationHeader { get; private set; }

        /// <summary>
        /// Gets or sets the page orientation.
        /// </summary>
        /// <value>
        /// The page orientation.
        /// </value>
        public PrintingOrientation PageOrientation { get; set; }

        /// <summary>
        /// Gets or sets the paper size.
        /// </summary>
        /// <value>
        /// The size of the paper.
        /// </value>
        public PaperSize PaperSize { get; set; }


        /// <summary>
        /// Gets or sets the margins.
        /// </summary>
        /// <value>
        /// The margins.
        /// </value>
        public Margins Margins { get; set; }


        /// <summary>
        /// Width of the HTML viewer to emulate
        /// </summary>
        public int HtmlViewerWidth { get; set; }

        /// <summary>
        /// Never null after construction; it starts empty.
        /// </summary>
        public List<Cookie> Cookies { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterParameter"/> class.
        /// For PdfConverterSource.Content source.
        /// </summary>
        /// <param name="htmlContent">Content of the HTML.</param>
        public ConverterParameter(string htmlContent)
        {
            Cookies = new List<Cookie>();
            HtmlContent = htmlContent;
            // The viewer width defaults to 760. Margins are given as left, right, top, bottom in
            // hundredths of an inch, so the default is 0.12 inch at the sides and 0.08 inch at top
            // and bottom.
            HtmlViewerWidth = 760;

            // default margins
            Margins = new System.Drawing.Printing.Margins(12, 12, 8, 8);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterParameter"/> class.
        /// For PdfConverterSource.Url source.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="authenticationHeader">The authentication header.</param>
        public ConverterParameter(string url, AuthenticationHeaderValue authenticationHeader, string cookieDeliverUrl)
            : this(url)
        {
            // Runs after the content constructor, so the defaults above also apply to URL sources.
            AuthenticationHeader = authenticationHeader;
            CookieDeliverUrl = cookieDeliverUrl;
        }
    }
}
