using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Pharmacy.PrintingAgent.ClientServices;
using Unity;
using Xunit;

namespace Pharmacy.PrintingAgent.Tests
{
    /// <summary>
    /// The print job as the agent runs it once logged on: subscribed to the workstation's printing
    /// channel, it takes the print messages of the workstation off the server's queue.
    /// </summary>
    public class PrintJobServiceTests : IDisposable
    {
        private readonly Credentials _credential = new Credentials { TenantId = 7, EstablishmentUniqueId = Guid.NewGuid(), WorkstationUid = Guid.NewGuid() };
        private readonly List<IMethodCallMessage> _calls = new List<IMethodCallMessage>();
        private readonly List<SubscribeArguments> _subscribed = new List<SubscribeArguments>();
        private readonly List<string> _unsubscribed = new List<string>();
        private readonly List<string> _logged = new List<string>();

        public PrintJobServiceTests()
        {
            GlobalContainer.Unity = new UnityContainer();
            GlobalContainer.Unity.RegisterInstance<IApplicationLogger>(new Logger(_logged));
            GlobalContainer.Unity.RegisterInstance(Fake<IMessageQueueServiceSimpleClient>(call => call.MethodName == "DequeueMessage" ? new MessageQueueDataContract[0] : null));
            GlobalContainer.Unity.RegisterInstance(Fake<INotificationClient>(Notify));
            GlobalContainer.Unity.RegisterInstance(Fake<IPharmacyCdmService>(call => new Response<DeviceDataContract[]>()));
        }

        /// <summary>
        /// Printing itself runs WPF on its STA thread (PresentationFramework), which Mono does not
        /// have: the job is followed here up to the queue, with a pushed document that another
        /// agent has already taken off the queue.
        /// </summary>
        [Fact]
        public void TheStart_SubscribesTheWorkstation_RequeuesAndPullsItsMessages_AndAPushAlreadyTakenIsReported()
        {
            var service = new PrintJobService { Credential = _credential };
            Assert.True(service.StartPrintService());

            var channel = string.Format("/7/Printing/{0}/{1}", _credential.EstablishmentUniqueId, _credential.WorkstationUid);
            var reset = (ResetMessageStateDataContract)_calls.Single(c => c.MethodName == "ResetMessageState").Args[0];
            Assert.Equal(new object[] { _credential.WorkstationUid, QueueMessageState.Processing, QueueMessageState.MessageQueued },
                new object[] { reset.WorkstationUniqueId, reset.OldQueueMessageState, reset.NewQueueMessageState });
            var pull = (DequeueMessageFilterDataContract)_calls.Single(c => c.MethodName == "DequeueMessage").Args[0];
            Assert.Equal(new object[] { _credential.EstablishmentUniqueId, _credential.WorkstationUid, ExternalSystemMessages.Print },
                new object[] { pull.EstablishmentUniqueId, pull.WorkstationUniqueId, pull.ExternalSystemMessages.Single() });

            var taken = Guid.NewGuid();
            _subscribed.Single(s => s.Channels.Contains(channel)).RunSubscribeCallback(channel, "{\"UniqueId\":\"" + taken + "\"}");
            service.StopPrintService();

            Assert.Equal(2, _calls.Count(c => c.MethodName == "DequeueMessage"));
            Assert.Contains(_logged, m => m.Contains(taken + "' already proceeded"));
            Assert.False(service.IsPrintingQueueContainsDocument);
            Assert.Equal(new[] { channel }, _unsubscribed.Where(c => c.Contains("/Printing/")));
            Assert.Contains(_calls, c => c.MethodName == "Disconnect");
        }

        public void Dispose()
        {
            GlobalContainer.Unity = null;
        }

        /// <summary>
        /// The notification client: connected, and every subscription and unsubscription accepted.
        /// </summary>
        private object Notify(IMethodCallMessage call)
        {
            switch (call.MethodName)
            {
                case "get_IsConnected":
                    return true;
                case "Subscribe":
                    _subscribed.Add((SubscribeArguments)call.Args[0]);
                    return true;
                case "Unsubscribe":
                    _unsubscribed.AddRange(((UnsubscribeArguments)call.Args[0]).Channels);
                    return true;
                default:
                    return null;
            }
        }

        private T Fake<T>(Func<IMethodCallMessage, object> answer)
        {
            return (T)new Service(typeof(T), this, answer).GetTransparentProxy();
        }

        /// <summary>
        /// A service of the server side: notes each call and answers it.
        /// </summary>
        private class Service : RealProxy
        {
            private readonly PrintJobServiceTests _test;
            private readonly Func<IMethodCallMessage, object> _answer;

            public Service(Type type, PrintJobServiceTests test, Func<IMethodCallMessage, object> answer) : base(type)
            {
                _test = test;
                _answer = answer;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                lock (_test._calls)
                {
                    _test._calls.Add(call);
                }
                return new ReturnMessage(_answer(call), null, 0, call.LogicalCallContext, call);
            }
        }

        private class Logger : IApplicationLogger
        {
            private readonly List<string> _logged;

            public Logger(List<string> logged)
            {
                _logged = logged;
            }

            public void LogError(Exception ex, ErrorCode errorCode, IUserContext userContext = null)
            {
                _logged.Add(ex.Message);
            }

            public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext = null)
            {
            }

            public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
            {
            }
        }
    }
}
