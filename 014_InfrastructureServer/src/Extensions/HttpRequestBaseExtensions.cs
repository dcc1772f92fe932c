using System;
using System.Collections.Specialized;
using System.Web;

namespace Infrastructure.Server.Extensions
{
	public static class HttpRequestBaseExtensions
	{
		/// <summary>
		/// Header carrying the scheme the client used, as sent by the front server.
		/// </summary>
		public const string XForwardedProtoHeader = "X-Forwarded-Proto";

		public static string GetScheme(this HttpRequestBase request)
		{
			if (request == null || request.Url == null)
				return null;
			return GetScheme(request.Url.Scheme, request.Headers);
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
		public static Uri GetPublicUrl(this HttpRequestBase request)
		{
			if (request == null || request.Url == null)
				return null;
			return GetPublicUrl(request.Url, request.Headers);
		}

		/// <summary>
		/// A missing or empty header keeps the original scheme. With "http" and a header of
		/// "https", the result is "https". The header value is used as given.
		/// </summary>
		public static string GetScheme(string orignalScheme, NameValueCollection headers)
		{
			var scheme = orignalScheme;
			if (headers != null)
			{
				var forwardedProto = headers[XForwardedProtoHeader];
				if (!string.IsNullOrEmpty(forwardedProto))
				{
					scheme = forwardedProto;
				}
			}
			return scheme;
		}

		public static Uri GetPublicUrl(Uri originalUrl, NameValueCollection headers)
		{
			var publicUrl = originalUrl;
			if (headers != null)
			{
				var forwardedProto = headers[XForwardedProtoHeader];
				if (!string.IsNullOrEmpty(forwardedProto))
				{
					publicUrl = new Uri($"{forwardedProto}://{originalUrl.Host}{originalUrl.AbsolutePath}");
				}
			}
			return publicUrl;
		}
	}
}
