/*
 * Tracks one task progression record and persists it through abstract Create, Update, Read,
 * CreateDetail and CreateData methods that a subclass implements. The current record lives in
 * TaskProgressionDataContract. A Create or Read overload, or AbortTaskProgression, sets it. Every
 * later update, log entry and data attachment refers to it by its UniqueId. The update and log
 * methods silently do nothing while no record is set. Callers keep ErrorCount, CompletedSteps and
 * TotalSteps up to date themselves. UpdateTaskProgression reads them on each call to compute the
 * total percentage and to turn Completed or Failed into their warning variants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;

namespace Infrastructure.Common;

public abstract class TaskProgressionManager : ITaskProgressionPersistence
{
    protected TaskProgressionManager()
    {
    }

    /// <summary>
    /// The record that all updates and log entries act on; replaced by each Create overload, by
    /// ReadTaskProgression and by AbortTaskProgression.
    /// </summary>
    public TaskProgressionDataContract TaskProgressionDataContract { get; set; }
    /// <summary>
    /// Copied into the record on every update; any value above zero turns a Completed or Failed
    /// status into its WithWarning variant.
    /// </summary>
    public int ErrorCount { get; set; }
    public int CurrentStep { get; set; }
    public int TotalSteps { get; set; }
    /// <summary>
    /// With TotalSteps, gives the total percentage on update: 3 completed of 4 total gives 300 / 4
    /// = 75.
    /// </summary>
    public int CompletedSteps { get; set; }
    /// <summary>
    /// Set to the current UTC time after each create and each update.
    /// </summary>
    protected DateTime? LastTaskProgressionTimestamp { get; set; }

    /// <summary>
    /// Builds a new in-progress record with both percentages at zero and a UTC start time, persists
    /// it, then keeps it as the current record.
    /// </summary>
    public TaskProgressionDataContract CreateTaskProgression(TaskProgressionType type, Guid taskProgressionUniqueId,
        short tenantId, string description, StringDataContract stepDescription)
    {
        TaskProgressionDataContract = new TaskProgressionDataContract
        {
            UniqueId = taskProgressionUniqueId,
            TenantId = tenantId,
            Type = type,
            Description = description,
            StepDescription = stepDescription,
            StepPercentageCompleted = 0,
            TotalPercentageCompleted = 0,
            StartedAt = DateTime.UtcNow,
            Status = TaskProgressionStatus.InProgress
        };

        // The store's returned Id and UniqueId are copied back so later Update and Log calls
        // reference the stored row.
        var dataContract = Create(TaskProgressionDataContract);
        TaskProgressionDataContract.Id = dataContract.Id;
        TaskProgressionDataContract.UniqueId = dataContract.UniqueId;
        UpdateLastTaskProgressionEntryTimestamp();
        return TaskProgressionDataContract;
    }

    /// <summary>
    ///     Properly logs the state of a started task
    /// </summary>
    /// <param name="taskProgression">The task progression to persist.</param>
    public void CreateTaskProgression(TaskProgressionDataContract taskProgression)
    {
        TaskProgressionDataContract = taskProgression;
        var dataContract = Create(TaskProgressionDataContract);
        TaskProgressionDataContract.Id = dataContract.Id;
        TaskProgressionDataContract.UniqueId = dataContract.UniqueId;
        UpdateLastTaskProgressionEntryTimestamp();
    }

    /// <summary>
    /// Unlike the other overloads, this one stores the record together with its data in one call
    /// and neither copies back identifiers nor stamps the timestamp.
    /// </summary>
    public void CreateTaskProgression(TaskProgressionDataContract taskProgression,
        TaskProgressionDataDataContract[] data)
    {
        TaskProgressionDataContract = taskProgression;
        Create(TaskProgressionDataContract, data);
    }

    /// <summary>
    ///     Reads the task progression.
    /// </summary>
    /// <param name="taskProgressionUniqueId">The task progression id.</param>
    public TaskProgressionDataContract ReadTaskProgression(DataContractBase taskProgressionUniqueId)
    {
        // The read result becomes the current record, so subsequent updates and logs target it.
        TaskProgressionDataContract = Read(taskProgressionUniqueId);
        return TaskProgressionDataContract;
    }

    /// <summary>
    /// Null description and step values leave the stored step text and step percentage as they
    /// were, and the Aborted status skips the total-percentage recalculation.
    /// </summary>
    public void AbortTaskProgression(TaskProgressionDataContract taskprogression)
    {
        TaskProgressionDataContract = taskprogression;
        UpdateTaskProgression(null, null, null, TaskProgressionStatus.Aborted, DateTime.UtcNow);
    }

    /// <summary>
    /// Passes the current step description back in, so only the status and end time change.
    /// </summary>
    public void UpdateTaskProgressionStatus(TaskProgressionStatus status, DateTime? endedAt = null)
    {
        if (TaskProgressionDataContract == null)
        {
            return;
        }

        UpdateTaskProgression(TaskProgressionDataContract.StepDescription,
            null,
            null,
            status,
            endedAt);
    }

    /// <summary>
    ///     Properly logs the state of a started task
    /// </summary>
    /// <param name="stepDescription">The description of the step.</param>
    /// <param name="currentStepProgression">The current step progression.</param>
    /// <param name="currentStepTotal">The current step total.</param>
    /// <param name="status">The current task status</param>
    /// <param name="endedAt">The ended at.</param>
    public void UpdateTaskProgression(StringDataContract stepDescription, int? currentStepProgression,
        int? currentStepTotal, TaskProgressionStatus status, DateTime? endedAt = null)
    {
        // Without a current record nothing is computed or persisted.
        if (TaskProgressionDataContract == null)
        {
            return;
        }

        // Step percentage is recomputed only when both values are given. A zero total counts as
        // 100 to avoid dividing by zero. Otherwise integer division applies: 3 of 8 gives 300 / 8
        // = 37.
        if (currentStepProgression.HasValue && currentStepTotal.HasValue)
        {
            if (currentStepTotal == 0)
            {
                TaskProgressionDataContract.StepPercentageCompleted = 100;
            }
            else
            {
                TaskProgressionDataContract.StepPercentageCompleted =
                    (byte)(currentStepProgression * 100 / currentStepTotal).Value;
            }
        }

        // Both aborted statuses keep the last total percentage. Every other status recomputes it
        // from CompletedSteps and TotalSteps, with zero total steps counting as 100.
        if (status != TaskProgressionStatus.Aborted && status != TaskProgressionStatus.AbortedWithWarning)
        {
            if (TotalSteps == 0)
            {
                TaskProgressionDataContract.TotalPercentageCompleted = 100;
            }
            else
            {
                TaskProgressionDataContract.TotalPercentageCompleted = (byte)(CompletedSteps * 100 / TotalSteps);
            }
        }

        // A null description keeps the existing one, while any non-null value, even an empty one,
        // replaces it.
        if (stepDescription != null)
        {
            TaskProgressionDataContract.StepDescription = stepDescription;
        }

        // Overwritten on every call, so an update without endedAt clears a previously set end
        // time.
        TaskProgressionDataContract.EndedAt = endedAt;
        TaskProgressionDataContract.Status = GetTaskProgressionStatusForBase(status);
        TaskProgressionDataContract.ErrorCount = ErrorCount;
        // Persists the whole record, then stamps the update time.
        Update(TaskProgressionDataContract);
        UpdateLastTaskProgressionEntryTimestamp();
    }

    /// <summary>
    ///     Updates the last logging time stamp.
    /// </summary>
    private void UpdateLastTaskProgressionEntryTimestamp()
    {
        LastTaskProgressionTimestamp = DateTime.UtcNow;
    }

    /// <summary>
    ///     Gets the task progression status for base.
    /// </summary>
    /// <param name="baseStatus">The base status.</param>
    /// <returns>The task progression status</returns>
    private TaskProgressionStatus GetTaskProgressionStatusForBase(TaskProgressionStatus baseStatus)
    {
        // Only Failed and Completed are upgraded, and only when ErrorCount is above zero; any
        // other status passes through unchanged.
        switch (baseStatus)
        {
            case TaskProgressionStatus.Failed:
                if (ErrorCount > 0)
                {
                    return TaskProgressionStatus.FailedWithWarning;
                }

                break;
            case TaskProgressionStatus.Completed:
                if (ErrorCount > 0)
                {
                    return TaskProgressionStatus.CompletedWithWarning;
                }

                break;
        }

        return baseStatus;
    }

    /// <summary>
    ///     Completes the task.
    /// </summary>
    public void CompleteTask()
    {
        // Forcing CompletedSteps to TotalSteps makes the total 100%, and 100 of 100 makes the step
        // 100%. The empty StringDataContract is non-null, so it replaces the step description.
        CompletedSteps = TotalSteps;
        UpdateTaskProgression(new StringDataContract(), 100, 100, TaskProgressionStatus.Completed, DateTime.UtcNow);
    }

    /// <summary>
    ///     Formats the exception message.
    /// </summary>
    /// <param name="e">The exception.</param>
    /// <returns>A formated message from the exception.</returns>
    public string FormatExceptionMessage(System.Exception e)
    {
        // For a validation fault, each validation message is appended after a "\r", so the result
        // starts with "\r". For any other exception, the message is followed by each inner
        // exception's message, each prefixed with "\rInner exception:\r", and then the stack
        // trace.
        var msg = string.Empty;
        var validationError = e as FaultException<ValidationJalsavanError>;
        if (validationError != null)
        {
            msg = validationError.Detail.ValidationsErrors.Aggregate(msg,
                (current, validationResult) => current + "\r" + validationResult.Message);
        }
        else
        {
            msg = e.Message;
            var innerException = e.InnerException;
            while (innerException != null)
            {
                msg += "\rInner exception:\r" + innerException.Message;
                innerException = innerException.InnerException;
            }

            msg += "\r" + e.StackTrace;
        }

        return msg;
    }

    public void CreateTaskProgressionData(TaskProgressionDataFileDataContract[] files, string zipFileName,
        string zipPassword)
    {
        // Files are keyed by name, so when names repeat only the first file's stream goes into the
        // archive.
        var dictionaryOfStreams = new Dictionary<string, Stream>();
        foreach (var taskProgressionFile in files)
        {
            if (!dictionaryOfStreams.ContainsKey(taskProgressionFile.FileName))
            {
                dictionaryOfStreams.Add(taskProgressionFile.FileName, taskProgressionFile.FileData);
            }
        }

        // The compressed, password-protected archive is stored as a data row linked to the current
        // record's UniqueId, and an informative log entry announces it.
        using (var stream = SevenZipUtility.CompressZip(dictionaryOfStreams, zipPassword))
        {
            var taskProgressionData = new TaskProgressionDataDataContract
            {
                TaskProgressionUniqueId = TaskProgressionDataContract.UniqueId,
                Data = stream.ToArray(),
                FileName = zipFileName,
                ContentType = "application/x-zip-compressed"
            };
            stream.Close();
            CreateData(taskProgressionData);
            Log($"Extraction file '{zipFileName}' is now ready for download", GetType().Name,
                TaskProgressionDetailType.Informative);
        }
    }

    public void Log(string message, string sourceName, TaskProgressionDetailType taskProgressionDetailType,
        string data = "")
    {
        // Messages logged before a record is set are dropped.
        if (TaskProgressionDataContract == null)
        {
            return;
        }

        var taskProgressionDetail = new TaskProgressionDetailDataContract
        {
            Message = message,
            Data = data,
            SourceName = sourceName,
            TaskProgressionUniqueId = TaskProgressionDataContract.UniqueId,
            Type = taskProgressionDetailType
        };
        CreateDetail(taskProgressionDetail);
    }

    /// <summary>
    /// Formats the exception with FormatExceptionMessage and logs the result as a normal message.
    /// </summary>
    public void Log(System.Exception exception, string sourceName, TaskProgressionDetailType taskProgressionDetailType,
        string data = "")
    {
        Log(FormatExceptionMessage(exception), sourceName, taskProgressionDetailType, data);
    }

    /// <summary>
    /// Must return the stored record's Id and UniqueId, which the CreateTaskProgression overloads
    /// copy back.
    /// </summary>
    public abstract DataContractBase Create(TaskProgressionDataContract taskProgressionDataContract);
    public abstract bool Create(TaskProgressionDataContract taskProgressionDataContract, TaskProgressionDataDataContract[] data);
    public abstract DataContractBase Update(TaskProgressionDataContract taskProgressionDataContract);

    /// <summary>
    ///     Gets the task progression data contract with the provided id.
    /// </summary>
    /// <param name="taskProgressionUniqueId">The task progression id.</param>
    /// <returns>The TaskProgressionDataContract.</returns>
    public abstract TaskProgressionDataContract Read(DataContractBase taskProgressionUniqueId);

    /// <summary>
    /// Stores one log entry; called by Log.
    /// </summary>
    public abstract DataContractBase CreateDetail(TaskProgressionDetailDataContract taskProgressionDetailDataContract);

    /// <summary>
    /// Stores one attached file; called by CreateTaskProgressionData.
    /// </summary>
    public abstract DataContractBase CreateData(TaskProgressionDataDataContract taskProgressionDataDataContract);

    private static readonly TimeSpan TaskProgressionRefreshThreshold = new TimeSpan(0, 5, 0);
}
