using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Unity;
using Xunit;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// The fax-out job as the agent starts it: a fax waiting on the server goes through the
    /// device's folders to the SrFax provider on 127.0.0.1, and once sent is moved to the Sent
    /// folder.
    /// </summary>
    [Collection(GlobalContainerCollection.Name)]
    public class FaxOutManagerTests
    {
        [Fact]
        public void PendingFax_GoesThroughTheFoldersToTheProviderAndToSentOnceSent()
        {
            var basePath = Path.Combine(Path.GetTempPath(), "faxagent-" + Guid.NewGuid().ToString("N"));
            var answers = new Dictionary<string, string>
            {
                { "Queue_Fax", "{\"Status\":\"Success\",\"Result\":\"4711\"}" },
                { "Get_FaxStatus", "{\"Status\":\"Success\",\"Result\":{\"FileName\":\"fax|4711\",\"SentStatus\":\"Sent\"}}" }
            };

            using (var provider = new LoopbackFaxProvider(answers))
            {
                var cdm = CdmFake(basePath, provider.Url);
                var pendingFaxes = new Queue<GetMessageResponse>(new[] { new GetMessageResponse { Message = PendingFax() } });
                var messaging = new ServiceFake<IMessagingServiceSimpleClient>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetPendingMessages", a => pendingFaxes.Count > 0 ? new[] { pendingFaxes.Dequeue() } : new GetMessageResponse[0] }
                });
                var messagingStream = new ServiceFake<IMessagingStreamService>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetAttachment", a => new GetAttachmentResponse { Attachment = new AttachmentDataContract(new byte[] { 1, 2, 3 }) } }
                });
                GlobalContainer.Unity = new UnityContainer()
                    .RegisterInstance(cdm.Object)
                    .RegisterInstance(messaging.Object)
                    .RegisterInstance(messagingStream.Object)
                    .RegisterInstance(new ServiceFake<IApplicationLogger>(new Dictionary<string, Func<object[], object>>()).Object);

                var manager = new FaxOutManager { Credential = new Credentials { TenantId = 1, OwnerUid = Guid.NewGuid() } };
                try
                {
                    manager.Initialize();

                    Assert.Equal(CommunicationFaxStatus.Pending, messaging.WaitFor<UpdateFaxStatusRequest>("UpdateFaxStatus").FaxStatus);
                    Assert.True(provider.Requests.TryTake(out var queued, TimeSpan.FromSeconds(90)));
                    Assert.Equal("Queue_Fax", queued["action"]);
                    Assert.Equal("15145551234", queued["sToFaxNumber"]);
                    Assert.Equal("AQID", queued["sFileContent_1"]);
                    Assert.Equal(4711, messaging.WaitFor<UpdateFaxExternalIdRequest>("UpdateFaxExternalId", r => r.FaxId == 42).ExternalFaxId);
                    messaging.WaitFor<UpdateFaxStatusRequest>("UpdateFaxStatus", r => r.FaxId == 42 && r.FaxStatus == CommunicationFaxStatus.Queued);

                    // The provider reports the job sent at the first status poll, 15 seconds later.
                    messaging.WaitFor<UpdateFaxStatusRequest>("UpdateFaxStatus", r => r.FaxId == 42 && r.FaxStatus == CommunicationFaxStatus.Sent);
                    var moved = messaging.WaitFor<MoveMessageRequest>("MoveMessage");
                    Assert.Equal("Sent", moved.DstFolder);
                    Assert.Equal(new long[] { 42 }, moved.MessageUids);
                    Assert.True(SpinWait.SpinUntil(() => !Directory.EnumerateFileSystemEntries(basePath, "*", SearchOption.AllDirectories).Any(File.Exists), 5000));
                    Assert.Empty(Directory.GetDirectories(Path.Combine(basePath, "Pending")));
                    Assert.Empty(Directory.GetDirectories(Path.Combine(basePath, "Dead")));
                }
                finally
                {
                    manager.Terminate();
                }
            }
        }

        /// <summary>
        /// A status file left empty (a write cut short) counts as a failed try like a locked one:
        /// it is dropped after its sixth poll instead of stopping the status loop at every poll.
        /// </summary>
        [Fact]
        public void EmptyStatusFile_IsDroppedAfterItsLastTry()
        {
            var basePath = Path.Combine(Path.GetTempPath(), "faxagent-" + Guid.NewGuid().ToString("N"));
            var statusFile = Path.Combine(basePath, "UpdatingStatus", "42.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(statusFile));
            File.WriteAllText(statusFile, string.Empty);
            var cdm = CdmFake(basePath, "http://127.0.0.1:1/");
            var messaging = new ServiceFake<IMessagingServiceSimpleClient>(new Dictionary<string, Func<object[], object>>
            {
                { "GetPendingMessages", a => new GetMessageResponse[0] }
            });
            GlobalContainer.Unity = new UnityContainer()
                .RegisterInstance(cdm.Object)
                .RegisterInstance(messaging.Object)
                .RegisterInstance(new ServiceFake<IMessagingStreamService>(new Dictionary<string, Func<object[], object>>()).Object)
                .RegisterInstance(new ServiceFake<IApplicationLogger>(new Dictionary<string, Func<object[], object>>()).Object);

            var manager = new FaxOutManager { Credential = new Credentials { TenantId = 1, OwnerUid = Guid.NewGuid() } };
            try
            {
                manager.Initialize();

                Assert.True(SpinWait.SpinUntil(() => !File.Exists(statusFile), 30000));
            }
            finally
            {
                manager.Terminate();
            }
        }

        /// <summary>
        /// The configuration service: the fax device under basePath, the establishment, and the
        /// SrFax settings with the provider at faxUrl.
        /// </summary>
        private static ServiceFake<IPharmacyCdmService> CdmFake(string basePath, string faxUrl)
        {
            var configurations = new Dictionary<Guid, string>
            {
                { ConfigurationProperty.FaxType, "SrFax" },
                { ConfigurationProperty.SrFaxFaxUrl, faxUrl },
                { ConfigurationProperty.SrFaxFaxEmail, "fax@pharmacy.ca" },
                { ConfigurationProperty.SrFaxRetyNumber, "3" }
            };
            return new ServiceFake<IPharmacyCdmService>(new Dictionary<string, Func<object[], object>>
            {
                { "ReadFaxDevice", a => new Response<DeviceDataContract>(FaxDevice(basePath)) },
                { "ReadEstablishment", a => new Response<EstablishmentDataContract>(new EstablishmentDataContract { Name = "Pharmacy", FaxNumber = "5145550000" }) },
                { "ReadConfiguration", a => new Response<ConfigurationDataContract>(new ConfigurationDataContract
                    {
                        Value = configurations.TryGetValue(((Request<ReadConfigurationDataContract>)a[0]).DataContract.UniqueId, out var value) ? value : null
                    }) },
                { "ReadTenantThirdPartyConfigurationByThirdParty", a => new Response<TenantThirdPartyConfigurationDataContract>(
                    new TenantThirdPartyConfigurationDataContract { AccountName = "account", Password = StrongPasswordEncrypter.Encrypt("secret") }) }
            });
        }

        private static DeviceDataContract FaxDevice(string basePath)
        {
            var device = new DeviceDataContract { DeviceAgent = new DeviceAgentDataContract() };
            device.DeviceConfigurations.Add(new DeviceConfigurationDataContract
            {
                DeviceParameter = new DeviceParameterDataContract { Property = DeviceParameterProperty.BasePath },
                Value = basePath
            });
            device.DeviceConfigurations.Add(new DeviceConfigurationDataContract
            {
                DeviceParameter = new DeviceParameterDataContract { Property = DeviceParameterProperty.PollingInterval },
                Value = "1"
            });
            return device;
        }

        private static FaxMessage PendingFax()
        {
            return new FaxMessage
            {
                Uid = 42,
                From = new MailAddressDataContract("pharmacist@pharmacy.ca", "Pharmacist"),
                To = "5145551234",
                ToName = "Clinic",
                Subject = "Prescription",
                CustomFaxCoverPage = true,
                Attachment = new AttachmentDataContract(new byte[0]) { AttachmentId = 7 }
            };
        }
    }
}
