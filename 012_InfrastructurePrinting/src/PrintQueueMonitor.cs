/*
 * Polls print queues in the background and raises a callback whenever a queue's job count changes.
 * The constructor captures the creating thread's dispatcher and starts one thread-pool loop per
 * queue. Each loop refreshes and reads its queue on that dispatcher every two seconds and never
 * ends.
 */
using System.Collections.Generic;
using System.Printing;
using System.Threading;
using System.Windows.Threading;
using Infrastructure.Printing.Interface;

namespace Infrastructure.Printing
{
        public class PrintQueueMonitor
        {
            protected readonly Dispatcher MainDispatcher;
            protected OnPrintQueueStatusChanged OnPrintQueueStatusChanged;

            public PrintQueueMonitor(IEnumerable<PrintQueue> printQueues,OnPrintQueueStatusChanged onPrintQueueStatusChanged)
            {
                MainDispatcher = Dispatcher.CurrentDispatcher;
                OnPrintQueueStatusChanged = onPrintQueueStatusChanged;
                foreach (var printQueue in printQueues)
                {
                    ThreadPool.QueueUserWorkItem(MonitorPrintQueue, printQueue);
                }
            }

            private void MonitorPrintQueue(object state)
            {
                // -1 cannot equal a real job count, so the first poll always fires the callback.
                var lastReadFromQueue = -1;
                var printQueue = (PrintQueue)state;
                do
                {
                    MainDispatcher.Invoke(printQueue.Refresh);

                    var numberOfJobs = GetNumberOfPendingJobs(printQueue, lastReadFromQueue);
                    
                    if (numberOfJobs != lastReadFromQueue)
                    {
                        lastReadFromQueue = numberOfJobs;
                        // The callback runs on the thread-pool thread, not on the dispatcher.
                        OnPrintQueueStatusChanged.Invoke(printQueue);
                    }
                    Thread.Sleep(2000);
                } while (true);

            }

            /// <summary>
            /// When the count differs from the previous value, it waits 300 ms and reads again,
            /// recursing until two consecutive reads agree.
            /// </summary>
            private int GetNumberOfPendingJobs(PrintQueue printQueue,int lastReadFromQueue)
            {
                int numberOfJobs = 0;

                MainDispatcher.Invoke(() =>
                {
                    numberOfJobs = printQueue.NumberOfJobs;
                });
                if (numberOfJobs != lastReadFromQueue)
                {
                    Thread.Sleep(300);
                    GetNumberOfPendingJobs(printQueue, numberOfJobs);
                }

                return numberOfJobs;
            }

        }
    
}
