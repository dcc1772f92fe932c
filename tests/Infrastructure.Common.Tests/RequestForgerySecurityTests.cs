using System;
using Infrastructure.Common.Security;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class RequestForgerySecurityTests
    {
        [Fact]
        public void SecureValues_KeepOnlyTheCharactersOfTheirType()
        {
            Assert.Equal("2024-03-15T14:30:00Z", RequestForgerySecurity.GetSecureValue(new DateTime(2024, 3, 15, 14, 30, 0, DateTimeKind.Utc)));
            Assert.Equal("12.5", RequestForgerySecurity.GetSecureValue((decimal?)12.5m));
            Assert.Equal("0", RequestForgerySecurity.GetSecureValue((decimal?)null));
        }

        [Fact]
        public void SecureUri_AcceptsPlainUrls_AndRejectsInjections()
        {
            Assert.Equal("https://localhost:8443/help?page=1", RequestForgerySecurity.GetSecureUri("https://localhost:8443/help?page=1").AbsoluteUri);
            Assert.Equal("http://pharmacy.example.ca/a/b", RequestForgerySecurity.GetSecureUri("HTTP://pharmacy.example.ca/a/b").AbsoluteUri);
            Assert.Null(RequestForgerySecurity.GetSecureUri(string.Empty));

            Assert.False(RequestForgerySecurity.IsSecureUri("ftp://pharmacy.example.ca"));
            Assert.False(RequestForgerySecurity.IsSecureUri("https://pharmacy.example.ca:80a/"));
            Assert.False(RequestForgerySecurity.IsSecureUri("https://pharmacy.example.ca/<script>"));
            Assert.False(RequestForgerySecurity.IsSecureUri("https://pharmacy.example.ca/?q=javascript:alert(1)"));
            Assert.True(RequestForgerySecurity.IsValidReturnUrlDomain(new Uri("https://pharmacy.example.ca/login"), "https://PHARMACY.example.ca/home"));
            Assert.False(RequestForgerySecurity.IsValidReturnUrlDomain(new Uri("https://pharmacy.example.ca/login"), "https://evil.example.com/home"));
        }
    }
}
