/*
 * Runs a delegate on a dispatcher's thread, or directly when the caller is already on that thread
 * or no dispatcher is given.
 */
using System;
using System.Windows.Threading;

namespace Pharmacy.Presentation
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Dispatcher.Invoke blocks the calling thread until the UI thread has run the action,
        /// which the Obsolete warning steers callers away from.
        /// </summary>
        [Obsolete("Don't call this method.  Use LaunchInUiThread to prevent UI lock")]
        public static void RunInUiThread(this Dispatcher dispatcher, Action action, DispatcherPriority priority= DispatcherPriority.Normal)
        {
            if (dispatcher == null || dispatcher.CheckAccess() == true)
                action();
            else
                dispatcher.Invoke(priority, action);
        }

        [Obsolete("Don't call this method.  Use LaunchInUiThread to prevent UI lock")]
        public static bool RunInUiThread(this Dispatcher dispatcher, Func<bool> action, DispatcherPriority priority= DispatcherPriority.Normal)
        {
            if (dispatcher == null || dispatcher.CheckAccess() == true)
                return action();

            return dispatcher.Invoke(action, priority);            
        }

        /// <summary>
        /// BeginInvoke only queues the action and returns at once, so when called off the UI
        /// thread, code after this call may run before the action does.
        /// </summary>
        public static void LaunchInUiThread(this Dispatcher dispatcher, Action action, DispatcherPriority priority= DispatcherPriority.Normal)
        {
            if (dispatcher == null || dispatcher.CheckAccess() == true)
                action();
            else
                dispatcher.BeginInvoke(action, priority);
        }        
    }
}
