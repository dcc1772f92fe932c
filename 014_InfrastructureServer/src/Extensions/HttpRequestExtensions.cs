using System;
using System.Web;

namespace Infrastructure.Server.Extensions
{
	public static class HttpRequestExtensions
	{
		/// <summary>
		/// A null request gives null. Otherwise a non-empty X-Forwarded-Proto header replaces the
		/// request's own scheme.
		/// </summary>
		public static string GetScheme(this HttpRequest request)
		{
			if (request == null)
				return null;
			return HttpRequestBaseExtensions.GetScheme(request.Url.Scheme, request.Headers);
		}

		/// <summary>
		/// This allows us to have a valid URL when we manage a load balancing situation.
		/// 
		/// When a http call is made to our front server that will further forward a request to another backend server,
		/// if HSTS is enabled with a lifetime that allows a dialog with our backend server, further communication between backend and frontend 
		/// will fall back again to http.
		/// 
		/// We added as such a HTTP header X-Forwarded-Proto that should be used to reconstruct our full URL by application to compute any URL's
		/// that should be exposed outside our infrastructure.
		/// </summary>
		public static Uri GetPublicUrl(this HttpRequest request)
		{
			// A null request gives null; rebuilding follows the same rules as the HttpRequestBase
			// overload.
			if (request == null)
				return null;
			return HttpRequestBaseExtensions.GetPublicUrl(request.Url, request.Headers);
		}
	}
}
