/*
 * Sends one JSON request through WebRequest and deserializes the reply into TResponse. The
 * caller's security headers become the request headers. A null request is sent as a GET with no
 * body; otherwise the serialized object is POSTed. With jsonCompressed set, the request asks for
 * gzip or deflate and the reply is read through GZipUtility.Decompress. A WebException whose
 * message mentions 404 yields null, and other web errors that carry a response body are rethrown
 * as a plain Exception holding that body.
 */
using System.IO;
using System.Net;
using System.ServiceModel.Channels;
using System.Web.Script.Serialization;

namespace Infrastructure.Common.Service
{
    public static class RestHelper
    {
        public static TResponse PerformJsonCall<TRequest, TResponse>(string uri, TRequest request, HttpRequestMessageProperty securityHeaders, bool jsonCompressed)
            where TRequest : class
            where TResponse : class
        {
            // The serializer allows any length and is reused below to read the responses.
            var serializer = new JavaScriptSerializer {MaxJsonLength = int.MaxValue};
            // Serialize runs even for a null request, but its output is written only when the
            // request is non-null.
            var requestBody = serializer.Serialize(request);
            var webRequest = WebRequest.Create(uri);
            if (webRequest == null) {throw new System.NullReferenceException($"Unable to get WebService for uri {uri}");}

            // Replaces the request's headers with the caller's, so whatever Authorization or
            // Cookie values they hold are sent.
            webRequest.Headers = securityHeaders.Headers;
            webRequest.Method = "GET";
            if (jsonCompressed)
            {
                webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
            }

            if (request != null)
            {
                // A request body forces POST, and the method and content type must be set before
                // GetRequestStream opens the body.
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json; charset=utf-8";
                using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    streamWriter.Write(requestBody);
                    streamWriter.Close();
                }
            }

            WebResponse response = null;

            try
            {
                response = webRequest.GetResponse();
                TResponse objectResponse;
                if (jsonCompressed)
                {
                    var body = GZipUtility.Decompress(response.GetResponseStream());
                    objectResponse = serializer.Deserialize<TResponse>(body);
                }
                else
                {
                    string body;
                    using (var stream = response.GetResponseStream())
                    {
                        // A missing response stream yields null instead of an empty
                        // deserialization.
                        if (stream == null)
                            return default(TResponse);
                        using (var reader = new StreamReader(stream))
                        {
                            body = reader.ReadToEnd();
                            reader.Close();
                        }
                    }
                    objectResponse = serializer.Deserialize<TResponse>(body);
                        }
                return objectResponse;
                    }
            catch (WebException ex)
            {
                // The check matches on message text, so any WebException whose message contains
                // "404" returns null rather than throwing.
                if (ex.Message.Contains("404"))
                {
                    return default(TResponse);
                }
                
                    {
                    if (ex.Response != null)
                    {
                        var stream = ex.Response.GetResponseStream();
                        if (stream == null) {throw new System.NullReferenceException($"WebService request returned null response for request to {uri}");}

                        var body = new StreamReader(stream).ReadToEnd();
                        // Stripping double quotes turns a JSON string reply such as "\"Invalid
                        // id\"" into Invalid id.
                        if (!string.IsNullOrEmpty(body)) body = body.Replace("\"", "");
                        throw new System.Exception(body);
                    }
                    // Without a response, such as a timeout or a failed connection, the original
                    // WebException propagates unchanged.
                    throw;
                }
            }
        }
    }
}
