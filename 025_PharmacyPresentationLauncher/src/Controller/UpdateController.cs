/*
 * Replaces a previously installed client setup with a new one. Update schedules one task that runs
 * Uninstall, which looks for the bootstrapper in the machine-wide package cache and runs it with
 * uninstall arguments, then starts the new installer only if that step returned true. Every stage
 * reports progress or failure through the callback that Update stores in a field shared by all
 * private methods. The work and its completion continuation both run on the scheduler of the
 * caller's synchronization context, so Update needs a current context when called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Manager;

namespace Pharmacy.Presentation.Launcher.Controller
{
    public class UpdateController : IUpdateController
    {
        private readonly string _packageDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Package Cache\");
        /// <summary>
        /// Set by Update before any task starts; the private methods call it without a null check.
        /// </summary>
        private Action<UpdateSteps, Exception> _callback;

        /// <summary>
        /// Returns true both when nothing is found and after the uninstaller exits; any exception
        /// is reported under the Uninstall step and yields false, which skips Install.
        /// </summary>
        private bool Uninstall()
        {
            var result = false;
            try
            {
                LauncherLoggerHelper.Info("Searching for any previously installed setup...", typeof(UpdateController));
                var pathFile = FindFile(_packageDirectory, "Pharmacy.Setup.Client.Bootstrapper.exe");

                if (!string.IsNullOrEmpty(pathFile))
                {
                    LauncherLoggerHelper.Info($"Uninstall previous setup: {pathFile}", typeof(UpdateController));
                    var startInfo = new ProcessStartInfo
                    {
                        CreateNoWindow = false,
                        UseShellExecute = false,
                        FileName = pathFile,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        Arguments = "/uninstall /passive"
                    };
                    using (var p = Process.Start(startInfo))
                    {
                        // Blocks until the uninstall finishes, so the new installer never runs
                        // alongside it.
                        p.WaitForExit();
                    }
                }
                else
                {
                    LauncherLoggerHelper.Info("No previous setup found.", typeof(UpdateController));
                }

                _callback(UpdateSteps.Uninstall, null);
                result = true;

            }
            catch (Exception exception)
            {
                _callback(UpdateSteps.Uninstall, exception);
            }

            return result;
        }

        /// <summary>
        /// Searches each immediate subfolder recursively and returns the first match; files lying
        /// directly in the given directory are never examined.
        /// </summary>
        private string FindFile(string directory, string wildcard)
        {
            var pathFile = string.Empty;

            // A missing package cache folder means no previous setup, so an empty path is
            // returned and the install still goes ahead.
            var di = new DirectoryInfo(directory);
            // Search is reported before the existence check, so callers see it even when the cache
            // folder is missing.
            _callback(UpdateSteps.Search, null);
            if (!di.Exists)
            {
                return pathFile;
            }
            foreach (var dir in di.GetDirectories())
            {
                var files = dir.GetFiles(wildcard, SearchOption.AllDirectories);
                if (files.Length > 0)
                {
                    pathFile = files[0].FullName;
                    break;
                }
            }

            return pathFile;
        }

        /// <summary>
        /// Starts the installer without waiting, so Install is reported as soon as the process
        /// launches, not when it finishes.
        /// </summary>
        private bool Install(string filePath)
        {
            var result = false;

            try
            {
                var startInfo = new ProcessStartInfo
                {
                    CreateNoWindow = false,
                    UseShellExecute = false,
                    FileName = filePath,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = ParametersManager.IsAutoUpdate ? "CONFIGLINEARG=/quiet/autoupdate /passive" : "CONFIGLINEARG=/quiet/launch /passive"
                };
                LauncherLoggerHelper.Info($"Install current setup: {startInfo.FileName} with arguments {startInfo.Arguments}", typeof(UpdateController));

                // Disposing releases only the process handle; the installer keeps running.
                Process.Start(startInfo).Dispose();

                _callback(UpdateSteps.Install, null);
                result = true;
            }
            catch (Exception exception)
            {
                _callback(UpdateSteps.Install, exception);
            }

            return result;
        }

        public void Update(string filePath, Action<UpdateSteps, Exception> callback)
        {
            var taskList = new List<Task>();
            _callback = callback;
            try
            {
                var taskInfo = new TaskInfo
                {
                    FilePath = filePath,
                    Callback = callback
                };

                // The TaskInfo object travels as task state and is unpacked by UpdateAsync.
                taskList.Add(Task.Factory.StartNew(UpdateAsync,
                    taskInfo,
                    CancellationToken.None,
                    TaskCreationOptions.None,
                    TaskScheduler.FromCurrentSynchronizationContext()));

                var tasksToComplete = taskList.ToArray();
                // Runs FinalizeTask once the task ends, whether it succeeded or faulted.
                Task.Factory.ContinueWhenAll(
                    tasksToComplete,
                    FinalizeTask,
                    CancellationToken.None,
                    TaskContinuationOptions.None,
                    TaskScheduler.FromCurrentSynchronizationContext());

            }
            catch (Exception exception)
            {
                // Catches scheduling failures, for example FromCurrentSynchronizationContext
                // throwing when the calling thread has no synchronization context.
                _callback(UpdateSteps.Error, exception);
            }
        }

        private void FinalizeTask(Task[] tasks)
        {
            ManageException(tasks);
        }

        /// <summary>
        /// Reports only the first inner exception of the first faulted task. Because Uninstall and
        /// Install catch their own errors, a fault here comes from elsewhere in the task, such as a
        /// failed cast or an exception thrown by the callback.
        /// </summary>
        private void ManageException(Task[] tasks)
        {
            if (tasks.Any(t => t.Exception != null))
            {
                var firstError = tasks.First(t => t.Exception != null).Exception;

                if (firstError != null)
                {
                    _callback(UpdateSteps.Error, firstError.InnerExceptions.First());

                }
            }
        }

        private void UpdateAsync(object info)
        {
            // The state must be a TaskInfo; anything else throws here and faults the task.
            var taskInfo = (TaskInfo)info;

            if (Uninstall())
            {
                Install(taskInfo.FilePath);
            }
        }
    }
}
