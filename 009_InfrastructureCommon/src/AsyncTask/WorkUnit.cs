using System;

namespace Infrastructure.Common.AsyncTask
{
    /// <summary>
    /// Base for work run by AsyncWorkQueue.
    /// </summary>
    public abstract class WorkUnit
    {
        // execute encapsulted code.
        // preferably calling action methods so other UI thead are not blocked during execution
        // return true if we need to schedule the same work unit.
        public abstract bool Execute();

        // implement unicity mechanism. for example, if u.MyProperty == this.MyProperty then queing both instances would be useless.
        public virtual bool Matches(WorkUnit u)
        {
            // By default no two units match, so duplicates are never filtered out.
            return false;
        }

        // implement exception handling logic
        public virtual void OnExecuteFailure(System.Exception exception)
        {
        }
    }
}
