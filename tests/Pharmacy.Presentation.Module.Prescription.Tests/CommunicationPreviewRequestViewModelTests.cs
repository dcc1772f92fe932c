using System;
using System.Reflection;
using System.Runtime.Serialization;
using Infrastructure.Common.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class CommunicationPreviewRequestViewModelTests
    {
        [Fact]
        public void RamqTextThatCannotBeConvertedLeavesTheClaimMessageAsItWas()
        {
            // The view-model base needs the Prism container, which the test lacks; the RAMQ
            // update reads only the claim, the MCIP helper and the cancel command.
            var preview = (CommunicationPreviewRequestViewModel)FormatterServices.GetUninitializedObject(typeof(CommunicationPreviewRequestViewModel));
            GC.SuppressFinalize(preview);
            var claim = new ClaimMessageDataContract { Message = "123456]A0101" };
            var type = typeof(CommunicationPreviewRequestViewModel);
            type.GetField("_claimMessageDataContract", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(preview, claim);
            type.GetField("_mcipHelper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(preview, new Lazy<McipHelper>(() => new McipHelper()));
            type.GetProperty("CancelChangesCommand").SetValue(preview, new DelegateCommand(() => { }));

            preview.RamqMessage = "RAMQ 12";

            Assert.Equal("123456]A0101", preview.Message);
        }
    }
}
