using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy.Logger.Splunk;
using Newtonsoft.Json.Linq;
using Unity;
using Xunit;

namespace Infrastructure.Proxy.Tests
{
    /// <summary>
    /// The Splunk logger posts each error as one event to the collector named in the program's
    /// configuration file (here a listener the test starts on 127.0.0.1).
    /// </summary>
    public class SplunkHttpEventCollectorTests
    {
        private const string CollectorResponse = "{\"text\":\"Success\",\"code\":0}";

        [Fact]
        public void LogErrorSync_PostsTheErrorEventToTheConfiguredCollector()
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var received = Task.Run(() => Answer(listener.GetContext()));

                var response = InLoggerDomain("http://127.0.0.1:" + port, "agent_tests");

                Assert.True(received.Wait(TimeSpan.FromSeconds(30)));
                var request = received.Result;
                Assert.Equal(CollectorResponse, response);
                Assert.Equal("POST /services/collector", request.Item1);
                Assert.StartsWith("Splunk", request.Item2);
                var body = JObject.Parse(request.Item3);
                Assert.Equal("agent_tests", (string)body["index"]);
                Assert.Contains("collector down test", (string)body["event"]["message"]);
                Assert.Equal((int)ErrorCode.UnhandledError, (int)body["event"]["fields"]["errorcode"]);
                Assert.Equal("Unknown", (string)body["event"]["fields"]["site"]);
            }
        }

        private static Tuple<string, string, string> Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }

            var request = Tuple.Create(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath, context.Request.Headers["Authorization"], body);
            var bytes = System.Text.Encoding.UTF8.GetBytes(CollectorResponse);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            return request;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The logger reads its collector from the configuration file once per application domain.
        /// </summary>
        private static string InLoggerDomain(string url, string index)
        {
            var configPath = Path.Combine(Path.GetTempPath(), "splunk-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(configPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"splunkConfiguration\" type=\"Infrastructure.DataContract.Splunk.SplunkConfigurationSection, Infrastructure.DataContract\" />" +
                "</configSections><splunkConfiguration url=\"" + url + "\" index=\"" + index + "\" /></configuration>");
            var domain = AppDomain.CreateDomain("logger", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configPath
            });
            try
            {
                return ((LoggerRun)domain.CreateInstanceAndUnwrap(typeof(LoggerRun).Assembly.FullName, typeof(LoggerRun).FullName)).Run();
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(configPath);
            }
        }

        public class LoggerRun : MarshalByRefObject
        {
            public string Run()
            {
                // No server registrations: the site name falls back to the configuration file.
                GlobalContainer.Unity = new UnityContainer();
                var collector = new SplunkHttpEventCollector();
                collector.LogErrorSync(new InvalidOperationException("collector down test"), ErrorCode.UnhandledError, null);
                return collector.LastException != null ? collector.LastException.ToString() : collector.LastHttpResponse;
            }
        }
    }
}
