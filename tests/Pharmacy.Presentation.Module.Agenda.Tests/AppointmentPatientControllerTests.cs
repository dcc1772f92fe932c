using System;
using Castle.DynamicProxy;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Agenda.Controllers;
using Xunit;

namespace Pharmacy.Presentation.Module.Agenda.Tests
{
    public class AppointmentPatientControllerTests
    {
        /// <summary>
        /// The patient service: keeps the full-profile request it receives and answers with a
        /// patient.
        /// </summary>
        private sealed class PatientServiceFake : IInterceptor
        {
            public PatientGetFullProfileRequest Request { get; private set; }

            public PatientDataContract Patient { get; } = new PatientDataContract();

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IPatientServiceSimpleClient.GetFullProfile))
                {
                    Request = (PatientGetFullProfileRequest)invocation.Arguments[0];
                    invocation.ReturnValue = Patient;
                }
            }
        }

        [Fact]
        public void GetPatientFullProfile_AsksForTheDemographicAndVaccinationsOfThePatient()
        {
            var service = new PatientServiceFake();
            var client = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPatientServiceSimpleClient>(service);
            var controller = new AppointmentPatientController(() => client);
            var patientUniqueId = Guid.NewGuid();

            var patient = controller.GetPatientFullProfile(patientUniqueId);

            Assert.Same(service.Patient, patient);
            Assert.Equal(patientUniqueId, service.Request.UniqueId);
            Assert.Equal(LoadProfileSection.Demographic | LoadProfileSection.Vaccinations, service.Request.SectionToLoad);
        }
    }
}
