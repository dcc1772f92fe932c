/*
 * Sends channel notifications to a workflow service from one background thread.
 * QueueDispatchNotification only enqueues a closure, and the thread started in the constructor
 * runs the closures one at a time. Before each dequeue, that thread makes sure the workflow client
 * holds a token obtained through a service logon within the last eight hours. Dispose raises a
 * flag that ends the loop, after which the client is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Properties;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;

using Unity;

namespace Infrastructure.Client.NotificationWcf
{
    public class NotificationWcfClient : INotificationWcfClient
    {
        /// <summary>
        /// Producers on any thread enqueue without locking; only the dispatch thread dequeues, so
        /// closures run in enqueue order.
        /// </summary>
        private readonly ConcurrentQueue<Action> _concurrentQueue;
        private bool _terminated;

        private readonly Thread _processDispatchNotificationThread;
        
        /// <summary>
        /// MinValue makes the first pass fetch a token; a dispatch failure sets it back to MinValue
        /// to force a refresh.
        /// </summary>
        private DateTime _nextGenerateNewTokenDateTime = DateTime.MinValue;
        /// <summary>
        /// A token set at 10:00 UTC is renewed on the first pass after 18:00 UTC.
        /// </summary>
        private const int RenewTokenHourInverval = 8;

        private WorkflowServiceFastCallClient _workflowServiceFastCallClient;

        public NotificationWcfClient()
        {
            _concurrentQueue = new ConcurrentQueue<Action>();
            // Background thread, so it does not keep the process alive if Dispose is never called.
            _processDispatchNotificationThread = new Thread(ProcessDispatchNotifications)
            {
                IsBackground = true
            };
            _processDispatchNotificationThread.Start();
        }

        public void QueueDispatchNotification(string channel, string payload)
        {
            _concurrentQueue.Enqueue(() => DispatchNotification(channel, payload));
        }

        private void ProcessDispatchNotifications()
        {
            while (!_terminated)
            {
                // Renewal runs before any dequeue, so no queued item is sent while the client
                // lacks a current token.
                if (_nextGenerateNewTokenDateTime < DateTime.UtcNow)
                {
                    try
                    {
                        // Get new token:
                        if (_workflowServiceFastCallClient == null)
                        {
                            // For 'SetToken' convenience.
                            _workflowServiceFastCallClient = new WorkflowServiceFastCallClient();
                        }

                        var token = GetToken();

                        // Also covers a logon whose callback never ran, which leaves the token
                        // null.
                        if(string.IsNullOrEmpty(token))
                            throw new Exception("Cannot retrieve a token.");

                        _workflowServiceFastCallClient.SetToken(token);

                        // Next generation:
                        _nextGenerateNewTokenDateTime = DateTime.UtcNow.AddHours(RenewTokenHourInverval);
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        // If the constructor itself threw, the client is still null at this point,
                        // so it is only disposed when it exists.
                        _workflowServiceFastCallClient?.Dispose();
                        _workflowServiceFastCallClient = null;
                        // Waits five seconds and skips the queue, so items accumulate until a
                        // token is obtained.
                        Thread.Sleep(5000);

                        continue;
                    }
                }

                if (_concurrentQueue.TryDequeue(out var action))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        // The failed item is not re-queued; the next pass creates a new client and
                        // fetches a new token.
                        _nextGenerateNewTokenDateTime = DateTime.MinValue;
                        
                        _workflowServiceFastCallClient.Dispose();
                        _workflowServiceFastCallClient = null;
                    }

                }
                else if (_concurrentQueue.IsEmpty)
                {
                    // Sleeps only when nothing was dequeued, so an idle loop does not spin at full
                    // CPU.
                    Thread.Sleep(1);
                }

            }

            // Reached once Dispose sets _terminated; items still queued at that point are not
            // sent.
            if (_workflowServiceFastCallClient != null)
            {
                _workflowServiceFastCallClient.Dispose();
                _workflowServiceFastCallClient = null;
            }
        }

        private string GetToken()
        {
            string token = null;
            var username = Settings.Default.InternalServiceUser;
            var pwd = StrongPasswordEncrypter.Decrypt(Settings.Default.InternalServicePwd);

            // The callback copies the compressed token from the current security context; if it is
            // not invoked, the token stays null.
            ServerWindowsServiceCredentialHelper.InstantLogon(username, pwd, 1,
                () => token = SecurityContext.Current.UserContext.CompressedToken
            );

            return token;
        }

        private void DispatchNotification(string channel, string payload)
        {
            _workflowServiceFastCallClient.DispatchNotification(new WorkflowDispatchNotificationDataContract
            {
                Channel = channel,
                Payload = payload
            });
        }
        
        private void ManageException(Exception ex)
        {
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.CannotStartRemoteProcess);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            _terminated = true;
        }
    }
}
