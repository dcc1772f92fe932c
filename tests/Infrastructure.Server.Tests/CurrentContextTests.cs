using System;
using System.Globalization;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class CurrentContextTests
    {
        private readonly Tenant _tenant = new Tenant(3, "East");

        [Fact]
        public void Dispose_GivesTheThreadBackItsPrincipalAndCulture()
        {
            var threadPrincipal = Thread.CurrentPrincipal;
            var principal = new GenericPrincipal(new GenericIdentity("service"), null);
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentPrincipal = principal;
            var user = new SimpleUserContext { TenantId = 3, Culture = new CultureInfo("fr-CA"), ClaimsIdentity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "pharmacist") }, "Test") };
            try
            {
                using (new CurrentContext(_tenant, user))
                {
                    Assert.Equal("pharmacist", Thread.CurrentPrincipal.Identity.Name);
                    Assert.Equal("fr-CA", Thread.CurrentThread.CurrentUICulture.Name);
                }

                Assert.Same(principal, Thread.CurrentPrincipal);
                Assert.Same(culture, Thread.CurrentThread.CurrentCulture);
                Assert.Same(uiCulture, Thread.CurrentThread.CurrentUICulture);
            }
            finally
            {
                Thread.CurrentPrincipal = threadPrincipal;
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void ANestedScopeRefusedForItsInputContext_LeavesNothingOnTheThreadOnceTheOuterScopeEnds()
        {
            var user = new SimpleUserContext { TenantId = 3 };
            using (new CurrentContext(_tenant, user, new InputContextParameter { UserUniqueId = Guid.NewGuid() }))
            {
                Assert.Throws<InvalidOperationException>(() => new CurrentContext(_tenant, user, new InputContextParameter { UserUniqueId = Guid.NewGuid() }));
            }

            Assert.Null(GlobalContext.CurrentTenant);
            Assert.Null(GlobalContext.CurrentUserContext);
            Assert.Null(GlobalContext.CurrentInputContextParameter);
        }
    }
}
