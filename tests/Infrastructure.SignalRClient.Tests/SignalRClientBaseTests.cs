using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Infrastructure.SignalRClient.Tests
{
    /// <summary>
    /// The client without its hub: a hub URL on 127.0.0.1 where nothing listens.
    /// </summary>
    public class SignalRClientBaseTests
    {
        private class UnreachableHubClient : SignalRClientBase
        {
            private readonly string _url;

            public UnreachableHubClient()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                _url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                _connectionFailedCallBack = () => FailedConnects++;
                _connectionSuccessfullCallBack = id => SuccessfulConnects++;
            }

            public int FailedConnects;
            public int SuccessfulConnects;
            public readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();

            public ConcurrentDictionary<string, SubscriptionData> Subscriptions => _subscriptionsList;
            public bool HasConnection => _hubConnection != null;

            protected override string GetNotificationUrl() => _url;
            protected override string GetHubName() => "TestHub";
            protected override int GetConnectionTimeOut() => 1000;
            protected override void ManageException(string message, Exception e) => Errors.Enqueue(message);
        }

        /// <summary>
        /// A hub URL whose server answers every request with a logon page instead of JSON, as it
        /// does once the token has expired.
        /// </summary>
        private class LogonPageHubClient : SignalRClientBase
        {
            private readonly string _url;

            public LogonPageHubClient(string url)
            {
                _url = url;
                _tokenExiredCallback = () => TokenExpiredCalls++;
            }

            public int TokenExpiredCalls;

            protected override string GetNotificationUrl() => _url;
            protected override string GetHubName() => "TestHub";
            protected override int GetConnectionTimeOut() => 5000;
            protected override void ManageException(string message, Exception e) { }
        }

        [Fact]
        public void Connect_WhenTheServerAnswersWithALogonPage_RunsTheTokenExpiredCallback()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                listener.BeginGetContext(AnswerWithLogonPage, listener);

                using (var client = new LogonPageHubClient("http://127.0.0.1:" + port))
                {
                    client.Connect();

                    Assert.False(client.IsConnected);
                    // The callback runs right after the connect is released.
                    SpinWait.SpinUntil(() => client.TokenExpiredCalls > 0, 2000);
                    Assert.Equal(1, client.TokenExpiredCalls);
                }
            }
        }

        private static void AnswerWithLogonPage(IAsyncResult result)
        {
            var listener = (HttpListener)result.AsyncState;
            try
            {
                var context = listener.EndGetContext(result);
                listener.BeginGetContext(AnswerWithLogonPage, listener);
                var page = Encoding.UTF8.GetBytes("<html><body>Logon</body></html>");
                context.Response.ContentType = "text/html";
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        [Fact]
        public void Subscriptions_AreKeptWhileOffline()
        {
            using (var client = new UnreachableHubClient())
            {
                Action<string, string> first = (c, d) => { };
                Assert.True(client.Subscribe(new[] { "/a", "/b" }, first));
                Assert.True(client.Subscribe(new[] { "/a" }, (c, d) => { }));

                Assert.Equal(2, client.Subscriptions.Count);
                Assert.Same(first, client.Subscriptions["/a"].SubscriptionCallback);

                // Without a connection there is nothing on the server to undo, so the list stays.
                Assert.True(client.Unsubscribe(new[] { "/a" }));
                Assert.True(client.Subscriptions.ContainsKey("/a"));

                var published = false;
                client.Publish("/a", "{}", e => published = true, d => published = true);
                Assert.False(published);
            }
        }

        [Fact]
        public void Subscribe_WithAChannelThatWasNeverSet_ReturnsFalse()
        {
            using (var client = new UnreachableHubClient())
            {
                Assert.False(client.Subscribe(new string[] { null }, (c, d) => { }));
                Assert.Contains(client.Errors, m => m.StartsWith("Signalr subscribe failure"));
            }
        }

        [Fact]
        public void Reconnect_ToUnreachableHub_FailsAndKeepsTheSubscriptions()
        {
            using (var client = new UnreachableHubClient())
            {
                client.Subscribe(new[] { "/a" }, (c, d) => { });

                client.Reconnect();
                Assert.False(client.IsConnected);
                Assert.False(client.HasConnection);
                Assert.Equal(Guid.Empty, client.ClientId);
                Assert.Equal(1, client.FailedConnects);

                // Each attempt builds a fresh connection, and the channels wait for the next one.
                client.Reconnect();
                Assert.Equal(2, client.FailedConnects);
                Assert.Equal(0, client.SuccessfulConnects);
                Assert.True(client.Subscriptions.ContainsKey("/a"));

                client.Disconnect();
                Assert.False(client.HasConnection);
            }
        }
    }
}
