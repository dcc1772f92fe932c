/*
 * Logs the exceptions that the base command passes to OnExecutionException through the application
 * logger, tagged with the presentation-client error code. The logger controller arrives as a
 * factory and is created only when the first error is logged.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client;
using Infrastructure.WPF.Command;
using Pharmacy.Presentation.Controller;
using System;

namespace Pharmacy.Presentation.Command
{
    public class AsyncCommand : AsyncCommandBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory alone is thread-safe by default, so the factory runs
        /// at most once even if errors are logged from several threads.
        /// </summary>
        readonly Lazy<IApplicationLoggerController> _applicationLoggerController;
        private IApplicationLoggerController ApplicationLoggerController
        {
            get { return _applicationLoggerController.Value; }
        }

        public AsyncCommand(Func<IApplicationLoggerController> applicationLoggerController, Action<object> execute)
            : base(execute)
        {
            _applicationLoggerController = new Lazy<IApplicationLoggerController>(applicationLoggerController);
        }

        public AsyncCommand(Func<IApplicationLoggerController> applicationLoggerController, Action<object> executeAction, Func<object, bool> canExecuteAction)
            : base(executeAction, canExecuteAction)
        {
            _applicationLoggerController = new Lazy<IApplicationLoggerController>(applicationLoggerController);
        }

        protected override void OnExecutionException(Exception ex)
        {
            ApplicationLoggerController.LogError(ex, ErrorCode.PresentationClient, null);
        }
    }
}
