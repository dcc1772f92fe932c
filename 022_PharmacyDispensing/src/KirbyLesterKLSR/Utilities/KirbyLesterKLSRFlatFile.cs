/*
 * Builds one dispenser message as text. The constructor writes the begin character. Each AddField
 * appends its value, with any '|' changed to a space, followed by a '|'. EndMessage appends the
 * end character and closes the message to further fields, so every field, including the last, ends
 * with '|'.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR.Utilities
{
    using System;
    using Infrastructure.Common.Extension;

    public class KirbyLesterKLSRFlatFile
    {
        private const char BeginingChar = '\u0002';
        private const char EndingChar = '\u0003';
        private const char DelimiterChar = '|';
        /// <summary>
        /// Set by EndMessage; once true, every AddField throws ArgumentException.
        /// </summary>
        private bool _fileCompleted;

        public string MessageData { get; private set; }

        public KirbyLesterKLSRFlatFile()
        {
            MessageData = BeginMessage();
        }

        private string BeginMessage()
        {
            return BeginingChar.ToString();
        }

        public void EndMessage()
        {
            MessageData += EndingChar;
            _fileCompleted = true;
        }

        public void AddField(string field)
        {
            if (!_fileCompleted)
            {
                MessageData += RemoveDelimiter(field) + DelimiterChar;
            }
            else
            {
                throw new ArgumentException("Can't add, message already done.");
            }
        }

        public void AddField(string field, short maxLength)
        {
            // Null or empty values skip the length limit; a null value is then written as an empty
            // field.
            string fieldToSend = string.IsNullOrEmpty(field) ? field : field.Take(maxLength);
            AddField(fieldToSend);
        }

        private string RemoveDelimiter(string field)
        {
            if (field == null)
            {
                return string.Empty;
            }

            // Keeps values from adding fields, so "A|B" is written as "A B|".
            return field.Replace(DelimiterChar, ' ');
        }
    }
}
