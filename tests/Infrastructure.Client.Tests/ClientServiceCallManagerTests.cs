using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Internationalization;
using Xunit;

namespace Infrastructure.Client.Tests
{
    /// <summary>
    /// The client service-call manager through a WCF channel to 127.0.0.1 where nothing listens:
    /// each request is recorded before it is sent, then the call fails with EndpointNotFound.
    /// </summary>
    public class ClientServiceCallManagerTests
    {
        private const string I18nHeader = "JALSAVANWcfI18nHeader";
        private const string I18nNamespace = "http://www.w3.org/2005/09/ws-i18n";

        [ServiceContract]
        public interface IPatientTestService
        {
            [OperationContract]
            string ReadPatient(int patientId);

            [OperationContract]
            void SavePatient(int patientId);
        }

        [Fact]
        public void Execute_SendsTheI18nAndOfflineHeaders_OnceEach()
        {
            var recorder = new RequestRecorder();
            var channel = CreateChannel(recorder);
            var method = typeof(IPatientTestService).GetMethod("SavePatient");

            using (var scope = new OperationContextScope(channel))
            {
                // A header the caller already added is replaced, not sent twice.
                OperationContext.Current.OutgoingMessageHeaders.Add(
                    new MessageHeader<I18nDataContract>(new I18nDataContract { Locale = "xx" }).GetUntypedHeader(I18nHeader, I18nNamespace));

                Assert.Throws<TargetInvocationException>(() => new ClientServiceCallManager().Execute(channel, method, new object[] { 1 }, scope));

                var outgoing = OperationContext.Current.OutgoingMessageHeaders;
                Assert.Single(FindAll(outgoing, I18nHeader));
                Assert.Equal(CultureInfo.CurrentUICulture.Name, outgoing.GetHeader<I18nDataContract>(I18nHeader, I18nNamespace).Locale);
            }

            var headers = Assert.Single(recorder.Requests);
            Assert.True(headers.FindHeader(I18nHeader, I18nNamespace) >= 0);
            Assert.True(headers.FindHeader("OfflineStatus", "http://tempuri.org/") >= 0);
        }

        [Fact]
        public void Execute_RetriesOnlyReadCalls_AtMostThreeTimes()
        {
            var recorder = new RequestRecorder();
            var channel = CreateChannel(recorder);

            var read = Assert.Throws<TargetInvocationException>(() => new ClientServiceCallManager().Execute(
                channel, typeof(IPatientTestService).GetMethod("ReadPatient"), new object[] { 1 }, null));
            Assert.IsType<EndpointNotFoundException>(read.InnerException);
            Assert.Equal(3, recorder.Requests.Count);

            // A call that changes data runs once.
            recorder.Requests.Clear();
            var save = Assert.Throws<TargetInvocationException>(() => new ClientServiceCallManager().Execute(
                channel, typeof(IPatientTestService).GetMethod("SavePatient"), new object[] { 1 }, null));
            Assert.IsType<EndpointNotFoundException>(save.InnerException);
            Assert.Single(recorder.Requests);
        }

        [Fact]
        public void Execute_RetriedReadCalls_SendTheI18nAndOfflineHeadersEachTime()
        {
            var recorder = new RequestRecorder();
            var channel = CreateChannel(recorder);

            Assert.Throws<TargetInvocationException>(() => new ClientServiceCallManager().Execute(
                channel, typeof(IPatientTestService).GetMethod("ReadPatient"), new object[] { 1 }, null));

            // Each attempt runs in its own scope, so each request carries both headers.
            Assert.Equal(3, recorder.Requests.Count);
            foreach (var headers in recorder.Requests)
            {
                Assert.True(headers.FindHeader(I18nHeader, I18nNamespace) >= 0);
                Assert.True(headers.FindHeader("OfflineStatus", "http://tempuri.org/") >= 0);
            }
        }

        private static IContextChannel CreateChannel(RequestRecorder recorder)
        {
            // A port that was free a moment ago: nothing listens there.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var factory = new ChannelFactory<IPatientTestService>(
                new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:" + port + "/PatientTestService"));
            factory.Endpoint.Behaviors.Add(recorder);
            return (IContextChannel)factory.CreateChannel();
        }

        private static IEnumerable<MessageHeaderInfo> FindAll(MessageHeaders headers, string name)
        {
            foreach (var header in headers)
            {
                if (header.Name == name)
                {
                    yield return header;
                }
            }
        }

        /// <summary>
        /// Keeps a copy of the headers of every request the channel sends.
        /// </summary>
        private class RequestRecorder : IEndpointBehavior, IClientMessageInspector
        {
            public List<MessageHeaders> Requests { get; } = new List<MessageHeaders>();

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                Requests.Add(new MessageHeaders(request.Headers));
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
            }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
                clientRuntime.MessageInspectors.Add(this);
            }

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
            }

            public void Validate(ServiceEndpoint endpoint)
            {
            }
        }
    }
}
