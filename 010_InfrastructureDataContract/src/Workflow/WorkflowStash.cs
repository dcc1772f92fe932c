/*
 * Holds an object payload together with a StashVersion. Refresh takes the payload from another
 * stash and then either adopts that stash's version or increments its own, so the version changes
 * on each refresh that receives a stash. The version reference is read and written through
 * Interlocked.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;

namespace Infrastructure.DataContract.Workflow
{
    public class WorkflowStash
    {
        /// <summary>
        /// Accessed only through the Version property, which reads and writes it atomically.
        /// </summary>
        private StashVersion _version;

        public object Data { get; private set; }

        public StashVersion Version
        {
            get 
            {
                StashVersion copy = null;
                // The exchange stores _version into the local and discards the local's old null
                // value, which amounts to an atomic read of the reference.
                Interlocked.Exchange(ref copy, _version);
                return copy;
            }
            private set
            {
                Interlocked.Exchange(ref _version, value);
            }
        }

        public WorkflowStash()
        {
            // A new stash starts with a default StashVersion; the other constructor replaces it
            // only when a version is given.
            Version = new StashVersion();
        }

        public WorkflowStash(object data, StashVersion stashVersion = null)
               : this()
        {
            this.Data = data;

            if (stashVersion != null)
            {
                Version = stashVersion;
            }
        }
     
        public WorkflowStash Refresh(WorkflowStash workflowStash)
        {
            if (workflowStash == null)
            {
                // A null source leaves both the payload and the version unchanged.
                return this;
            }

            this.Data = workflowStash.Data;

            // A source version whose Number is the string "0" counts as unset, and so does a null
            // one. In either case this stash bumps its own version instead of adopting it.
            if (workflowStash.Version != null && workflowStash.Version.Number != "0")
            {
                // A new StashVersion is built from the source's version, so the two stashes do not
                // hold the same reference.
                Version = new StashVersion(workflowStash.Version);    
            }
            else
            {
                // Uses StashVersion's ++ operator, then stores the result back through the private
                // setter.
                Version++;
            }
            return this;
        }
    }
}
