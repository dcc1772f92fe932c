using System;
using System.Threading;
using FAXCOMEXLib;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.FaxAgent.Fax
{
    public partial class FaxServerWrapper
    {
        #region Connection

        /// <summary>
        /// Time between two connection attempts.
        /// </summary>
        private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Set by Disconnect: ends a connection loop under way.
        /// </summary>
        private readonly ManualResetEvent _closing = new ManualResetEvent(false);

        private bool _eventsAttached;

        /// <summary>
        /// Connects to the fax server and listens to its outgoing-queue and shutdown events, at
        /// most the given number of attempts. Each failure is logged; Started is raised once
        /// connected.
        /// </summary>
        private void TryConnect(int attempts)
        {
            _closing.Reset();
            for (var attempt = 1; attempt <= attempts; attempt++)
            {
                try
                {
                    _faxServer.Connect(_faxServerAddress);
                    if (!_eventsAttached)
                    {
                        _faxServer.OnOutgoingJobChanged += TriggerOutgoingJobChanged;
                        _faxServer.OnServerShutDown += TriggerShutdown;
                        _eventsAttached = true;
                    }

                    _faxServer.ListenToServerEvents(FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_QUEUE | FAX_SERVER_EVENTS_TYPE_ENUM.fsetFXSSVC_ENDED);
                    _connected = true;
                    Started?.Invoke(this, EventArgs.Empty);
                    return;
                }
                catch (Exception exception)
                {
                    _connected = false;
                    _logAction(exception, ErrorCode.CommunicationFaxCannotConnectToServer);
                }

                if (attempt < attempts && _closing.WaitOne(RetryDelay))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Ends a connection loop under way and disconnects from the fax server.
        /// </summary>
        private void Disconnect()
        {
            _closing.Set();
            if (_connected)
            {
                _connected = false;
                _faxServer.Disconnect();
            }
        }

        #endregion
    }
}
