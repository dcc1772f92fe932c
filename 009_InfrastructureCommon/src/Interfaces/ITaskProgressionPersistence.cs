/*
 * Declares a contract for recording a long-running task's progress: creating or reading a
 * progression record, updating its step counts and status, logging detail entries from messages or
 * exceptions, attaching zipped data files, and completing or aborting the task. Several members,
 * such as UpdateTaskProgression, CompleteTask and Log, take no identifier for the record they act
 * on. They therefore depend on progression state held by the implementing object, exposed through
 * the properties at the end.
 */
using Infrastructure.Common.Resources;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;


namespace Infrastructure.Common.Interfaces
{
    /// <summary>
    /// Defines the methods for managing persistence of data within the Common Data Model (CDM) related to task progression. Implementing classes should provide 
    /// their own implementations of these methods for managing task progression data.
    /// </summary>
    public interface ITaskProgressionPersistence
    {
        void AbortTaskProgression(TaskProgressionDataContract taskprogression);
        void CompleteTask();
        void CreateTaskProgressionData(TaskProgressionDataFileDataContract[] files, string zipFileName, string zipPassword);
        DataContractBase Create(TaskProgressionDataContract taskProgressionDataContract);
        DataContractBase Update(TaskProgressionDataContract taskProgressionDataContract);
        DataContractBase CreateDetail(TaskProgressionDetailDataContract taskProgressionDetailDataContract);
        DataContractBase CreateData(TaskProgressionDataDataContract taskProgressionDataDataContract);
        /// <summary>
        /// Takes the same DataContractBase type that Create and Update return, so a result from
        /// those calls can be passed here.
        /// </summary>
        TaskProgressionDataContract Read(DataContractBase taskProgressionUniqueId);
        TaskProgressionDataContract CreateTaskProgression(TaskProgressionType type, Guid taskProgressionUniqueId, short tenantId, string description, StringDataContract stepDescription);
        /// <summary>
        /// The nullable arguments let callers leave step counts or the end time unspecified;
        /// endedAt defaults to null.
        /// </summary>
        void UpdateTaskProgression(StringDataContract stepDescription, int? currentStepProgression, int? currentStepTotal, TaskProgressionStatus status, DateTime? endedAt = null);
        /// <summary>
        /// data defaults to an empty string when no extra payload accompanies the message.
        /// </summary>
        void Log(string message, string sourceName, TaskProgressionDetailType taskProgressionDetailType, string data = "");
        void Log(System.Exception exception, string sourceName, TaskProgressionDetailType taskProgressionDetailType, string data = "");
        TaskProgressionDataContract TaskProgressionDataContract { get; set; }
        int ErrorCount { get; set; }
        int CurrentStep { get; set; }
        int TotalSteps { get; set; }
        int CompletedSteps { get; set; }

    }
}
