// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel), written from the
// callers in this project. Excel is a host program: ApplicationClass starts it through COM where it
// is installed and drives it late-bound; where it is not (as on this machine), starting it fails
// with the COM error "class not registered", as the real interop does.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }

        bool DisplayAlerts { get; set; }

        Workbooks Workbooks { get; }

        void Quit();
    }

    public interface Workbooks
    {
        Workbook this[object Index] { get; }

        Workbook Add(object Template = null);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
    }

    public interface Sheets
    {
        /// <summary>A sheet; a worksheet is a <see cref="Worksheet"/>.</summary>
        object this[object Index] { get; }
    }

    public interface Worksheet
    {
        Range UsedRange { get; }

        Range get_Range(object Cell1, object Cell2 = null);
    }

    public interface Range
    {
        Range EntireColumn { get; }

        object NumberFormat { get; set; }

        object Value2 { get; set; }

        Range get_Offset(object RowOffset, object ColumnOffset);

        Range get_Resize(object RowSize, object ColumnSize);

        object Delete(object Shift = null);

        object Copy(object Destination = null);
    }

    /// <summary>
    /// Starts Excel. Throws <see cref="COMException"/> when Excel is not installed.
    /// </summary>
    public class ApplicationClass : Application
    {
        private const int ClassNotRegistered = unchecked((int)0x80040154);
        private readonly dynamic _application;

        public ApplicationClass()
        {
            var excelType = Type.GetTypeFromProgID("Excel.Application", false);
            if (excelType == null)
            {
                throw new COMException("Excel is not installed: the class Excel.Application is not registered.", ClassNotRegistered);
            }

            _application = Activator.CreateInstance(excelType);
        }

        public bool Visible
        {
            get { return _application.Visible; }
            set { _application.Visible = value; }
        }

        public bool DisplayAlerts
        {
            get { return _application.DisplayAlerts; }
            set { _application.DisplayAlerts = value; }
        }

        public Workbooks Workbooks
        {
            get { return new LateBoundWorkbooks(_application.Workbooks); }
        }

        public void Quit()
        {
            _application.Quit();
        }

        internal static object Optional(object value)
        {
            return value ?? Missing.Value;
        }
    }

    internal sealed class LateBoundWorkbooks : Workbooks
    {
        private readonly dynamic _workbooks;

        public LateBoundWorkbooks(object workbooks)
        {
            _workbooks = workbooks;
        }

        public Workbook this[object Index]
        {
            get { return new LateBoundWorkbook(_workbooks[Index]); }
        }

        public Workbook Add(object Template = null)
        {
            return new LateBoundWorkbook(_workbooks.Add(ApplicationClass.Optional(Template)));
        }
    }

    internal sealed class LateBoundWorkbook : Workbook
    {
        private readonly dynamic _workbook;

        public LateBoundWorkbook(object workbook)
        {
            _workbook = workbook;
        }

        public Sheets Worksheets
        {
            get { return new LateBoundSheets(_workbook.Worksheets); }
        }
    }

    internal sealed class LateBoundSheets : Sheets
    {
        private readonly dynamic _sheets;

        public LateBoundSheets(object sheets)
        {
            _sheets = sheets;
        }

        public object this[object Index]
        {
            get { return new LateBoundWorksheet(_sheets[Index]); }
        }
    }

    internal sealed class LateBoundWorksheet : Worksheet
    {
        private readonly dynamic _worksheet;

        public LateBoundWorksheet(object worksheet)
        {
            _worksheet = worksheet;
        }

        public Range UsedRange
        {
            get { return new LateBoundRange(_worksheet.UsedRange); }
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            return new LateBoundRange(_worksheet.Range(Cell1, ApplicationClass.Optional(Cell2)));
        }
    }

    internal sealed class LateBoundRange : Range
    {
        private readonly dynamic _range;

        public LateBoundRange(object range)
        {
            _range = range;
        }

        public Range EntireColumn
        {
            get { return new LateBoundRange(_range.EntireColumn); }
        }

        public object NumberFormat
        {
            get { return _range.NumberFormat; }
            set { _range.NumberFormat = value; }
        }

        public object Value2
        {
            get { return _range.Value2; }
            set { _range.Value2 = value; }
        }

        public Range get_Offset(object RowOffset, object ColumnOffset)
        {
            return new LateBoundRange(_range.Offset(ApplicationClass.Optional(RowOffset), ApplicationClass.Optional(ColumnOffset)));
        }

        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new LateBoundRange(_range.Resize(ApplicationClass.Optional(RowSize), ApplicationClass.Optional(ColumnSize)));
        }

        public object Delete(object Shift = null)
        {
            return _range.Delete(ApplicationClass.Optional(Shift));
        }

        public object Copy(object Destination = null)
        {
            return _range.Copy(ApplicationClass.Optional(Destination));
        }
    }
}
