using System;
using System.Web;
using Infrastructure.Server.Extensions;

namespace Infrastructure.Server.Web
{
    /// <summary>
    /// Http cookie helper.
    /// </summary>
    public class CookieHelper : ICookieHelper
    {
        /// <summary>
        /// Flag to check if cookie is secure or not.
        /// </summary>
        public bool IsSecure => HttpContext.Current != null 
                                && HttpContext.Current.Request != null 
                                && HttpContext.Current.Request.Url != null 
                                && HttpContext.Current.Request.GetScheme().Equals("https", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Creates a cookie.
        /// </summary>
        /// <param name="id">Id of the cookie</param>
        /// <param name="content">Content of the cookie</param>
        public void CreateCookie(string id, string content)
        {
            // HttpOnly keeps the cookie out of reach of client script, and Secure is set only when
            // the current request is https.
            HttpCookie cookie = new HttpCookie(id, content)
            {
                Secure = IsSecure,
                HttpOnly = true
            };

            // This needs a live HttpContext; outside a request HttpContext.Current is null and
            // this throws.
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// Reads a cookie's content using the id.
        /// </summary>
        /// <param name="id">Id of the cookie.</param>
        /// <returns>Content of the cookie.</returns>
        public string ReadCookie(string id)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[id];

            // Returns null when the request carries no cookie with this id.
            return cookie?.Value;
        }

        /// <summary>
        /// Deletes a cookie using the id.
        /// </summary>
        /// <param name="id">Id of the cookie.</param>
        public void DeleteCookie(string id)
        {
            // This writes the same cookie with empty content and a past expiry, so the browser
            // removes the cookie.
            CreateCookie(id, string.Empty);
            HttpContext.Current.Response.Cookies[id].Expires = DateTime.UtcNow.AddDays(-1);
        }
    }
}
