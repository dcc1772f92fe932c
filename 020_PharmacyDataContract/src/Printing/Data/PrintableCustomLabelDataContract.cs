/*
 * Exposes a custom label's print parameters as properties tagged with PrintingMetaData items, so a
 * print layer can look values up by item rather than by property name. Every property reads
 * through to the PrintCustomLabelParam given at construction and yields null when that object is
 * null. Culture and time zone only pass to the base PrintableDataContract.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableCustomLabelDataContract : PrintableDataContract
    {
        public PrintCustomLabelParamDataContract PrintCustomLabelParam { get; private set; }

        public PrintableCustomLabelDataContract(PrintCustomLabelParamDataContract printCustomLabelParam, 
            System.Globalization.CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) 
            : base(cultureInfo, timeZoneInfo)
        {
            // Stored without a null check; the getters' null-conditional reads already cover a
            // null parameter object.
            PrintCustomLabelParam = printCustomLabelParam;
        }

        #region Printing MetaData

        /// <summary>
        /// Note section 1
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintableCustomLabelNoteSection1)]
        public string NoteSection1
        {
            get { return PrintCustomLabelParam?.NoteSection1; }
        }

        /// <summary>
        /// Note section 2
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintableCustomLabelNoteSection2)]
        public string NoteSection2
        {
            get
            {
                // Whitespace-only text counts as empty and gives null, the same as a missing
                // parameter object.
                if (string.IsNullOrWhiteSpace(PrintCustomLabelParam?.NoteSection2))
                {
                    return null;
                }

                // Each Environment.NewLine becomes the $LineBreak$ token, so on Windows "A\r\nB"
                // becomes "A$LineBreak$B"; a lone "\n" that differs from the platform newline is
                // left unchanged.
                return PrintCustomLabelParam.NoteSection2.Replace(Environment.NewLine, "$LineBreak$");
            }
        }

        /// <summary>
        /// Note section 3
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintableCustomLabelNoteSection3)]
        public string NoteSection3
        {
            get { return PrintCustomLabelParam?.NoteSection3; }
        }

        /// <summary>
        /// PHN
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintableCustomLabelPatientNumber)]
        public string PatientPhn
        {
            get { return PrintCustomLabelParam?.PatientPhn; }
        }
        #endregion
    }
}
