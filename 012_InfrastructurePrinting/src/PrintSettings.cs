/*
 * Resolves a print server path and printer name to a PrintQueue, held as PrimaryPrintQueue,
 * alongside a settable preview background.
 */
using Infrastructure.Printing.Interface;

namespace Infrastructure.Printing
{
    using System;
    using System.Printing;
    using System.Windows.Media;

    public class PrintSettings : IPrintSettings
    {
        #region Fields

        /// <summary>
        /// Matched case-insensitively, so "(LOCAL)" also selects the local print server.
        /// </summary>
        public const string LocalServerName = "(local)";

        #endregion

        #region Properties
      
        public PrintQueue PrimaryPrintQueue { get; private set; }

        public ImageSource PrintPreviewBackground { get; set; }

        #endregion

        #region Constructors

        public PrintSettings(string printServerPath, string printerName)
        {
            var printServer = GetPrintServer(printServerPath);
                PrimaryPrintQueue = printServer.GetPrintQueue(printerName);                       
        }

        #endregion

        #region Functions

        /// <summary>
        /// A null or empty path yields null; any other string, such as a server name, is passed to
        /// the PrintServer constructor.
        /// </summary>
        private static PrintServer GetPrintServer(string printServerPath)
        {
            if (string.IsNullOrEmpty(printServerPath))
            {
                return null;
            }

            if (printServerPath.Equals(LocalServerName, StringComparison.InvariantCultureIgnoreCase))
            {
                return new LocalPrintServer();
            }

            return new PrintServer(printServerPath);
        }
        #endregion
    }
}
