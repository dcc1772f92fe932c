/*
 * Appends a new WorkflowMessageBoxButtonDataContract to the ModelItemCollection passed as the
 * command parameter; always executable.
 */
using System;
using System.Activities.Presentation.Model;
using System.Windows.Input;

namespace Pharmacy.DataContract.Workflow
{
    public class AddRow : ICommand
    {
        /// <summary>
        /// Each read returns a new instance, so handlers on one instance are not shared.
        /// </summary>
        public static AddRow GetCommand => new AddRow();
        public void ChangeExecute(bool newValue)
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged.Invoke(this, null);
            }
        }
        /// <summary>
        /// A parameter that is not a ModelItemCollection becomes null, and Add then throws
        /// NullReferenceException.
        /// </summary>
        public void Execute(object parameter)
        {
            (parameter as ModelItemCollection).Add(new WorkflowMessageBoxButtonDataContract());
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public event EventHandler CanExecuteChanged;
    }
}
