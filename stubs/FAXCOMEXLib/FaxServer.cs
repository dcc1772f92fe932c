// Stand-in for the Windows Fax Service extended COM library (FAXCOMEXLib), written from the callers in
// this project. The fax service is a host program that is not on this machine: connecting fails with
// a COM error, as it does where the service is not installed, and nothing is sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FAXCOMEXLib
{
    /// <summary>The state of a fax job; each member is one bit.</summary>
    public enum FAX_JOB_STATUS_ENUM
    {
        fjsPENDING = 1,
        fjsINPROGRESS = 2,
        fjsFAILED = 8,
        fjsPAUSED = 0x10,
        fjsNOLINE = 0x20,
        fjsRETRYING = 0x40,
        fjsRETRIES_EXCEEDED = 0x80,
        fjsCOMPLETED = 0x100,
        fjsCANCELED = 0x200,
        fjsCANCELING = 0x400,
        fjsROUTING = 0x800,
    }

    /// <summary>The kinds of server events a connection listens to.</summary>
    [Flags]
    public enum FAX_SERVER_EVENTS_TYPE_ENUM
    {
        fsetNONE = 0,
        fsetIN_QUEUE = 1,
        fsetOUT_QUEUE = 2,
        fsetCONFIG = 4,
        fsetACTIVITY = 8,
        fsetQUEUE_STATE = 0x10,
        fsetIN_ARCHIVE = 0x20,
        fsetOUT_ARCHIVE = 0x40,
        fsetFXSSVC_ENDED = 0x80,
        fsetDEVICE_STATUS = 0x100,
        fsetINCOMING_CALL = 0x200,
    }

    /// <summary>A job of the outgoing queue.</summary>
    public interface IFaxOutgoingJob
    {
        string Id { get; }
    }

    /// <summary>The status of a job, as a job-changed event gives it.</summary>
    public class FaxJobStatus
    {
        public FAX_JOB_STATUS_ENUM Status { get; internal set; }

        public string ExtendedStatus { get; internal set; }
    }

    public delegate void IFaxServerNotify2_OnOutgoingJobChangedEventHandler(FaxServer pFaxServer, string bstrJobId, FaxJobStatus pJobStatus);

    public delegate void IFaxServerNotify2_OnServerShutDownEventHandler(FaxServer pFaxServer);

    /// <summary>
    /// A connection to a fax server.
    /// </summary>
    public class FaxServer
    {
        private const int ClassNotRegistered = unchecked((int)0x80040154);
        private bool _connected;

        public FaxServer()
        {
            Folders = new FaxFolders(this);
        }

        /// <summary>The server connected to; empty before a connection.</summary>
        public string ServerName { get; private set; }

        public FaxFolders Folders { get; private set; }

        public event IFaxServerNotify2_OnOutgoingJobChangedEventHandler OnOutgoingJobChanged;

        public event IFaxServerNotify2_OnServerShutDownEventHandler OnServerShutDown;

        /// <summary>Connects to the fax service of <paramref name="bstrServerName"/> (empty: this machine).</summary>
        public void Connect(string bstrServerName)
        {
            // The fax service registers its COM server on the machines where it is installed.
            if (Type.GetTypeFromProgID("FaxComEx.FaxServer", false) == null)
            {
                throw new COMException("The fax service is not installed on this machine.", ClassNotRegistered);
            }

            throw new COMException("This stand-in cannot drive the installed fax service.", ClassNotRegistered);
        }

        public void Disconnect()
        {
            _connected = false;
            ServerName = null;
        }

        public void ListenToServerEvents(FAX_SERVER_EVENTS_TYPE_ENUM eventTypes)
        {
            EnsureConnected();
        }

        internal void EnsureConnected()
        {
            if (!_connected)
            {
                throw new COMException("The fax server is not connected.");
            }
        }
    }

    /// <summary>The folders of a fax server.</summary>
    public class FaxFolders
    {
        internal FaxFolders(FaxServer server)
        {
            OutgoingQueue = new FaxOutgoingQueue(server);
        }

        public FaxOutgoingQueue OutgoingQueue { get; private set; }
    }

    /// <summary>The jobs waiting to be sent.</summary>
    public class FaxOutgoingQueue
    {
        private readonly FaxServer _server;

        internal FaxOutgoingQueue(FaxServer server)
        {
            _server = server;
        }

        /// <summary>Reads the queue's state from the server.</summary>
        public void Refresh()
        {
            _server.EnsureConnected();
        }

        public FaxOutgoingJobs GetJobs()
        {
            _server.EnsureConnected();
            return new FaxOutgoingJobs(new List<IFaxOutgoingJob>());
        }
    }

    /// <summary>The jobs of the outgoing queue.</summary>
    public class FaxOutgoingJobs : IEnumerable
    {
        private readonly List<IFaxOutgoingJob> _jobs;

        internal FaxOutgoingJobs(List<IFaxOutgoingJob> jobs)
        {
            _jobs = jobs;
        }

        public int Count
        {
            get { return _jobs.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _jobs.GetEnumerator();
        }
    }

    /// <summary>A recipient of a fax.</summary>
    public class FaxRecipient
    {
        public string FaxNumber { get; set; }

        public string Name { get; set; }
    }

    /// <summary>The recipients of a fax document.</summary>
    public class FaxRecipients
    {
        private readonly List<FaxRecipient> _recipients = new List<FaxRecipient>();

        public FaxRecipient Add(string bstrFaxNumber, string bstrRecipientName = "")
        {
            var recipient = new FaxRecipient { FaxNumber = bstrFaxNumber, Name = bstrRecipientName };
            _recipients.Add(recipient);
            return recipient;
        }
    }

    /// <summary>
    /// A fax to send: its body file (or several page files) and its recipients.
    /// </summary>
    public class FaxDocument
    {
        public FaxDocument()
        {
            Recipients = new FaxRecipients();
        }

        public FaxRecipients Recipients { get; private set; }

        public bool AttachFaxToReceipt { get; set; }

        /// <summary>The file to send.</summary>
        public string Body { get; set; }

        /// <summary>The files to send as one fax (an array of paths).</summary>
        public object Bodies { get; set; }

        /// <summary>Sends <see cref="Body"/> through the server; gives the job ids.</summary>
        public object Submit(string bstrFaxServerName)
        {
            throw new COMException(string.Format("The fax cannot be sent: the fax service of \"{0}\" is not reachable.", bstrFaxServerName));
        }

        /// <summary>Sends <see cref="Bodies"/> through the server; gives the job ids.</summary>
        public object Submit2(string bstrFaxServerName, out object pvFaxOutgoingJobIDs)
        {
            throw new COMException(string.Format("The fax cannot be sent: the fax service of \"{0}\" is not reachable.", bstrFaxServerName));
        }
    }
}
