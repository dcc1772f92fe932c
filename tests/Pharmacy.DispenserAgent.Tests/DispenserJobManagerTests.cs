using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.DynamicProxy;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Newtonsoft.Json;
using Pharmacy.DataContract.Dispenser;
using Unity;
using Xunit;

namespace Pharmacy.DispenserAgent.Tests
{
    /// <summary>
    /// The job manager as the agent starts it, with the server's services (hosts) answered by the
    /// test: a notification on a dispensing channel is handled and its result goes back to the
    /// prescription service.
    /// </summary>
    public class DispenserJobManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dispenser-agent-" + Guid.NewGuid().ToString("N"));
        private readonly List<SubscribeArguments> _subscriptions = new List<SubscribeArguments>();
        private readonly BlockingCollection<DispenserMessageDataContract> _processed = new BlockingCollection<DispenserMessageDataContract>();

        public DispenserJobManagerTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A host service of the test: every call is answered by <paramref name="answer"/>, or by
        /// the default value of its return type.
        /// </summary>
        private static T Host<T>(Func<IInvocation, object> answer) where T : class
        {
            return new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new HostInterceptor(answer));
        }

        private sealed class HostInterceptor : IInterceptor
        {
            private readonly Func<IInvocation, object> _answer;

            public HostInterceptor(Func<IInvocation, object> answer)
            {
                _answer = answer;
            }

            public void Intercept(IInvocation invocation)
            {
                var returnType = invocation.Method.ReturnType;
                invocation.ReturnValue = _answer(invocation)
                    ?? (returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null);
            }
        }

        private static DeviceConfigurationDataContract Setting(DeviceParameterProperty property, string value)
        {
            return new DeviceConfigurationDataContract { DeviceParameter = new DeviceParameterDataContract { Property = property }, Value = value };
        }

        /// <summary>
        /// The agent, for its own registrations (ConfigureContainer: the dispenser adapter).
        /// </summary>
        private sealed class Agent : PharmacyDispenserAgent
        {
            public void Configure()
            {
                ConfigureContainer();
            }
        }

        private DispenserJobManager StartManager(DeviceDataContract device, Credentials credential)
        {
            // The program's container: the registries of the parts beside it (022's maps the
            // SynMed and PacMed validators), then the agent's registrations.
            var container = GlobalContainer.CreateUnityContainer();
            GlobalContainer.Unity = container;
            new Agent().Configure();
            container.RegisterInstance(Host<IApplicationLogger>(call => null));
            container.RegisterInstance(Host<INotificationClient>(call =>
            {
                if (call.Method.Name == "Subscribe")
                {
                    _subscriptions.Add((SubscribeArguments)call.Arguments[0]);
                    return true;
                }
                return call.Method.Name == "get_IsConnected" ? (object)true : null;
            }));
            container.RegisterInstance(Host<IPharmacyCdmService>(call =>
            {
                switch (call.Method.Name)
                {
                    case "ReadDevice":
                        return new Response<DeviceDataContract> { DataContract = device };
                    case "ReadDevices":
                        return new Response<DeviceDataContract[]> { DataContract = new DeviceDataContract[0] };
                    default:
                        return null;
                }
            }));
            container.RegisterInstance(Host<IPrescriptionServiceSimpleClient>(call =>
            {
                if (call.Method.Name == "ProcessDispenserMessage")
                {
                    _processed.Add((DispenserMessageDataContract)call.Arguments[0]);
                }
                return null;
            }));

            var manager = new DispenserJobManager { Credential = credential };
            manager.Initialize();
            return manager;
        }

        [Fact]
        public void SynMedNotification_IsWrittenByTheSynMedMessengerToTheDeviceFolderAndItsCopyFolder()
        {
            var credential = new Credentials { TenantId = 7, EstablishmentUniqueId = Guid.NewGuid(), WorkstationUid = Guid.NewGuid() };
            var copyFolder = Path.Combine(_folder, "copy");
            Directory.CreateDirectory(copyFolder);
            var device = new DeviceDataContract
            {
                UniqueId = Guid.NewGuid(),
                Type = DeviceType.SynMed,
                Workstation = new WorkStationDataContract { UniqueId = credential.WorkstationUid },
                DeviceConfigurations = new List<DeviceConfigurationDataContract>
                {
                    Setting(DeviceParameterProperty.DispenserFolderPath, _folder),
                    Setting(DeviceParameterProperty.CopyFolderPath, copyFolder)
                }
            };
            var manager = StartManager(device, credential);
            try
            {
                var request = new SynMedRequestDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Device = new DataContractBase(device.UniqueId),
                    WorkOrderNumber = "1234",
                    RequestorId = "workstation-1",
                    Message = "1|20240304|0800|02242345|1|BLANC ROND|METFORMIN 500|||123456|1001|Cote, Jeanne|FRC\n"
                };
                var channel = manager.SynMedRequestChannel;
                Assert.Equal("/7/Dispensing/SendToSynMed/" + credential.EstablishmentUniqueId + "/" + credential.WorkstationUid, channel);

                _subscriptions.Single(s => s.Channels.Contains(channel)).RunSubscribeCallback(channel, JsonConvert.SerializeObject(request));

                DispenserMessageDataContract processed;
                Assert.True(_processed.TryTake(out processed, TimeSpan.FromSeconds(20)));
                Assert.Equal(DeviceType.SynMed, processed.DeviceType);
                Assert.Equal(DispenserMessageState.Success, processed.State);
                Assert.Equal(request.Message, File.ReadAllText(Path.Combine(_folder, "1234.dat")));
                Assert.Equal(request.Message, File.ReadAllText(Path.Combine(copyFolder, "1234.dat")));
            }
            finally
            {
                manager.Terminate();
            }
        }

        [Fact]
        public void WorkOrderStatusNotification_ReportsTheWorkOrdersWhoseFileIsInTheDeviceFolder()
        {
            var credential = new Credentials { TenantId = 7, EstablishmentUniqueId = Guid.NewGuid(), WorkstationUid = Guid.NewGuid() };
            var device = new DeviceDataContract
            {
                UniqueId = Guid.NewGuid(),
                Type = DeviceType.SynMed,
                Workstation = new WorkStationDataContract { UniqueId = credential.WorkstationUid },
                DeviceConfigurations = new List<DeviceConfigurationDataContract> { Setting(DeviceParameterProperty.UrsLocation, _folder) }
            };
            File.WriteAllText(Path.Combine(_folder, "1001.dat"), "1|\n");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(_folder), "1003.dat"), "1|\n");
            var manager = StartManager(device, credential);
            try
            {
                var request = new DispenserStatusInputDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Device = new DataContractBase(device.UniqueId),
                    DeviceType = DeviceType.SynMed,
                    RequestorId = "workstation-1",
                    // 1002 has no file; the last one names a file outside the device folder.
                    WorkOrderNumbers = new List<string> { "1001", "1002", Path.Combine("..", "1003") }
                };
                var channel = manager.WorkOrderStatusRequestChannel;
                Assert.Equal("/7/Dispensing/GetWorkOrderStatus/" + credential.EstablishmentUniqueId + "/" + credential.WorkstationUid, channel);

                _subscriptions.Single(s => s.Channels.Contains(channel)).RunSubscribeCallback(channel, JsonConvert.SerializeObject(request));

                DispenserMessageDataContract processed;
                Assert.True(_processed.TryTake(out processed, TimeSpan.FromSeconds(20)));
                Assert.Equal(DispenserMessageType.GetWorkOrderStatusResults, processed.Type);
                Assert.Equal(DispenserMessageState.Completed, processed.State);
                var results = Assert.IsType<DispenserStatusResultsDataContract>(processed.EventObject);
                Assert.Equal("workstation-1", results.TargetId);
                var found = Assert.Single(results.Items);
                Assert.Equal("1001", found.WorkOrderNumber);
                Assert.Equal(OutputStatus.OutputFileExists, found.WorkOrderStatus);
            }
            finally
            {
                manager.Terminate();
                File.Delete(Path.Combine(Path.GetDirectoryName(_folder), "1003.dat"));
            }
        }
    }
}
