using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Image;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Unity;
using Xunit;

namespace Pharmacy.ScannerAgent.Tests
{
    /// <summary>
    /// The scan job as the agent starts it, with the agent's own registrations: the scanner device
    /// read from the server gives the folder, which is polled; each supported file, once free, goes
    /// to the image processor, is uploaded to the file server and is deleted by the agent's
    /// post-process when its upload completes.
    /// </summary>
    public class ScanJobManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
        private readonly List<Tuple<string, DateTime>> _handed = new List<Tuple<string, DateTime>>();
        private Guid _ownerAsked;
        private string _scanFolder;

        public ScanJobManagerTests()
        {
            _scanFolder = _folder;
            GlobalContainer.Unity = new UnityContainer();
            new Agent().Configure();
            GlobalContainer.Unity.RegisterInstance<IPharmacyCdmService>(new ServerProxy(this).Service);
            GlobalContainer.Unity.RegisterInstance<IFileServiceSimpleClient>(new FileServer(_handed).Service);
            GlobalContainer.Unity.RegisterInstance<IApplicationLogger>(new Logger());
        }

        /// <summary>
        /// The agent, for its own registrations (ConfigureContainer: the image processor and its
        /// upload parts).
        /// </summary>
        private sealed class Agent : PharmacyScannerAgent
        {
            public void Configure()
            {
                ConfigureContainer();
            }
        }

        [Fact]
        public void FilesOfTheScanFolder_AreHandedOverOnceFree_AndDeletedWhenUploaded()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "sub"));
            var first = Write("first.PDF");
            var second = Write(Path.Combine("sub", "second.pdf"));
            var note = Write("note.txt");
            var held = Write("held.pdf");
            var owner = Guid.NewGuid();

            var manager = new ScanJobManager { Credential = new Credentials { OwnerUid = owner }, UserContext = new SimpleUserContext() };
            DateTime released;
            using (File.Open(held, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                manager.Initialize();
                Thread.Sleep(1500);
                released = DateTime.UtcNow;
            }

            Assert.True(SpinWait.SpinUntil(() => Count() == 3 && !File.Exists(first) && !File.Exists(held), TimeSpan.FromSeconds(20)));
            manager.Terminate();

            Assert.Equal(owner, _ownerAsked);
            lock (_handed)
            {
                Assert.Equal(new[] { "first.PDF", "held.pdf", "second.pdf" }, _handed.Select(h => h.Item1).OrderBy(n => n, StringComparer.Ordinal));
                Assert.True(_handed.Single(h => h.Item1 == "held.pdf").Item2 >= released);
            }
            Assert.False(File.Exists(first) || File.Exists(second) || File.Exists(held));
            Assert.True(File.Exists(note));
        }

        [Fact]
        public void WithoutAScanner_TheManagerStaysIdle_AndAFolderThatCannotBeMadeFailsTheStart()
        {
            _scanFolder = null;
            var idle = new ScanJobManager { Credential = new Credentials() };
            idle.Initialize();
            Assert.False(idle.ProcessFilesRunning);

            Directory.CreateDirectory(_folder);
            _scanFolder = Path.Combine(Write("file"), "scan");
            var manager = new ScanJobManager { Credential = new Credentials() };
            var exception = Assert.Throws<DeviceJalsavanException>(() => manager.Initialize());
            Assert.Contains(_scanFolder, exception.Message);
            Assert.False(manager.ProcessFilesRunning);
            Assert.False(Directory.Exists(_scanFolder));
        }

        public void Dispose()
        {
            GlobalContainer.Unity = null;
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        private string Write(string name)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            return path;
        }

        private int Count()
        {
            lock (_handed)
            {
                return _handed.Count;
            }
        }

        /// <summary>
        /// The server: answers ReadScannerDevice with a scanner whose image folder is the test's,
        /// or with no scanner.
        /// </summary>
        private class ServerProxy : RealProxy
        {
            private readonly ScanJobManagerTests _test;

            public ServerProxy(ScanJobManagerTests test) : base(typeof(IPharmacyCdmService))
            {
                _test = test;
            }

            public IPharmacyCdmService Service => (IPharmacyCdmService)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Assert.Equal("ReadScannerDevice", call.MethodName);
                _test._ownerAsked = ((Request<DataContractBase>)call.Args[0]).DataContract.UniqueId;
                var device = _test._scanFolder == null ? null : new DeviceDataContract
                {
                    DeviceConfigurations = new List<DeviceConfigurationDataContract>
                    {
                        new DeviceConfigurationDataContract
                        {
                            DeviceParameter = new DeviceParameterDataContract { Property = DeviceParameterProperty.ImageFolderPath },
                            Value = _test._scanFolder
                        }
                    }
                };
                return new ReturnMessage(new Response<DeviceDataContract>(device), null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The file server: records each uploaded document (its name) and when it came.
        /// </summary>
        private class FileServer : RealProxy
        {
            private readonly List<Tuple<string, DateTime>> _handed;

            public FileServer(List<Tuple<string, DateTime>> handed) : base(typeof(IFileServiceSimpleClient))
            {
                _handed = handed;
            }

            public IFileServiceSimpleClient Service => (IFileServiceSimpleClient)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Assert.Equal("Upload", call.MethodName);
                var info = ((FileUploadMessageContract)call.Args[0]).FileTransfertInfoDataContract;
                lock (_handed)
                {
                    _handed.Add(Tuple.Create(info.Name, DateTime.UtcNow));
                }
                return new ReturnMessage(new FileUploadMessageContractResponse(), null, 0, call.LogicalCallContext, call);
            }
        }

        private class Logger : IApplicationLogger
        {
            public void LogError(Exception ex, ErrorCode errorCode, IUserContext userContext = null)
            {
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
