using System;
using System.Reflection;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.Interface;
using Unity;
using Xunit;

namespace Infrastructure.Proxy.Tests
{
    public interface IEchoService : IRequestResponseService
    {
        string Echo(string request);
    }

    /// <summary>
    /// A channel that fails its calls while Failing is set, as a broken WCF channel does.
    /// </summary>
    public class EchoChannel : IEchoService, ICommunicationObject
    {
        public EchoChannel(int number, bool failing)
        {
            Number = number;
            Failing = failing;
            State = CommunicationState.Opened;
        }

        public int Number { get; private set; }
        public bool Failing { get; private set; }
        public bool Aborted { get; private set; }
        public CommunicationState State { get; set; }

        public string Echo(string request)
        {
            if (Failing)
            {
                throw new ServiceCallException(new TargetInvocationException(new CommunicationException("down")), typeof(IEchoService).GetMethod("Echo"), null);
            }
            return request + ":" + Number;
        }

        public void Abort() { Aborted = true; State = CommunicationState.Closed; }
        public void Close() { State = CommunicationState.Closed; }
        public void Close(TimeSpan timeout) { Close(); }
        public IAsyncResult BeginClose(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndClose(IAsyncResult result) { }
        public void Open() { State = CommunicationState.Opened; }
        public void Open(TimeSpan timeout) { Open(); }
        public IAsyncResult BeginOpen(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndOpen(IAsyncResult result) { }
        public event EventHandler Closed { add { } remove { } }
        public event EventHandler Closing { add { } remove { } }
        public event EventHandler Faulted { add { } remove { } }
        public event EventHandler Opened { add { } remove { } }
        public event EventHandler Opening { add { } remove { } }
    }

    public class ServiceRepairTests
    {
        private int _resolved;

        /// <summary>
        /// A container that resolves a new channel each time; the first ones fail while failingCount lasts.
        /// </summary>
        private IUnityContainer Container(int failingCount)
        {
            var container = new UnityContainer();
            container.RegisterFactory<IEchoService>(c => { _resolved++; return new EchoChannel(_resolved, _resolved <= failingCount); });
            return container;
        }

        [Fact]
        public void FailedCallAbortsTheChannelAndRetriesOnANewlyResolvedOne()
        {
            var container = Container(1);
            var client = container.Resolve<IEchoService>();
            var first = (EchoChannel)client;

            // The call sites pass no throwException flag: a failure that outlasts the retries is thrown.
            var response = ServiceRepair<IEchoService>.Execute<string, string>(ref client, container, client.Echo, "hello");

            Assert.Equal("hello:2", response);
            Assert.True(first.Aborted);
            Assert.NotSame(first, client);
        }

        [Fact]
        public void ThreeFailedAttemptsThrowUnlessAskedNotTo()
        {
            var container = Container(int.MaxValue);
            var client = container.Resolve<IEchoService>();

            Assert.Throws<ServiceCallException>(() => ServiceRepair<IEchoService>.Execute<string, string>(ref client, container, client.Echo, "hello"));
            Assert.Equal(3, _resolved); // three attempts: the first channel and two rebuilt ones

            Assert.Null(ServiceRepair<IEchoService>.Execute<string, string>(ref client, container, client.Echo, "hello", false));
        }

        [Fact]
        public void AutoRepairReplacesOnlyAFaultedChannelUnlessForced()
        {
            var container = Container(0);
            var client = container.Resolve<IEchoService>();
            var opened = client;

            ServiceRepair<IEchoService>.AutoRepair(ref client, container);
            Assert.Same(opened, client);

            ((EchoChannel)client).State = CommunicationState.Faulted;
            ServiceRepair<IEchoService>.AutoRepair(ref client, container);
            Assert.NotSame(opened, client);
            Assert.True(((EchoChannel)opened).Aborted);

            var repaired = client;
            ServiceRepair<IEchoService>.AutoRepair(ref client, container, true);
            Assert.NotSame(repaired, client);
        }
    }
}
