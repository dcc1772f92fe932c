/*
 * Detects a PDF whose first cross-reference subsection is declared to start at object 1 while its
 * first entry is the free-list head "0000000000 65535 f", and returns an in-memory copy with that
 * start digit rewritten to '0'. The public method scans the last kilobyte backwards for startxref,
 * reads the offset on the next line, seeks there, and requires an xref line before inspecting the
 * subsection header and first entry. The input stream is repositioned throughout and is not
 * restored. Line reading accepts LF, CR or CRLF endings.
 */
namespace Pharmacy.Common.Converter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// New bug fix on the Telerik component. We need to check the Cross References inside the PDF and if needed, we validate it.
    /// Bug caused by PDF who are invalid. They have a start index wrong value and throw an ArgumentOutOfRangeExceptionIn in PdfImportSettings line 708:
    /// ReadEntireCrossReferencesTable method.
    /// Bug ID: 1464358.
    /// </summary>
    /// <remarks>
    /// Note for future updated on the Telerik package : Check if this bug is fix from Telerik under the ID 1464358 or if a new fix is
    /// needed. If you update the Telerik package and you see changes here, you'll might need to remove those new fixes.
    /// </remarks>
    public static class CrossReferencesValidator
    {
        private const string StartXRefKeyword = "startxref";
        private const string XRefKeyword = "xref";

        /// <summary>
        /// Only this many trailing bytes are searched, so a startxref keyword more than 1024 bytes
        /// from the end is not found.
        /// </summary>
        private const int BufferSize = 1024;
        #region public method

        public static bool TryHandleInvalidCrossReferenceStartIndex(Stream stream, out Stream validatedStream)
        {
            validatedStream = null;

            if (!TrySeekToStartXRefKeyword(stream))
            {
                return false;
            }

            // The stream sits on the startxref keyword here. The offset read next is an absolute
            // position from the start of the file.
            var startXRefTablePosition = ReadStartXRefOffset(stream);
            
            stream.Seek(startXRefTablePosition, SeekOrigin.Begin);

            var xrefToken = ReadLine(stream).Trim();
            if (xrefToken != XRefKeyword)
            {
                return false;
            }

            // This is the first byte of the subsection header line, where the starting object
            // number begins.
            var zeroBytePosition = stream.Position;

            var subsectionHeader = ReadLine(stream).Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            var freeEntryLine = ReadLine(stream).Trim();
            // Both conditions must hold. For example, a header "1 5" followed by the free-list
            // head entry becomes "0 5" in the copy.
            if (subsectionHeader[0] == "1" && freeEntryLine == "0000000000 65535 f")
            {
                validatedStream = ChangeByteToZero(stream, zeroBytePosition);

                return true;
            }
            return false;
        }

        #endregion

        #region private method

        /// <summary>
        /// Copies the whole stream from offset 0, so the source is left unchanged and positioned at
        /// its end. The returned MemoryStream wraps the edited array and starts at position 0.
        /// </summary>
        private static Stream ChangeByteToZero(Stream stream, long zeroBytePosition)
        {
            var memoryStream = new MemoryStream();

            stream.Seek(0, SeekOrigin.Begin);

            stream.CopyTo(memoryStream);

            memoryStream.Seek(0, SeekOrigin.Begin);

            var arrayReferenceCrossTable = memoryStream.ToArray();

            arrayReferenceCrossTable[zeroBytePosition] = (byte)'0'; 

            return new MemoryStream(arrayReferenceCrossTable);
        }

        /// <summary>
        /// Discards the remainder of the startxref line, then parses the following line as an int.
        /// A non-numeric value throws FormatException instead of returning false.
        /// </summary>
        private static int ReadStartXRefOffset(Stream stream)
        {
            ReadLine(stream);
            return int.Parse(ReadLine(stream).Trim());
        }

        private static bool TrySeekToStartXRefKeyword(Stream input)
        {
            var currentToken = new StringBuilder();
            var expectedToken = new StringBuilder(StartXRefKeyword);
            // For example, a 500-byte file is read whole, while a longer one is read only in its
            // last 1024 bytes.
            int readSize = (int)Math.Min(input.Length, BufferSize);

            var buffer = new byte[readSize];
            input.Seek(-readSize, SeekOrigin.End);
            long tokenPosition = -1;

            input.Read(buffer, 0, buffer.Length);
            // Each byte is prepended and the window is trimmed from its end to nine characters, so
            // currentToken always holds the bytes starting at i. Scanning from the end, the first
            // match is the last occurrence of the keyword.
            for (int i = readSize - 1; i >= 0; i--)
            {
                currentToken.Insert(0, ((char)buffer[i]).ToString());
                if (expectedToken.Length < currentToken.Length)
                {
                    currentToken.Remove(currentToken.Length - 1, 1);
                }

                if (currentToken.Equals(expectedToken))
                {
                    // This is the distance of the keyword's first byte from the end. For example,
                    // with readSize 1024 and a match at i = 1000, the stream seeks 24 bytes before
                    // the end, onto the 's'.
                    tokenPosition = readSize - i;
                    break;
                }
            }

            if (tokenPosition == -1)
            {
                return false;
            }

            input.Seek(-tokenPosition, SeekOrigin.End);
            return true;
        }

        /// <summary>
        /// Each byte is cast to a char, so only single-byte text reads correctly. The terminator is
        /// consumed but not returned. A CR followed by LF is skipped so that the LF ends the line
        /// on the next pass.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            while (!IsEndOfFile(stream))
            {
                var nextByte = ReadByte(stream);
                if (IsLineFeed(nextByte))
                {
                    break;
                }

                if (IsCarriageReturn(nextByte))
                {
                    if (!IsEndOfFile(stream) && !IsLineFeed(PeekByte(stream)))
                    {
                        break;
                    }
                }
                else
                {
                    line.Append((char)nextByte);
                }
            }
            return line.ToString();
        }

        /// <summary>
        /// Called only when not at end of file, so ReadByte does not throw here. The seek back
        /// requires a seekable stream.
        /// </summary>
        private static byte PeekByte(Stream stream)
        {
            var result = ReadByte(stream);
            stream.Seek(-1, SeekOrigin.Current);
            return result;
        }

        private static byte ReadByte(Stream stream)
        {
            var result = stream.ReadByte();
            if (result < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)result;
        }

        private static bool IsEndOfFile(Stream stream) => stream.Position >= stream.Length;

        private static bool IsLineFeed(byte b) => b == '\u000A';

        private static bool IsCarriageReturn(byte b) => b == '\u000D';

        #endregion
    }
}
