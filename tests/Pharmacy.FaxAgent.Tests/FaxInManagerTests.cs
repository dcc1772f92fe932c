using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.NotificationDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.Interface;
using Newtonsoft.Json;
using Unity;
using Xunit;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// The fax-in job as the agent starts it: the unread faxes of the SrFax provider on 127.0.0.1
    /// are stored in the server's fax inbox and announced on the tenant's messaging channel.
    /// </summary>
    [Collection(GlobalContainerCollection.Name)]
    public class FaxInManagerTests
    {
        [Fact]
        public void UnreadProviderFaxes_AreStoredInTheInboxAndAnnounced()
        {
            var answers = new Dictionary<string, string>
            {
                { "Get_Fax_Inbox", "{\"Status\":\"Success\",\"Result\":[{\"FileName\":\"20261213-1234|98765\",\"CallerID\":\"5145551234\",\"RemoteID\":\"Clinic\",\"EpochTime\":1797120000}]}" },
                { "Retrieve_Fax", "{\"Status\":\"Success\",\"Result\":\"AQID\"}" }
            };

            using (var provider = new LoopbackFaxProvider(answers))
            {
                var configurations = new Dictionary<Guid, string>
                {
                    { ConfigurationProperty.FaxType, "SrFax" },
                    { ConfigurationProperty.SrFaxFaxUrl, provider.Url },
                    { ConfigurationProperty.SrFaxFaxEmail, "fax@pharmacy.ca" }
                };
                var device = new DeviceDataContract { DeviceAgent = new DeviceAgentDataContract() };
                device.DeviceConfigurations.Add(new DeviceConfigurationDataContract
                {
                    DeviceParameter = new DeviceParameterDataContract { Property = DeviceParameterProperty.PollingIntervalInbound },
                    Value = "1"
                });
                var cdm = new ServiceFake<IPharmacyCdmService>(new Dictionary<string, Func<object[], object>>
                {
                    { "ReadFaxDevice", a => new Response<DeviceDataContract>(device) },
                    { "ReadEstablishment", a => new Response<EstablishmentDataContract>(new EstablishmentDataContract { Name = "Pharmacy", FaxNumber = "5145550000" }) },
                    { "ReadConfiguration", a => new Response<ConfigurationDataContract>(new ConfigurationDataContract
                        {
                            Value = configurations.TryGetValue(((Request<ReadConfigurationDataContract>)a[0]).DataContract.UniqueId, out var value) ? value : null
                        }) },
                    { "ReadTenantThirdPartyConfigurationByThirdParty", a => new Response<TenantThirdPartyConfigurationDataContract>(
                        new TenantThirdPartyConfigurationDataContract { AccountName = "account", Password = StrongPasswordEncrypter.Encrypt("secret") }) }
                });
                var messagingStream = new ServiceFake<IMessagingStreamService>(new Dictionary<string, Func<object[], object>>());
                var notifications = new ServiceFake<INotificationClient>(new Dictionary<string, Func<object[], object>>());
                GlobalContainer.Unity = new UnityContainer()
                    .RegisterInstance(cdm.Object)
                    .RegisterInstance(messagingStream.Object)
                    .RegisterInstance(notifications.Object)
                    .RegisterInstance(new ServiceFake<IApplicationLogger>(new Dictionary<string, Func<object[], object>>()).Object);

                var manager = new FaxInManager { Credential = new Credentials { TenantId = 7, OwnerUid = Guid.NewGuid() } };
                try
                {
                    manager.Initialize();

                    notifications.WaitFor<SubscribeArguments>("Subscribe", s => s.Channels.Contains("/7/CheckFaxInbox"));
                    var stored = messagingStream.WaitFor<StoreMessageRequest>("StoreMessage");
                    var fax = Assert.IsType<FaxMessage>(stored.Message);
                    Assert.Equal("INBOX", stored.Folder);
                    Assert.Equal(MessageFlags.HasAttachment, stored.Flags);
                    Assert.Equal("98765", fax.MessageId);
                    Assert.Equal("514 555-1234 / Clinic", fax.FromName);
                    Assert.Equal(new DateTime(2026, 12, 13, 0, 0, 0, DateTimeKind.Utc), fax.SentDate);
                    Assert.Equal(new byte[] { 1, 2, 3 }, fax.Attachment.ContentStream);
                    var published = notifications.WaitFor<PublishArguments>("Publish");
                    Assert.Equal("/7/SecureMessaging/fax", published.Channel);
                    var notification = JsonConvert.DeserializeObject<PublishNotificationRequest>(published.Json);
                    Assert.Equal("fax", notification.MailBoxUsername);
                    Assert.Equal(MessagingNotificationType.NewMessage, notification.MessagingNotificationType);
                    Assert.Equal(1, JsonConvert.DeserializeObject<NewMessageDataContract>(notification.Payload).NumberOfMessages);
                    Assert.True(provider.Requests.TryTake(out var inbox, TimeSpan.FromSeconds(5)));
                    Assert.Equal("UNREAD", inbox["sViewedStatus"]);
                    Assert.True(provider.Requests.TryTake(out var retrieve, TimeSpan.FromSeconds(5)));
                    Assert.Equal("Y", retrieve["sMarkasViewed"]);
                }
                finally
                {
                    manager.Terminate();
                }
            }
        }
    }
}
