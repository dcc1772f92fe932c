using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class DisNotificationViewModelTests
    {
        [Fact]
        public void AnAcceptedResponseWithIssuesButNoIssueManagementIsAnsweredPlainly()
        {
            // The view-model base needs the WPF application, which Mono lacks; the request reads only the notification and severity.
            var notification = (DisNotificationViewModel)FormatterServices.GetUninitializedObject(typeof(DisNotificationViewModel));
            GC.SuppressFinalize(notification);
            notification.Notification = new WorkflowDisNotificationDataContract { NotificationId = Guid.NewGuid() };
            typeof(DisNotificationViewModel).GetProperty(nameof(DisNotificationViewModel.Severity)).SetValue(notification, DisSeverity.AcceptedWithIssues);

            var request = notification.GetWorkflowManageNotificationRequest(WorkflowNotificationAction.Ok);

            Assert.Equal(WorkflowNotificationAction.Ok, Assert.IsType<WorkflowNotificationResponse<WorkflowMessage>>(request.DataContract).Action);
        }
    }
}
