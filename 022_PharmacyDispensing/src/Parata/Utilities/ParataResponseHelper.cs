/*
 * Static XML helpers for raw text read from the dispenser socket. SplitMessages wraps the received
 * text in a synthetic root so that several concatenated ParataRds_Msg elements parse as one, and
 * pairs each with its MsgType value; the messenger keeps re-reading while it returns false.
 * GetVersion and GetEventType inspect a single message each and return null when the root or the
 * expected element is absent, though text that does not parse still throws from them.
 */
namespace Pharmacy.Dispensing.Parata.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;

    using Pharmacy.Dispensing.Parata.Constants;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataResponseHelper
    {
        #region Public Methods

        #region static bool ParataResponseHelper.SplitMessages(string data, out List<KeyValuePair<string, string>> messages)

        /// <summary>
        /// Splits a Parata message string to individual message types and outputs the result.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="messages">The messages.</param>
        /// <returns></returns>
        public static bool SplitMessages(string data, out List<KeyValuePair<string, string>> messages)
        {
            // messages is always assigned, so after a false return it may still hold pairs added
            // before the failure. Use it only when the result is true.
            messages = new List<KeyValuePair<string, string>>();

            // Empty input counts as success with no messages.
            if (string.IsNullOrEmpty(data))
            {
                return true;
            }

            try
            {
                // Wrapping lets a buffer holding two back-to-back ParataRds_Msg elements parse as
                // one document. A message cut off part-way makes Parse throw and the method return
                // false, which is how an incomplete read is detected. Top-level elements with
                // other names are dropped.
                var lAll = from e in XElement.Parse(string.Format("<Messages>{0}</Messages>", data)).Elements()
                           where e.Name == XName.Get("ParataRds_Msg")
                           select e;

                foreach (XElement item in lAll)
                {
                    XName xName = XName.Get("MsgType");
                    // Each message must contain exactly one MsgType at any depth. One message with
                    // none or with two makes the whole split fail, not just that message.
                    var xmessage = item.Descendants(xName).Single();
                    // item.ToString() re-serialises the element, so the stored text is formatted
                    // XML rather than the exact bytes received.
                    messages.Add(new KeyValuePair<string, string>(xmessage.Value, item.ToString()));
                }
            }
            catch (Exception)
            {
                return false;
            }
            
            return true;
        }

        #endregion

        #region static string ParataResponseHelper.GetVersion(string message)

        public static string GetVersion(string message)
        {
            XElement e = XElement.Parse(message);
            if (e.Name == XName.Get("ParataRds_Msg"))
            {
                var xVersion = XName.Get("Version");
                // SingleOrDefault still throws when Version appears more than once.
                var xx = e.Descendants(xVersion).SingleOrDefault();
                if (xx == null)
                {
                    return null;
                }
                return xx.Value;
            }  
            
                return null;
        }

        #endregion

        #region static string ParataResponseHelper.GetEventType(string message)

        public static string GetEventType(string message)
        {
            var xeParataRds = XElement.Parse(message);

            if (xeParataRds.Name != XName.Get("ParataRds_Msg"))
                return null;

            var eventContents = xeParataRds.Element(XName.Get(ParataMessageTag.EventContents));

            if (eventContents != null)
            {
                // SingleOrDefault throws when EventContents has two or more children. When it has
                // none, null is returned below.
                var childElement = eventContents.Elements().SingleOrDefault();

                if (childElement != null)
                {
                    // Comparing an XName with a string converts the string to a name with no
                    // namespace, so a namespaced element would not match.
                    if (childElement.Name == ParataMessageTag.NdcInfoList)
                    {
                        // This local name equals ParataMessageEventType.NdcInfoList, which is the
                        // value the messenger's switch matches.
                        return childElement.Name.LocalName;
                    }
                    if (childElement.Name == ParataMessageTag.ScriptStatus)
                    {
                        return ParataMessageEventType.FillEvent;
                    }
                }
            }

            return null;
        }

        #endregion

        #region static bool ParataResponseHelper.IsComplete(string data)

        /// <summary>
        /// This is used to determine when individual messages are complete and can be used in the
        /// MessageReceived event. It is necessary since the network socket may split messages across
        /// two reads.
        /// </summary>
        /// <param name="data">Complete raw structure to evaluate whether a complete
        /// message has been streamed</param>
        /// <returns>True if a complete message has been recieved</returns>
        public static bool IsComplete(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return true;
                }

                // This uses the same wrapping as SplitMessages: text that parses as a sequence of
                // whole elements counts as complete, while a cut-off element throws and gives
                // false.
                XElement.Parse(string.Format("<Messages>{0}</Messages>", data));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #endregion
    }
}
