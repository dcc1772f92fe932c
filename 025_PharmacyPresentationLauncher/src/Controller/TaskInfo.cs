/*
 * Pairs a file path with a callback that receives an UpdateSteps value and an optional exception.
 */
using System;

namespace Pharmacy.Presentation.Launcher.Controller
{
    /// <summary>
    /// Holds Data required to start a task
    /// </summary>
    public class TaskInfo
    {
        public string FilePath { get; set; }
        public Action<UpdateSteps, Exception> Callback { get; set; }
    }
}
