/*
 * Static helpers for ScriptPro replies, where several Message documents may arrive concatenated in
 * one read. SplitMessages wraps them in a synthetic root and returns each Message element keyed by
 * its MsgType text. GetEventType classifies an event by what EventContents holds. IsComplete
 * reports whether the text parses once wrapped.
 */
using Pharmacy.Dispensing.ScriptPro.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Pharmacy.Dispensing.ScriptPro.Utilities
{
    public static class ScriptProResponseHelper
    {
        public static Boolean SplitMessages(String data, out List<KeyValuePair<String, String>> messages)
        {
            messages = new List<KeyValuePair<String, String>>();
            // Empty input counts as success with no messages.
            if (String.IsNullOrEmpty(data))
                return true;
            try
            {
                //Beacuse SP return as "<Message>...</Message>##<Message>...</Message>", root node should be added
                var xml = XElement.Parse(String.Format("<Messages>{0}</Messages>", data));
                var elements = xml.Elements().Where(e => e.Name == XName.Get("Message"));
                foreach (var element in elements)
                {
                    var elementName = XName.Get("MsgType");
                    // Single throws when a Message has no MsgType or more than one, which fails
                    // the whole split.
                    var msgType = element.Descendants(elementName).Single();
                    messages.Add(new KeyValuePair<String, String>(msgType.Value, element.ToString()));
                }
            }
            catch (Exception)
            {
                // Any parse failure returns false so the caller can read more and retry; a message
                // still cut off mid-stream is one such case. The list may already hold earlier
                // entries.
                return false;
            }
            return true;
        }

        public static String GetEventType(String message)
        {
            var  root = XElement.Parse(message);
            if (root.Name == XName.Get("Message"))
            {
                var eventRoot = root.Element(XName.Get("EventContents"));
                if (eventRoot != null)
                {
                    // Only a lone ScriptStatus child marks a fill event. An extra sibling makes
                    // the result null, which ConsumeEvent rejects.
                    var element = eventRoot.Elements().Count() == 1 ? eventRoot.Elements().First() : null;
                    if (element != null && element.Name == "ScriptStatus")
                    {
                        return ScriptProMessageEventType.FillEvent;
                    }
                }
            }

            return null;
        }

        public static Boolean IsComplete(String data)
        {
            try
            {
                if (String.IsNullOrEmpty(data))
                    return true;

                XElement.Parse(String.Format("<Messages>{0}</Messages>", data));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
