using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Infrastructure.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PatientScannedImagesBrowserViewModelTests
    {
        /// <summary>
        /// Keeps the callbacks of the image loads so the test decides when they answer.
        /// </summary>
        private class PatientControllerFake : IInterceptor
        {
            public List<Action<FileInfoDataContract[]>> Callbacks { get; } = new List<Action<FileInfoDataContract[]>>();

            public void Intercept(IInvocation invocation)
            {
                Callbacks.Add((Action<FileInfoDataContract[]>)invocation.Arguments[1]);
            }
        }

        [Fact]
        public void LateImagesOfThePreviousPatientAreNotAddedToTheNextPatient()
        {
            // The view-model base needs the WPF application, which Mono lacks; the loads read only
            // the controller and the lock.
            var browser = (PatientScannedImagesBrowserViewModel)FormatterServices.GetUninitializedObject(typeof(PatientScannedImagesBrowserViewModel));
            var controller = new PatientControllerFake();
            var type = typeof(PatientScannedImagesBrowserViewModel);
            type.GetField("_patientController", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browser, new Lazy<IPatientController>(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPatientController>(controller)));
            type.GetField("_currentBindingLock", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browser, new object());
            var selectPatient = type.GetMethod("PatientSelectionChangedEventRaised", BindingFlags.NonPublic | BindingFlags.Instance);

            selectPatient.Invoke(browser, new object[] { new DataContractBase(Guid.NewGuid()) });
            browser.RefreshPatientScannedImagesBrowser(new[] { new AttachedImageDataContract { FileInfoUniqueId = Guid.NewGuid() } });
            selectPatient.Invoke(browser, new object[] { new DataContractBase(Guid.NewGuid()) });
            var image = new FileInfoDataContract { UniqueId = Guid.NewGuid(), Type = FileType.Image, Thumbnail = new FileDataContract(), TableReference = FileAssociationTableReference.Patient };
            controller.Callbacks[0](new[] { image });
            controller.Callbacks[1](new[] { image });

            Assert.Null(browser.CurrentBinding);
        }
    }
}
