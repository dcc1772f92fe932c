using System;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Patient.Controllers;
using Unity;
using Xunit;
using CdmMedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class ShellPatientHeaderControllerTests
    {
        /// <summary>
        /// Answers ReadListOfMedicalConditions with the conditions it was given.
        /// </summary>
        private class CdmServiceFake : IInterceptor
        {
            public CdmMedicalConditionDataContract[] MedicalConditions { get; set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "ReadListOfMedicalConditions")
                {
                    invocation.ReturnValue = MedicalConditions;
                }
            }
        }

        /// <summary>
        /// An active application context, so that the queue hands its answers on.
        /// </summary>
        private class ActiveContext : IInterceptor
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
        public void AnEmptyEntryInTheServiceAnswerStillNamesTheActiveConditions()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveContext()));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var itemCode = Guid.NewGuid();
            var remoteCondition = new CdmMedicalConditionDataContract { UniqueId = itemCode, Name = new StringDataContract("Asthma") };
            var service = new CdmServiceFake { MedicalConditions = new[] { null, remoteCondition } };
            var client = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(service);
            var controller = new ShellPatientHeaderController(() => null, () => client, () => null);
            var condition = new MedicalConditionDataContract
            {
                Name = "asthma",
                Status = ClinicalInformationItemStatus.Active,
                ItemCode = new DataContractBase(itemCode)
            };
            var patient = new PatientDataContract
            {
                ClinicalInformation = new ClinicalInformationDataContract { MedicalConditionCollection = new[] { condition } }
            };

            using (var populated = new ManualResetEventSlim())
            {
                controller.PopulateMedicalConditions(patient, result => populated.Set());

                Assert.True(populated.Wait(TimeSpan.FromSeconds(10)));
            }
            Assert.Same(remoteCondition.Name, condition.LocalizedName);
        }
    }
}
