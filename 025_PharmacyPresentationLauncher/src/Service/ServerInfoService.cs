using Pharmacy.Presentation.Launcher.Model;
using Pharmacy.Presentation.Launcher.VersionControlService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pharmacy.Presentation.Launcher.Helper;
using System.IO;
using System.Diagnostics;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.VersionControl;
using System.Threading;

namespace Pharmacy.Presentation.Launcher.Service
{
    /// <summary>
    /// Manage VersionControll DataContract
    /// </summary>
    public class ServerInfoService : IServerInfoService
    {
        /// <summary>
        /// One request at a time: each GetServerInfo call replaces this, and pending continuations
        /// report to the latest callback.
        /// </summary>
        private Action<ServerInfo, Exception> _callback;
        private readonly IVersionControlService _versionControlService;

        /// <summary>
        /// constructor
        /// init Wcf proxy client
        /// </summary>
        public ServerInfoService()
        {
            // On failure the field stays null, and GetServerInfo then reports the resulting
            // NullReferenceException through the callback.
            try
            {
                _versionControlService = new VersionControlServiceClient();
            }
            catch (Exception exception)
            {
                LauncherLoggerHelper.Error(string.Format("Failed to obtain the proxy for the version control: {0}", exception.Message), typeof(ServerInfoService));
            }
        }

        /// <summary>
        /// call wcf service for get server info
        /// </summary>
        /// <param name="workStation"><see cref="Guid"/> id of the workstation</param>
        /// <param name="callback"><see cref="Action{ServerInfo, Exception}"/> action with ServerInfo model result</param>
        public void GetServerInfo(Guid workStation, Action<ServerInfo, Exception> callback)
        {
            var tasks = new List<Task>();
            _callback = callback;
            try
            {
                var task = _versionControlService.ReadServerInfoAsync(new Request<ReadServerInfoDataContract>
                {
                    DataContract = new ReadServerInfoDataContract
                    {
                        WorkStation = workStation
                    }
                });
                tasks.Add(task);
                // NotOnFaulted cancels this step when the call faults, so the data path and the
                // error path never both run. FromCurrentSynchronizationContext throws when the
                // caller has no synchronization context, and the catch below reports that.
                // Otherwise the callbacks run in the caller's context.
                tasks.Add(task.ContinueWith(ContinuationAction, CancellationToken.None, TaskContinuationOptions.NotOnFaulted, TaskScheduler.FromCurrentSynchronizationContext()));
                var tasksArray = tasks.ToArray();
                // Also waits for the cancelled continuation. A cancelled task has no Exception, so
                // only the WCF fault is reported here.
                Task.Factory.ContinueWhenAll(tasksArray, FinalizeTask, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                _callback(null, ex);
            }
        }

        /// <summary>
        /// After all async call manage task error
        /// </summary>
        /// <param name="tasks"><see cref="Task[]"/> list of task</param>
        public void FinalizeTask(Task[] tasks)
        {
            ManageException(tasks);
        }

        /// <summary>
        /// check if a error in on task of task list
        /// and send this value in callback
        /// </summary>
        /// <param name="tasks"><see cref="Task[]"/> list of task</param>
        private void ManageException(Task[] tasks)
        {
            if (tasks.Any(t => t.Exception != null))
            {
                var exception = tasks.First(t => t.Exception != null).Exception;

                if (exception != null)
                { 
                    // Unwraps the AggregateException and passes on only its first inner exception.
                    _callback(null, exception.InnerExceptions.First());
                }
            }
        }

        /// <summary>
        /// send the callbck after get only one task complete 
        /// get data to build the model
        /// </summary>
        /// <param name="task"><see cref="Task{Response{ServerInfoDataContract}}"/> task</param>
        private void ContinuationAction(Task<Response<ServerInfoDataContract>> task)
        {
            // A missing response is reported as neither data nor error.
            if (task == null || task.Result == null || task.Result.DataContract == null)
            {
                _callback(null, null);
                return;
            }

            var serverInfo = new ServerInfo();
            try
            {
                // Stays "N/A" when the shell file is absent.
                string fileVersion = "N/A";

                if (File.Exists(ApplicationFileNameHelper.PharmacyShellFilePath))
                {
                    fileVersion = FileVersionInfo.GetVersionInfo(ApplicationFileNameHelper.PharmacyShellFilePath).ProductVersion;
                }

                serverInfo.Version = new VersionInfo(fileVersion, task.Result.DataContract.ServerVersion);
                serverInfo.ServerHost = task.Result.DataContract.ServerUrl;
                serverInfo.DiagnosticHost = task.Result.DataContract.DiagnosticHost;
                serverInfo.SplunkIndex = task.Result.DataContract.SplunkIndex;
                serverInfo.SplunkUrl = task.Result.DataContract.SplunkUrl;

                _callback(serverInfo, null);
            }
            catch (Exception exception)
            {
                // The partly filled serverInfo is passed back along with the exception.
                _callback(serverInfo, exception);
            }
        }
    }
}
