using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Communications.Controllers;
using Pharmacy.Presentation.Module.Communications.Models;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Module.Communications.Tests
{
    public class MessagingControllerTests
    {
        /// <summary>
        /// The messaging client: answers a delete with an empty response.
        /// </summary>
        private sealed class MessagingClientFake : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IMessagingServiceSimpleClient.DeleteMessage))
                {
                    invocation.ReturnValue = new DeleteMessageResponse();
                }
            }
        }

        /// <summary>
        /// An active application context, so that the queue hands its answers on.
        /// </summary>
        private sealed class ActiveContext : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IApplicationContext.IsActive))
                {
                    invocation.ReturnValue = true;
                }
            }
        }

        [Fact]
        public void ADeleteQueuedWhileTheSelectedMessageIsUpdatedLetsTheUpdateCallBack()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveContext()));
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IShellConfigurationManager>());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var client = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IMessagingServiceSimpleClient>(new MessagingClientFake());
            var controller = new MessagingController(() => client, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null);
            // The constructor sets a WPF Visibility, which Mono lacks; the update reads nothing that it sets.
            var selectedMessage = (MessageAbstract)FormatterServices.GetUninitializedObject(typeof(MessageAbstract));
            var mail = new SecureMailMessage { Body = "Body" };

            using (var deleteQueued = new ManualResetEventSlim())
            using (var updated = new ManualResetEventSlim())
            using (var deleted = new ManualResetEventSlim())
            {
                // The update is held while it runs, until the delete is queued behind it.
                selectedMessage.PropertyChanged += (sender, e) => deleteQueued.Wait(TimeSpan.FromSeconds(10));

                controller.UpdateValuesFromMailMessageAsync(selectedMessage, mail, updated.Set);
                controller.DeleteMessageAsync(new List<long> { 1L }, response => deleted.Set());
                deleteQueued.Set();

                Assert.True(deleted.Wait(TimeSpan.FromSeconds(10)));
                Assert.True(updated.Wait(TimeSpan.FromSeconds(10)));
            }
        }
    }
}
