using System;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.Server.Common;
using Infrastructure.Server.Facades;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class FaultManagerExceptionHandlerTests
    {
        public FaultManagerExceptionHandlerTests()
        {
            CommonFacade.ValidationHelper = new ValidationHelper();
        }

        private static Exception Handle(Exception exception)
        {
            return new FaultManagerExceptionHandler(null).HandleException(exception, Guid.NewGuid());
        }

        [Fact]
        public void AValidationErrorReachesTheClientWithEachBrokenRule()
        {
            var exception = new ValidationJalsavanException("Name is required", "Name", null);

            var fault = Assert.IsType<FaultException<ValidationJalsavanError>>(Handle(exception));

            var result = Assert.Single(fault.Detail.ValidationsErrors);
            Assert.Equal("Name", result.Tag);
            var localized = Assert.Single(fault.Detail.LocalizedValidationMessages);
            Assert.Same(result, localized.ValidationResult);
            Assert.False(string.IsNullOrEmpty(fault.Reason.ToString()));
        }

        [Fact]
        public void ApplicationErrorsKeepTheirOwnFault()
        {
            Assert.IsType<FaultException<PricingJalsavanError>>(Handle(new PricingJalsavanException("No price")));

            var messaging = Assert.IsType<FaultException<MessagingJalsavanError>>(
                Handle(new MessagingJalsavanException("Not sent", new InvalidOperationException("Queue down"), default(MessagingJalsavanExceptionErrorType))));
            Assert.Equal("Not sent", messaging.Detail.Message);
            Assert.Equal("Queue down", messaging.Detail.ExceptionMessage);
        }

        [Fact]
        public void AnyOtherErrorIsAnUnknownFaultWithItsFirstInnerMessage()
        {
            var exception = new InvalidOperationException("Outer", new ArgumentException("Inner", new Exception("Deepest")));

            var fault = Assert.IsType<FaultException<JalsavanError>>(Handle(exception));

            Assert.Equal(eErrorCodes.Unknown, fault.Detail.Type);
            Assert.Equal("Outer\n\tInner Exception : Inner", fault.Detail.Description);
            Assert.Equal(fault.Detail.Description, fault.Reason.ToString());
        }
    }
}
