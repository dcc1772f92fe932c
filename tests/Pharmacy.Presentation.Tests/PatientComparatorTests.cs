using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DIS;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    [Collection(ServiceLocatorCollection.Name)]
    public class PatientComparatorTests
    {
        /// <summary>
        /// Stands for the CDM services: the province search finds the one province, and reading it by id gives it back.
        /// </summary>
        private sealed class ProvinceService : IInterceptor
        {
            private readonly ProvinceDataContract _province;

            public ProvinceService(ProvinceDataContract province)
            {
                _province = province;
            }

            public void Intercept(IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "SearchProvince":
                        invocation.ReturnValue = new Response<AggregateSearchResultDataContract<ProvinceDataContract>>(new AggregateSearchResultDataContract<ProvinceDataContract>
                        {
                            Results = new List<SearchProviderResultDataContract<ProvinceDataContract>>
                            {
                                new SearchProviderResultDataContract<ProvinceDataContract> { Detail = _province }
                            }
                        });
                        break;
                    case "ReadProvince":
                        invocation.ReturnValue = (Guid)invocation.Arguments[0] == _province.UniqueId ? _province : null;
                        break;
                    default:
                        if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                            invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                        break;
                }
            }
        }

        [Fact]
        public void ARemoteProvinceGivenByNameMatchesTheSameLocalProvince()
        {
            var quebec = new ProvinceDataContract { UniqueId = Guid.NewGuid() };
            var generator = new ProxyGenerator();
            var service = new ProvinceService(quebec);
            var container = new UnityContainer();
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmService>(service));
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(service));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var patient = new PatientDataContract
            {
                AddressHome = new AddressDataContract { Province = new ProvinceDataContract { UniqueId = quebec.UniqueId } }
            };
            var disProfile = new DisProfileDataContract
            {
                Demographic = new PatientDisSearchResultDataContract { Address = new AddressDataContract { ProvinceName = "Quebec" } }
            };

            var province = PatientComparator.Compare(patient, disProfile, null, true).Single(c => c.CompareOptions == CompareOptions.AddressProvince);

            Assert.False(province.IsDifferent);
            Assert.Same(quebec, province.ValueRemote);
        }

        private static void UseProvinceService()
        {
            var generator = new ProxyGenerator();
            var service = new ProvinceService(new ProvinceDataContract { UniqueId = Guid.NewGuid() });
            var container = new UnityContainer();
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmService>(service));
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(service));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
        }

        [Fact]
        public void ARemoteCountryFromTheListGivesOneCountryRow()
        {
            UseProvinceService();
            var country = HardcodedCollections.Countries.First();
            var patient = new PatientDataContract { AddressHome = new AddressDataContract { Country = country } };
            var disProfile = new DisProfileDataContract
            {
                Demographic = new PatientDisSearchResultDataContract { Address = new AddressDataContract { Country = country } }
            };

            var countryRow = Assert.Single(PatientComparator.Compare(patient, disProfile, null, true), c => c.CompareOptions == CompareOptions.AddressCountry);

            Assert.False(countryRow.IsDifferent);
        }

        [Fact]
        public void ARemotePhoneWithoutItsTypeIsComparedAsAHomePhone()
        {
            UseProvinceService();
            var patient = new PatientDataContract { ContactInfoCollection = new BindingList<ContactInfoDataContract>() };
            var disProfile = new DisProfileDataContract
            {
                Demographic = new PatientDisSearchResultDataContract { PhoneNumbers = new[] { "5145550100" } }
            };

            var phone = Assert.Single(PatientComparator.Compare(patient, disProfile, null, true), c => c.CompareOptions == CompareOptions.ContactHomePhone);

            Assert.Equal("5145550100", phone.ValueRemote);
        }
    }
}
