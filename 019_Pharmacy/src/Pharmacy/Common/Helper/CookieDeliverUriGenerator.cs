/*
 * Builds the cookie delivery address by joining the server URI and Root/DeliverCookie with a
 * slash.
 */
namespace Pharmacy.Common.Helper
{
    public static class CookieDeliverUriGenerator
    {
        public static string Uri(string serverUri)
        {
            return string.Format("{0}/{1}", serverUri, "Root/DeliverCookie");
        }
    }
}
