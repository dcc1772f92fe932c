/*
 * Runs a print agent that takes print jobs from a message queue service and prints them one at a
 * time on a background STA thread. StartPrintService connects the notification client, subscribes
 * to a keep-alive channel and a per-workstation printing channel, resets stuck messages and does a
 * first dequeue. Each push on the printing channel triggers another dequeue in batches of three.
 * Jobs that are deserialized and not seen recently go into an in-memory list that PrintProcess
 * drains. Each print runs on its own STA thread with a timeout; a timeout sets EmergencyReboot,
 * which stops the loop and keeps the queue message from being deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Markup;
using System.Windows.Threading;
using Infrastructure.Client;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Proxy;
using Infrastructure.SignalRClient;
using Unity;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.PrintingAgent.DataContract;
using Pharmacy.PrintingAgent.Interface;

namespace Pharmacy.PrintingAgent.ClientServices
{
    public partial class PrintJobService
    {
        /// <summary>
        /// Static initializers run in text order, so this Guid must stay above keepAliveChannel;
        /// otherwise the channel would be formatted with Guid.Empty.
        /// </summary>
        private static Guid KeepAliveuniqueId = Guid.NewGuid();
        private static string keepAliveChannel = string.Format(PrintHealthCheckChannel, KeepAliveuniqueId);

        /// <summary>
        /// Static because the instance initializer of keepAliveArguments refers to it, and C# field
        /// initializers cannot reference instance methods; channel and payload are ignored.
        /// </summary>
        private static void ReceiveHealthCheck(string channel, string payload)
        {
            AgentServiceBase.OnReceiveHealthCheck();
        }

        /// <summary>
        /// Batch size sent to the service, and also the loop test in DequeuePrintMessages: a full
        /// batch of 3 means more messages may be waiting.
        /// </summary>
        private readonly int _dequeueCount = 3;

        /// <summary>
        /// Serializes dequeueing between the startup call and push callbacks arriving on
        /// notification threads.
        /// </summary>
        private object _dequeuePrintMessagesLock = new object();

        private readonly IApplicationLogger _applicationLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
        private readonly IMessageQueueServiceSimpleClient _messageQueueService = GlobalContainer.Unity.Resolve<IMessageQueueServiceSimpleClient>();
        private INotificationClient _notificationClient;
        /// <summary>
        /// Reset by Print before each job and set by PrintExecution in its finally, so Print can
        /// wait for the job's thread with a timeout.
        /// </summary>
        private readonly ManualResetEvent PrintingEvent = new ManualResetEvent(false);
        private const string PrintHealthCheckChannel = "/PrintHealthCheck/{0}";
        /// <summary>
        /// Pending jobs paired with their queue message ids; null until DoInitialize creates it,
        /// and replaced empty on each start.
        /// </summary>
        private ConcurrentList<PrintingJobQueueDataContract> _printingQueues;
        /// <summary>
        /// Rolling history of the last 50 job ids used to drop duplicates; ids stay here after the
        /// job is printed.
        /// </summary>
        private ConcurrentList<Guid> _printingQueueUniqueIds;
        /// <summary>
        /// Auto-reset, so one Set wakes the print loop once; set after each added job and by
        /// StopPrintService.
        /// </summary>
        private readonly AutoResetEvent _waitForNewPrintTask = new AutoResetEvent(false);
        private SubscribeArguments keepAliveArguments = new SubscribeArguments(keepAliveChannel, ReceiveHealthCheck);
        /// <summary>
        /// Held by the print loop while it drains the list and by DoInitialize when it replaces the
        /// list, so the list is not swapped mid-drain.
        /// </summary>
        private readonly object _printLock = new object();
        /// <summary>
        /// Makes the contains-then-add on the id history atomic.
        /// </summary>
        private readonly object _addLock = new object();
        /// <summary>
        /// Cleared by DoInitialize; set by StopPrintService or after a print timeout to end
        /// PrintProcess.
        /// </summary>
        private bool _terminateThread;
        private Thread _thread;
        /// <summary>
        /// Placeholders: template type, timeout in minutes, printer logical name, request id,
        /// workflow instance id.
        /// </summary>
        private const string PrintingTimeoutMessage = "Printing ({0}) has failed after {1} minutes\n Printer : {2} \n Request Id {3} \n Workflow UID {4} ";

        /// <summary>
        /// External exception handler
        /// </summary>
        public virtual Action<Exception, ErrorCode> ExceptionHandler { get; set; }
        /// <summary>
        /// Current connection credentials
        /// </summary>
        public Credentials Credential { get; set; }
        /// <summary>
        /// Current user context
        /// </summary>
        public IUserContext UserContext { get; set; }

        public PrintJobService()
        {
            EmergencyReboot = false;
        }

        /// <summary>
        /// Sending KeepALive Command to notification server and ask for KeepaliveHealth Status
        /// </summary>
        public void PingNotificationServeur()
        {
            MessageLogger.Send("Sending healthcheck notification.");
            // A ping is only sent when the client is connected and is a SignalRClientBase; other
            // client types get nothing.
            if (NotificationClient.IsConnected)
            {
                var token = string.Format(PrintHealthCheckChannel, KeepAliveuniqueId);
                
                if ((NotificationClient as SignalRClientBase) != null)
                {
                    var nc = NotificationClient as SignalRClientBase;
                    var payload = string.Empty;
                    if (Credential != null)
                    {
                        // The payload is "tenant,workstation" when credentials exist, otherwise
                        // the literal "Ping".
                        payload = Credential.TenantId + "," + Credential.WorkstationUid;
                    }
                    else
                    {
                        payload = "Ping";
                    }
                    nc.Ping(token, payload);
                }
            }
            else
            {
                MessageLogger.Send("Notification client not connected.");
            }
        }

        /// <summary>
        /// Start Print Service
        /// </summary>
        public bool StartPrintService()
        {
            // Connection comes first because DoInitialize subscribes on that client.
            // StartNotificationClient logs its own failures, so only DoInitialize errors (missing
            // credentials, failed subscription) make this return false.
            try
            {
                StartNotificationClient();
                DoInitialize();
            }
            catch(Exception exception)
            {
                ManageException(exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stop Print Service
        /// </summary>
        public void StopPrintService()
        {
            try
            {
                // The flag is set before signalling so the loop, once woken, sees it and exits
                // even if the abort does not land first.
                _terminateThread = true;
                _waitForNewPrintTask.Set();
                if (_thread != null)
                {
                    _thread.Abort();
                    _thread = null;
                }

                // Without credentials the channel name cannot be built, so unsubscribe and
                // disconnect are skipped.
                if (Credential == null)
                {
                    return;
                }

                // Must match the format used in SubscribeToNotifications, or the unsubscribe
                // targets a different channel.
                var channel = string.Format("/{0}/Printing/{1}/{2}", Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);
                NotificationClient.Unsubscribe(new UnsubscribeArguments(new[] { keepAliveChannel, channel }));
                NotificationClient.Disconnect();
                MessageLogger.Send("Print service stopped.");
            }
            catch(Exception exception)
            {
                ManageException(exception);
            }
        }

        /// <summary>
        /// Set true on a print timeout, which ends PrintProcess and keeps that job's queue message
        /// from being deleted; nothing in this class sets it back to false except the constructor.
        /// </summary>
        public bool EmergencyReboot { get; set; }

        /// <summary>
        /// Dequeue messages for a printing agent
        /// </summary>
        /// <param name="dataContractBase">
        /// Optionnal document to printing, read in push mode
        /// </param>
        public void DequeuePrintMessages(DataContractBase dataContractBase)
        {
            lock (_dequeuePrintMessagesLock)
            {
                var dataContractFound = false;
                bool exceptionOccurred;
                MessageQueueDataContract[] messages;
                // Loops while a batch comes back full: with 3 returned it asks again, with 2 or 0
                // it stops.
                do
                {
                    exceptionOccurred = false;
                    messages = DequeueMessages(out exceptionOccurred);
                    // In push mode a failed dequeue waits one second and retries once in pull
                    // mode; Monitor locks are reentrant, so the nested call does not deadlock.
                    if (dataContractBase != null && exceptionOccurred)
                    {
                        Thread.Sleep(1000);
                        DequeuePrintMessages(null);
                        return;
                    }

                    foreach (var message in messages)
                    {
                        // A message that fails to deserialize is logged and skipped; it is not
                        // added to the list, so Print never deletes it.
                        var printingQueuedDataContract = DataContractSerializerHelper.DeserializeFromXmlText<PrintingQueueDataContract>(message.MessageData);
                        if (printingQueuedDataContract != null)
                        {
                            MessageLogger.Send(
                                string.Format("Document '{0}' dequeued, UTC date generated is '{1} {2}'",
                                    printingQueuedDataContract.UniqueId,
                                    message.CreatedDateTime.GetValueOrDefault().ToShortDateString(),
                                    message.CreatedDateTime.GetValueOrDefault().ToShortTimeString()));

                                // Records that the pushed document arrived in this dequeue, for
                                // the check after the loop.
                                if (dataContractBase != null && dataContractBase.UniqueId == printingQueuedDataContract.UniqueId)
                                {
                                    dataContractFound = true;
                                }

                                AddPrintingJobToQueues(printingQueuedDataContract, message);
                                // Signalled per job so the print loop wakes without waiting out
                                // its 15-second timeout.
                                _waitForNewPrintTask.Set();
                        }
                        else
                        {
                            ManageException(new Exception(string.Format("Document '{0}' cannot be deserialized, document skipped.", message.UniqueId)));
                        }
                    }

                } while (messages.Any() && messages.Count() >= _dequeueCount);

                // The pushed document is reported only if no batch held it and its id is not in
                // the recent history; an id queued by an earlier dequeue counts as handled.
                if (!dataContractFound && dataContractBase != null && !IsDocumentAlreadyProceeded(dataContractBase.UniqueId))
                {
                    ManageException(new Exception(string.Format("Document '{0}' already proceeded, probably by another agent running at the same time.", dataContractBase.UniqueId)));
                }
            }
        }

        /// <summary>
        /// Missing service or credentials return an empty array without setting exceptionOccurred,
        /// so push mode does not retry in that case.
        /// </summary>
        private MessageQueueDataContract[] DequeueMessages(out bool exceptionOccurred)
        {
            exceptionOccurred = false;

            MessageLogger.Send("Dequeueing messages...");

            if (_messageQueueService == null || Credential == null)
            {
                return new MessageQueueDataContract[] { };
            }

            try
            {
                // Asks for up to 3 Print messages for this establishment and workstation and marks
                // them Processing, so another dequeue does not return them again.
                var messages = _messageQueueService.DequeueMessage(new DequeueMessageFilterDataContract
                {
                    EstablishmentUniqueId = Credential.EstablishmentUniqueId,
                    WorkstationUniqueId = Credential.WorkstationUid,
                    ExternalSystemMessages = new[] { ExternalSystemMessages.Print },
                    DequeueCount = _dequeueCount,
                    DeleteMessageOlderThanXMinutes = 7,
                    NewUpdateState = QueueMessageState.Processing
                });
                // A null result from the service would make Count throw; that lands in the catch
                // below and is reported as a failed dequeue.
                MessageLogger.Send(string.Format("{0} Message(s) dequeued.", messages.Count().ToString()));
                return messages;
            }
            catch (Exception exception)
            {
                ManageException(exception);
                exceptionOccurred = true;
            }
            return new MessageQueueDataContract[] { };
        }

        /// <summary>
        /// Never throws. A TargetInvocationException whose inner message contains the text "(0)" is
        /// logged as already deleted by another agent.
        /// </summary>
        private void DeleteMessage(Guid uniqueId)
        {
            try
            {
                MessageLogger.Send(string.Format("Deleting message '{0}'.", uniqueId.ToString()));
                _messageQueueService.DeleteMessage(uniqueId);
            }
            catch (TargetInvocationException exception)
            {
                if (exception.InnerException != null && exception.InnerException.Message.Contains("(0)"))
                {
                    ManageException(new Exception(string.Format("Document '{0}' already deleted, probably by another agent running at the same time.", uniqueId)));
                }
                else
                {
                    ManageException(exception);
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        /// <summary>
        /// Moves this workstation's Print messages from Processing back to MessageQueued, so
        /// messages left Processing by an earlier run (for example after a timeout) can be dequeued
        /// again. There is no catch here, so failures propagate to StartPrintService.
        /// </summary>
        private void ResetMessageState()
        {
            var resetMessageStateDataContract = new ResetMessageStateDataContract
            {
                EstablishmentUniqueId = Credential.EstablishmentUniqueId,
                WorkstationUniqueId = Credential.WorkstationUid,
                ExternalSystemMessages = ExternalSystemMessages.Print,
                OldQueueMessageState = QueueMessageState.Processing,
                NewQueueMessageState = QueueMessageState.MessageQueued
            };

            _messageQueueService.ResetMessageState(resetMessageStateDataContract);
        }

        /// <summary>
        /// Execute task print (push mode)
        /// </summary>
        /// <param name="dataContractBase"></param>
        protected void StaPrint(DataContractBase dataContractBase)
        {
            // Push callback for the printing channel; it passes the pushed contract so the dequeue
            // can confirm it arrived, and logs instead of rethrowing.
            try
            {
                DequeuePrintMessages(dataContractBase);
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        /// <summary>
        /// A job is removed only in Print's finally, so this stays true while a job is printing.
        /// </summary>
        public bool IsPrintingQueueContainsDocument
        {
            get
            {
                if (_printingQueues == null)
                {
                    return false;
                }
                return _printingQueues.Any();
            }
        }

        /// <summary>
        /// FlowDocument or Xaml content gets 240000 ms, and Print shows that as 240000/60/1000 = 4
        /// minutes; all other content gets 120000 ms, or 2 minutes.
        /// </summary>
        private int GetPrintTimeoutLimit(PrintingQueueDataContract printingQueue)
        {
            if (printingQueue.ContentType == PrintingContentType.FlowDocument || printingQueue.ContentType == PrintingContentType.Xaml)
            {
                //4 minutes for xaml report print timeout
                return 240 * 1000;
            }
            //2 minutes for other printing contents
            return 120 * 1000;
        }

        protected void Print(PrintingQueueDataContract printingQueue)
        {
            try
            {
                MessageLogger.Send(string.Format("Printing '{0}'...", printingQueue.UniqueId.ToString()));

                // Reset before the thread starts so a Set left by the previous job cannot end this
                // wait at once.
                PrintingEvent.Reset();

                // A new STA thread per job, since WPF content such as Xaml and FlowDocument
                // requires an STA thread.
                var thread = new Thread(() => PrintExecution(printingQueue));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();

                //wait for printing to finish
                var printTimeoutLimit = GetPrintTimeoutLimit(printingQueue);
                // WaitOne returns false when the timeout passes without PrintingEvent being set.
                var printTimeoutIsReach = !PrintingEvent.WaitOne(printTimeoutLimit);
                if (printTimeoutIsReach)
                {
                    var message = string.Format(PrintingTimeoutMessage, printingQueue.TemplateType.ToString(), (printTimeoutLimit / 60 / 1000).ToString(), printingQueue.PrinterLogicalName, printingQueue.UniqueId, printingQueue.WorkflowInstanceId);
                    ManageException(new Exception(message));
                    // The stuck thread is aborted and EmergencyReboot makes PrintProcess stop
                    // after this job.
                    thread.Abort();
                    EmergencyReboot = true;
                }
                else
                {
                    MessageLogger.Send(string.Format("Print '{0}' finished.", printingQueue.UniqueId.ToString()));
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
            finally
            {
                // Runs on success, timeout or error, so the loop always moves past this job. The
                // queue message is deleted only when no emergency occurred; after a timeout it
                // stays Processing until ResetMessageState requeues it.
                if (_printingQueues != null)
                {
                    foreach (var printingJobQueueDataContract in _printingQueues.Where(i => i.PrintingQueueDataContract == printingQueue).ToArray())
                    {
                        _printingQueues.Remove(printingJobQueueDataContract);
                        if (!EmergencyReboot)
                        {
                            DeleteMessage(printingJobQueueDataContract.MessageQueueUniqueId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a print manager per job and reports every failure instead of throwing, so
        /// PrintingEvent is still set.
        /// </summary>
        private void PrintExecution(PrintingQueueDataContract printingQueue)
        {
            try
            {
                MessageLogger.Send(string.Format("Printing request '{0}'.", printingQueue.UniqueId.ToString()));

                var printManager = GlobalContainer.Unity.Resolve<IPrintManager>();
                printManager.StartPrintingJob(printingQueue);
            }
            catch (Win32Exception exception)
            {
                ManageException(exception);
            }
            catch (XamlParseException exception)
            {
                // A Win32Exception wrapped by XAML parsing is unwrapped so the underlying error is
                // the one logged.
                var win32Exception = exception.InnerException as Win32Exception;
                if (win32Exception != null)
                {
                    ManageException(win32Exception);
                }
                else
                {
                    ManageException(exception);
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
            finally
            {
                try
                {
                    // Shuts down the dispatcher of this job thread before signalling;
                    // CurrentDispatcher creates one if the thread had none.
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
                catch (Exception e)
                {
                    ManageException(new Exception("Invoke shutdown failed : " + e));
                }

                // Set last, so Print resumes only after dispatcher shutdown has been attempted.
                PrintingEvent.Set();
            }
        }

        /// <summary>
        /// Creates the loop thread only when none exists; an existing thread is reported but still
        /// checked below.
        /// </summary>
        private void StartPrintProcess()
        {
            if (_thread == null)
            {
                _thread = new Thread(PrintProcess);
                _thread.SetApartmentState(ApartmentState.STA);
            }
            else
            {
                ManageException(new Exception(string.Format("Thread already exist; isAlive: {0} threadState: {1}", _thread.IsAlive, _thread.ThreadState)));
            }

            var threadStateToStart = new[] { ThreadState.Running, ThreadState.WaitSleepJoin };
            // A new thread is Unstarted, so it is started here; a thread already Running or
            // waiting is left alone.
            if (!threadStateToStart.Contains(_thread.ThreadState))
            {
                _thread.Start();
            }

            MessageLogger.Send("Print process started.");
            // Reset runs before the first dequeue so messages left Processing are picked up by it.
            ResetMessageState();
            DequeuePrintMessages(null);
        }

        /// <summary>
        /// Under _printLock it prints the first job repeatedly; Print removes that job in its
        /// finally, so the next FirstOrDefault returns the following one.
        /// </summary>
        private void PrintProcess()
        {
            while (!_terminateThread)
            {
                lock (_printLock)
                {
                    var printingQueue = _printingQueues.Select(i => i.PrintingQueueDataContract).FirstOrDefault();
                    while (printingQueue != null)
                    {
                        Print(printingQueue);
                        if (EmergencyReboot)
                        {
                            _terminateThread = true;
                            break;
                        }
                        printingQueue = _printingQueues.Select(i => i.PrintingQueueDataContract).FirstOrDefault();
                    }
                }

                // After an emergency the loop skips the wait and exits, since _terminateThread was
                // set; otherwise it sleeps until signalled or 15 seconds pass.
                if (!EmergencyReboot)
                    _waitForNewPrintTask.WaitOne(15000);
            }
            // Cleared so a later StartPrintProcess creates a new thread.
            _thread = null;
        }

        private void AddPrintingJobToQueues(PrintingQueueDataContract printingQueue, MessageQueueDataContract messageQueueDataContract)
        {
            // An empty id is only logged; the job is still added, and later empty ids count as
            // duplicates of it.
            if (printingQueue.UniqueId == Guid.Empty)
            {
                ManageException(new Exception(string.Format("Printing queue '{0}' without unique identifier.", printingQueue.TemplateType)));
            }

            lock (_addLock)
            {
                // A job whose id is already in the history is dropped and its message is neither
                // queued nor deleted here.
                if (!_printingQueueUniqueIds.Contains(printingQueue.UniqueId))
                {
                    _printingQueueUniqueIds.Add(printingQueue.UniqueId);

                    _printingQueues.Add(new PrintingJobQueueDataContract(printingQueue, messageQueueDataContract.UniqueId));
                    MessageLogger.Send(string.Format("Print job '{0}' added to queue.", printingQueue.UniqueId.ToString()));

                    // Keeps the history at 50: the 51st id removes the oldest, so an id older than
                    // 50 adds can be queued again.
                    while (_printingQueueUniqueIds.Count > 50)
                    {
                        _printingQueueUniqueIds.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// True when the id is among the last 50 queued, whether or not it has printed yet.
        /// </summary>
        private bool IsDocumentAlreadyProceeded(Guid uniqueId)
        {
            lock (_addLock)
            {
                return _printingQueueUniqueIds.Contains(uniqueId);
            }
        }

        /// <summary>
        /// Resolved from the container on first use and cached for later calls.
        /// </summary>
        public INotificationClient NotificationClient
        {
            get
            {
                if (_notificationClient == null)
                {
                    _notificationClient = GlobalContainer.Unity.Resolve<INotificationClient>();
                }
                return _notificationClient;
            }
        }

        /// <summary>
        /// Exceptions created but not thrown have no stack trace, so only their message is logged;
        /// all errors are recorded with ErrorCode.Unknown and the current user context.
        /// </summary>
        protected void ManageException(Exception exception)
        {
            MessageLogger.Send("PrintJobService Exception : " + exception.Message);
            if (!string.IsNullOrEmpty(exception.StackTrace))
            {
                MessageLogger.Send(exception.StackTrace);
            }
            _applicationLogger.LogError(exception, ErrorCode.Unknown, UserContext);
        }

        /// <summary>
        /// The message argument is ignored; only the error's exception is logged.
        /// </summary>
        private void ManageNotificationException(string message, NotificationError error)
        {
            MessageLogger.Send("Manage notification exception : " + error.Exception.ToString());
            ManageException(error.Exception);
        }

        /// <summary>
        /// Credentials and printer names are checked before any channel is subscribed, so those
        /// failures throw before the service is partly started.
        /// </summary>
        protected void DoInitialize()
        {
            _terminateThread = false;
            if (Credential == null)
            {
                throw new Exception("Missing credentials.");
            }

            ValidateLogicalPrinterNames();
            SubscribeToNotifications();

            // Clears a Set left by StopPrintService so the new loop does not wake at once.
            _waitForNewPrintTask.Reset();
            lock (_printLock)
            {
                //Reset if not empty
                _printingQueues = new ConcurrentList<PrintingJobQueueDataContract>();
            }
            _printingQueueUniqueIds = new ConcurrentList<Guid>();

            StartPrintProcess();
        }

        /// <summary>
        /// Connection failures are logged only; the start goes on and SubscribeToNotifications runs
        /// next.
        /// </summary>
        private void StartNotificationClient()
        {
            try
            {
                MessageLogger.Send("Starting notification client...");
                var connectioArguments = new ConnectionArguments(ManageNotificationException, null);
                NotificationClient.Connect(connectioArguments);
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        private void SubscribeToNotifications()
        {
            // The keep-alive subscription result is not checked, unlike the printing channel
            // below.
            NotificationClient.Subscribe(keepAliveArguments);

            var channel = string.Format("/{0}/Printing/{1}/{2}", Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);

            var subscribeArguments = new SubscribeArguments<DataContractBase>(channel, StaPrint);
            // A failed printing-channel subscription is logged and then thrown, which makes
            // StartPrintService return false.
            if (!NotificationClient.Subscribe(subscribeArguments))
            {
                ManageException(new Exception(string.Format("Could not subscribe to agent printing channel '{0}'.", channel)));
                throw new Exception(string.Format("Could not subscribe to agent printing channel '{0}'.", channel));
            }
        }
    }
}
