/*
 * Builds one framed dispenser message as a string. The constructor opens it with STX (0x02), and
 * fields are appended either at a fixed width or followed by '|'. EndMessage appends ETX (0x03)
 * and blocks further fields, which then throw ArgumentException. For example, delimited fields "A"
 * and "B|C" produce STX, "A|B C|", ETX.
 */
using System;
using Infrastructure.Common.Extension;

namespace Pharmacy.Dispensing.FastFill.Utilities
{
    public class FastFillFlatFile
    {
        private const char BeginingChar = (char)0x02;
        private const char EndingChar = (char)0x03;
        private const char DelimiterChar = '|';

        private string _messageContent;
        private bool _fileCompleted;

        public string MessageData
        {
            get
            {
                return _messageContent;
            }
        }

        public FastFillFlatFile()
        {
            _messageContent = BeginMessage();
        }
     
        private string BeginMessage()        
        {
            return BeginingChar.ToString();
        }

        public void EndMessage()
        {
            _messageContent += EndingChar;
            _fileCompleted = true;
        }

        public void AddDelimitedField(string field)
        {
            if (!_fileCompleted)
            {
                _messageContent = _messageContent + RemoveDelimiter(field) + DelimiterChar;
            }
            else
            {
                throw new ArgumentException("Can't add, message already done.");
            }
        }

        public void AddDelimitedField(string field, short maxLength)
        {
            // Null or empty input passes through to the unbounded overload, where a null field
            // counts as empty.
            string trimmedField = string.IsNullOrEmpty(field) ? field : field.Take(maxLength);
            AddDelimitedField(trimmedField);
        }

        /// <summary>
        /// The value is padded with length spaces and then cut to length, e.g. "DOE" at 5 gives
        /// "DOE  " and "ABCDEFG" gives "ABCDE". Unlike in delimited fields, '|' is kept.
        /// </summary>
        public void AddFixedLengthField(string field, short length)
        {
            string trimmFiller = string.IsNullOrEmpty(field) ? string.Empty : field;
            trimmFiller = trimmFiller + new string(' ', length);

            if (!_fileCompleted)
            {
                _messageContent = _messageContent + trimmFiller.Take(length);
            }
            else
            {
                throw new ArgumentException("Can't add, message already done.");
            }
        }

        private string RemoveDelimiter(string field)
        {
            // Each '|' becomes a space so a value cannot open an extra column, and null becomes
            // empty.
            return (field ?? string.Empty).Replace(DelimiterChar, ' ');
        }
    }
}
