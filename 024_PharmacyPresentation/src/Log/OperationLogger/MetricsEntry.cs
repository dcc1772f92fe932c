/*
 * Records one timed operation. It holds a stopwatch, the process private memory at start, and two
 * bags of nested timings for service calls and client methods. Each nested timing stores its
 * stopwatch offset when started and is later given a duration by matching its Guid. Some metric
 * types carry exit points that must all be reached before the entry counts as complete.
 * Construction starts timing at once, Start resets everything for reuse, and GetPerformanceLog
 * turns the data into XML text.
 */
using static Infrastructure.Common.Helpers.LanguageHelper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace Pharmacy.Presentation.Log.OperationLogger
{
    public class MetricsEntry
    {
        #region Fields

        /// <summary>
        /// Private bytes at the last Start, used as the baseline for the memory delta.
        /// </summary>
        private long _startMemory;
        private const string OperationNode = "Operation";
        private const string OperationNameNode = "Name";
        private const string CompletedConditionsNode = "CompletedConditionsTime";
        private const string ExitPoint = "ExitPoint";
        private const string OperationDurationNode = "TotalTime";
        private const string StartMemoryNode = "StartMemory";
        private const string EndMemoryNode = "EndMemory";
        private const string MemoryDeltaNode = "DeltaMemory";
        private const string OperationStartTime = "Started";
        private const string ServiceCallsSection = "ServiceCalls";
        private const string ServiceCallsCountNode = "TotalCount";
        private const string ServiceCallsListNode = "List";
        private const string ServiceCallDetail = "ServiceCall";
        private const string ClientMethodsSection = "ClientMethods";
        private const string ClientMethodDetail = "ClientMethod";
        private const string TimedOperationName = "Name";
        private const string TimedOperationDuration = "Duration";
        private const string TimedOperationStartTime = "StartTime";
        /// <summary>
        /// StartTime is UTC; "ffff" writes ten-thousandths of a second.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.ffff";
        private readonly Stopwatch _totalTime = new Stopwatch();
        /// <summary>
        /// ConcurrentBag lets several threads Add at once. Start swaps in new bags instead of
        /// clearing these.
        /// </summary>
        private ConcurrentBag<MetricsTimedOperation> _serviceCallsDone = new ConcurrentBag<MetricsTimedOperation>();
        private ConcurrentBag<MetricsTimedOperation> _clientMethodsDone = new ConcurrentBag<MetricsTimedOperation>();

        #endregion Fields

        public MetricsEntry(MetricsType logType)
        {
            LogType = logType;
            AddResetLogTypeConditions();
            Start();
        }

        #region Public (properties)

        public MetricsType LogType { get; private set; }
        public string KeyValue { get; set; }
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Milliseconds since the last Start, still growing until Stop is called.
        /// </summary>
        public long TotalTime { get { return _totalTime.ElapsedMilliseconds; } }

        #endregion Public (properties)

        #region Public (methods)

        public void Start()
        {
            // PrivateMemorySize64 measures the whole process, so the delta includes memory used by
            // unrelated work.
            _startMemory = Process.GetCurrentProcess().PrivateMemorySize64;
            StartTime = DateTime.UtcNow;
            _totalTime.Restart();
            _serviceCallsDone = new ConcurrentBag<MetricsTimedOperation>();
            _clientMethodsDone = new ConcurrentBag<MetricsTimedOperation>();
            // Exit-point times go back to null, so a restarted entry must reach every exit point
            // again.
            AddResetLogTypeConditions();
        }

        public void Stop()
        {
            _totalTime.Stop();
        }

        public void LogServiceCallStart(string serviceName, Guid identifier)
        {
            _serviceCallsDone.Add(GetNewMetricsTimedOperation(serviceName, identifier));
        }

        public void LogServiceCallCompletion(long elapsedTime, Guid identifier)
        {
            // A service call's duration comes from the caller, while client method durations are
            // measured here.
            SetTimedOperationDuration(_serviceCallsDone, identifier, elapsedTime);
        }

        public void LogClientMethodStart(string methodName, Guid identifier)
        {
            _clientMethodsDone.Add(GetNewMetricsTimedOperation(methodName, identifier));
        }

        public void LogClientMethodCompletion(Guid identifier)
        {
            SetTimedOperationDuration(_clientMethodsDone, identifier);
        }

        public bool TriggerCompletionCondition(MetricsExitPoint exitPoint)
        {
            // Exit points this type does not list are ignored. Triggering a listed point again
            // overwrites its time with the later value.
            if (CompletedConditions != null && CompletedConditions.ContainsKey(exitPoint))
            {
                CompletedConditions[exitPoint] = _totalTime.ElapsedMilliseconds;
            }

            //returns true when all exit conditions are met
            if (CompletedConditions == null || CompletedConditions.Count == 0 ||
                CompletedConditions.All(cc => cc.Value != null)) return true;

            //returns false when any of the exit conditions are not met
            return false;
        }

        /// <summary>
        /// Builds xml string with recorded performance data.
        /// </summary>
        public string GetPerformanceLog()
        {
            //Create a new tree document
            XDocument treeDoc = new XDocument(
                //Add a declaraion xml element
                new XDeclaration("1.0", "utf-8", string.Empty));

            //Add the root element of the document
            XElement rootNode = new XElement(OperationNode);
            //Add name for the operation
            rootNode.Add(new XElement(OperationNameNode, LogType.ToString()));
            //Add started time
            rootNode.Add(new XElement(OperationStartTime, StartTime.ToString(DateFormat)));

            //Add completed conditions
            if (CompletedConditions != null)
            {
                // Only exit points already reached are written, each as an ExitPoint element whose
                // attribute name is the exit point and whose value is its milliseconds.
                XElement completedConditions = new XElement(CompletedConditionsNode);

                foreach (var condition in CompletedConditions)
                {
                    if (condition.Value != null)
                    {
                        completedConditions.Add(new XElement(ExitPoint,
                            new XAttribute(condition.Key.ToString(), condition.Value))); 
                    }
                }
                rootNode.Add(completedConditions);
            }

            //Add duration node
            rootNode.Add(new XElement(OperationDurationNode, _totalTime.ElapsedMilliseconds));

            //Add memory value nodes
            long memValue = Process.GetCurrentProcess().PrivateMemorySize64;

            // Each memory value is written as its raw byte count followed by a rounded,
            // unit-scaled form.
            rootNode.Add(new XElement(StartMemoryNode, BytesToString(_startMemory)));
            rootNode.Add(new XElement(EndMemoryNode, BytesToString(memValue)));
            rootNode.Add(new XElement(MemoryDeltaNode, BytesToString(memValue - _startMemory)));

            var serviceCallsSection = new XElement(ServiceCallsSection);

            // The count includes calls that have started but not completed.
            serviceCallsSection.Add(new XElement(ServiceCallsCountNode, _serviceCallsDone.Count));

            XElement servicesList = new XElement(ServiceCallsListNode);

            //Sort the service call list Ascending by StartTime
            List<MetricsTimedOperation> orderedServiceCalls = _serviceCallsDone.ToList();
            // Service calls are ordered by their start offset. Client methods below are written in
            // bag enumeration order, which ConcurrentBag does not define.
            orderedServiceCalls.Sort((x, y) => x.StartTime.CompareTo(y.StartTime));

            foreach (var serviceCall in orderedServiceCalls)
            {
                // StartTime here is the millisecond offset from the entry's start, not clock time.
                servicesList.Add(new XElement(ServiceCallDetail,
                    new XAttribute(TimedOperationName, serviceCall.Name),
                    new XAttribute(TimedOperationDuration, serviceCall.Duration),
                    new XAttribute(TimedOperationStartTime, serviceCall.StartTime)));
            }

            serviceCallsSection.Add(servicesList);
            rootNode.Add(serviceCallsSection);

            var clientMethodsSection = new XElement(ClientMethodsSection);

            foreach (var clientMethod in _clientMethodsDone)
            {
                clientMethodsSection.Add(new XElement(ClientMethodDetail,
                    new XAttribute(TimedOperationName, clientMethod.Name),
                    new XAttribute(TimedOperationDuration, clientMethod.Duration),
                    new XAttribute(TimedOperationStartTime, clientMethod.StartTime)));
            }

            rootNode.Add(clientMethodsSection);

            //Add root element to the tree
            treeDoc.Add(rootNode);

            // XDocument.ToString returns the element tree only; the declaration is not part of the
            // string.
            return treeDoc.ToString();
        }

        #endregion Public (methods)

        #region Private (methods)

        /// <summary>
        /// Example: 1536 gives place 1 and 1.5, so "1536 [1.5KB]". -2097152 gives place 2, so
        /// "-2097152 [-2MB]". 500 gives "500 [500B]". Zero is handled separately because
        /// Math.Log(0) is negative infinity.
        /// </summary>
        private static string BytesToString(long byteCount)
        {
            string[] units = new[] { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //byte -> exabyte

            if (byteCount == 0) return "0" + units[0];

            long absoluteByteCount = Math.Abs(byteCount);
            // The floor of log base 1024 is the unit index. The largest long reaches place 6,
            // "EB", which is still inside the array. Math.Abs throws OverflowException for
            // long.MinValue.
            var place = Convert.ToInt32(Math.Floor(Math.Log(absoluteByteCount, 1024)));
            double bytesHumanFormat = Math.Round(absoluteByteCount / Math.Pow(1024, place), 1);

            // The scaled number is formatted with the current culture's decimal separator.
            return byteCount + " [" + (Math.Sign(byteCount) * bytesHumanFormat) + units[place] + "]";
        }

        #region LogType Conditions
        /// <summary>
        /// Only PrescriptionSelection and ProductSearch get conditions, each starting as null.
        /// Other types leave the property unassigned, so it stays null.
        /// </summary>
        private void AddResetLogTypeConditions()
        {
            switch (LogType)
            {
                case MetricsType.PrescriptionSelection:
                    CompletedConditions = new Dictionary<MetricsExitPoint, long?>
                    {
                        { MetricsExitPoint.DetailProductLoad, null },
                        { MetricsExitPoint.DetailSigDecodeLoaded, null },
                        { MetricsExitPoint.ServiceNoteLoaded, null },
                    };
                    break;

                case MetricsType.ProductSearch:
                    CompletedConditions = new Dictionary<MetricsExitPoint, long?>
                    {
                        { MetricsExitPoint.ProductSearchStoredProcLoaded, null },
                        { MetricsExitPoint.ProductSearchAutoCompleteDone, null },
                    };
                    break;
            }
        } 
        #endregion LogType Conditions
        
        private MetricsTimedOperation GetNewMetricsTimedOperation(string serviceName, Guid identifier)
        {
            var serviceCall = new MetricsTimedOperation
            {
                Name = serviceName,
                Identifier = identifier,
                StartTime = _totalTime.ElapsedMilliseconds
            };
            return serviceCall;
        }

        private void SetTimedOperationDuration(ConcurrentBag<MetricsTimedOperation> operations, Guid identifier, long? elapsedTime = null)
        {
            if (operations == null) return;

            //Find the corresponding operation para operations based on its identifier
            MetricsTimedOperation operation = operations.FirstOrDefault(op => op != null && op.Identifier == identifier);
            if (operation != null)
            {
                // Example: a call started at 200 ms and completed at 350 ms with no supplied time
                // gets a Duration of 150.
                operation.Duration = elapsedTime ?? _totalTime.ElapsedMilliseconds - operation.StartTime;
            }
        }

        /// <summary>
        /// Maps each exit point to the milliseconds at which it was reached, or null while it is
        /// pending.
        /// </summary>
        private Dictionary<MetricsExitPoint, long?> CompletedConditions { get; set; }

        #endregion Private (methods)
    }
}
