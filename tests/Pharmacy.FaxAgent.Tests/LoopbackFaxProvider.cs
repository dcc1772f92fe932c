using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// A fax provider on 127.0.0.1 for the tests: answers each post with the answer set for its
    /// action (the form's "action" field, or the SOAPAction header of a web-service call) and keeps
    /// the forms it received.
    /// </summary>
    public sealed class LoopbackFaxProvider : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _answers;
        private readonly Thread _thread;

        public LoopbackFaxProvider(Dictionary<string, string> answersByAction)
        {
            _answers = answersByAction;
            var port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public string Url { get; }

        public BlockingCollection<NameValueCollection> Requests { get; } = new BlockingCollection<NameValueCollection>();

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }

                var soapAction = context.Request.Headers["SOAPAction"];
                var form = soapAction == null ? HttpUtility.ParseQueryString(body) : new NameValueCollection { { "action", soapAction.Trim('"') }, { "body", body } };
                Requests.Add(form);
                var answer = Encoding.UTF8.GetBytes(_answers.TryGetValue(form["action"] ?? string.Empty, out var text) ? text : "{}");
                context.Response.ContentType = soapAction == null ? "application/json" : "text/xml; charset=utf-8";
                // Mono's listener drops a connection left idle for 15 seconds, the wrapper's status
                // poll interval, so a kept-alive connection could be reused just as it is dropped.
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
