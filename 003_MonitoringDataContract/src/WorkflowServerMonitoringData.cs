/*
 * Plain record of a workflow server's machine, endpoint, last created workflow, optional last
 * notification time and error text.
 */
using System;

namespace Monitoring.DataContract;

public class WorkflowServerMonitoringData
{
    public string MachineName { get; set; }

    public string EndPoint { get; set; }

    public DateTime LastCreatedWorkflow { get; set; }

    public DateTime? LastReceivedNotification { get; set; }

    public string ErrorMessage { get; set; }
}
