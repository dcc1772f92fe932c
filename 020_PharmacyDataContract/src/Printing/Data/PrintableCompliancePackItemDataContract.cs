/*
 * Builds one printable row of a compliance pack sheet with four day columns, each backed by its
 * own PrintableCompliancePackCellItemDataContract. All four cells are built from the same calendar
 * definition, group, culture, time zone and print parameters. The numbered properties read and
 * write the matching cell, so column N always maps to _cellItems[N-1]. Properties tagged with
 * PrintingMetaData hand values to the printing layer, either passed straight through or turned
 * from a boolean flag into a "visible" or "collapsed" string. The constructor fills the array
 * before Init runs, so every indexed access below is in range from construction on.
 */
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.Report;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing.Enum;
using System;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Passes culture and time zone to PrintableDataContract; everything column-specific lives in
    /// the four cells, and this class only adds posology and two row-wide flags.
    /// </summary>
    public class PrintableCompliancePackItemDataContract : PrintableDataContract
    {
        /// <summary>
        /// Always holds exactly four cells. Every numbered property indexes it directly with 0 to
        /// 3, so a shorter array or a null element would make those accessors throw.
        /// </summary>
        private PrintableCompliancePackCellItemDataContract[] _cellItems;

        #region CTR

        /// <summary>
        /// Each cell receives the identical five arguments. The cells therefore differ only through
        /// what callers later write into them through the numbered setters, such as dates, unused
        /// flags, text and barcodes.
        /// </summary>
        public PrintableCompliancePackItemDataContract(HoaCalendarDefinitionDataContract hoaCalendarDefinition
           , GroupDataContract group, CultureInfo cultureInfo, TimeZoneInfo timeZone, PrintCompliancePackParamDataContract printCompliancePackParam) : base(cultureInfo, timeZone)
        {
            // Four distinct instances are needed; if one instance were reused in several slots,
            // setting DateColumn1 would also change DateColumn2 and the others.
            _cellItems = new PrintableCompliancePackCellItemDataContract[]
            {
                new PrintableCompliancePackCellItemDataContract(hoaCalendarDefinition,group,cultureInfo,timeZone,printCompliancePackParam)
              , new PrintableCompliancePackCellItemDataContract(hoaCalendarDefinition,group,cultureInfo,timeZone,printCompliancePackParam)
              , new PrintableCompliancePackCellItemDataContract(hoaCalendarDefinition,group,cultureInfo,timeZone,printCompliancePackParam)
              , new PrintableCompliancePackCellItemDataContract(hoaCalendarDefinition,group,cultureInfo,timeZone,printCompliancePackParam)
            };
            // Must run after the array is assigned, because Init loops over _cellItems.
            Init();
        }

        /// <summary>
        /// Sets both product text fields of every cell to empty strings, so the content properties
        /// return "" rather than whatever the cell constructor leaves. Dates, unused flags,
        /// barcodes and period texts are not touched here. IsDecodeSigEnabledEnabled is not reset
        /// either, so it keeps the bool default of false.
        /// </summary>
        private void Init()
        {
            foreach (PrintableCompliancePackCellItemDataContract cellItem in _cellItems)
            {
                // Primary product text for the column, read back by ProductCellContent1 to 4.
                cellItem.ProductCellContent = string.Empty;
                // Secondary product text for the column, read back by ProductCellContent11, 21, 31
                // and 41.
                cellItem.ProductCellContentNext = string.Empty;
            }

            ProductPosology = string.Empty;
            // While this stays false, CompliancePackMedicationNamesEnabled yields "collapsed"
            // until a caller turns it on.
            IsMedicationNamesEnabled = false;
        }

        #endregion CTR

        #region props

        /// <summary>
        /// Tells the printing layer which substitution object this is.
        /// </summary>
        public override SubstitutionObjectType Type { get { return SubstitutionObjectType.CompliancePackList; } }

        /// <summary>
        /// The first of four date columns; DateColumn3, for example, reads and writes
        /// _cellItems[2].DateColumn.
        /// </summary>
        public DateTime DateColumn1
        {
            get { return _cellItems[0].DateColumn; }
            set { _cellItems[0].DateColumn = value; }
        }
        public DateTime DateColumn2
        {
            get { return _cellItems[1].DateColumn; }
            set { _cellItems[1].DateColumn = value; }
        }
        public DateTime DateColumn3
        {
            get { return _cellItems[2].DateColumn; }
            set { _cellItems[2].DateColumn = value; }
        }
        public DateTime DateColumn4
        {
            get { return _cellItems[3].DateColumn; }
            set { _cellItems[3].DateColumn = value; }
        }

        /// <summary>
        /// Each unused flag drives two opposite strings below. For column 1 set to true,
        /// CompliancePackColomn1Visibility gives "collapsed" and
        /// CompliancePackUnUsedColomn1Visibility gives "visible"; for false the two swap.
        /// </summary>
        public bool IsColumn1Unused
        {
            get { return _cellItems[0].IsColumnUnused; }
            set { _cellItems[0].IsColumnUnused = value; }
        }
        public bool IsColumn2Unused
        {
            get { return _cellItems[1].IsColumnUnused; }
            set { _cellItems[1].IsColumnUnused = value; }
        }
        public bool IsColumn3Unused
        {
            get { return _cellItems[2].IsColumnUnused; }
            set { _cellItems[2].IsColumnUnused = value; }
        }
        public bool IsColumn4Unused
        {
            get { return _cellItems[3].IsColumnUnused; }
            set { _cellItems[3].IsColumnUnused = value; }
        }

        /// <summary>
        /// Read and write pass-throughs to each cell's period-of-administration text, exposed to
        /// printing by CompliancePackPeriodeOfAdminColumn1 to 4.
        /// </summary>
        public string PeriodeOfAdminColumn1
        {
            get { return _cellItems[0].PeriodeOfAdminColumn; }
            set { _cellItems[0].PeriodeOfAdminColumn = value; }
        }
        public string PeriodeOfAdminColumn2
        {
            get { return _cellItems[1].PeriodeOfAdminColumn; }
            set { _cellItems[1].PeriodeOfAdminColumn = value; }
        }
        public string PeriodeOfAdminColumn3
        {
            get { return _cellItems[2].PeriodeOfAdminColumn; }
            set { _cellItems[2].PeriodeOfAdminColumn = value; }
        }
        public string PeriodeOfAdminColumn4
        {
            get { return _cellItems[3].PeriodeOfAdminColumn; }
            set { _cellItems[3].PeriodeOfAdminColumn = value; }
        }

        /// <summary>
        /// Primary product text per column; after construction each of these returns "" because of
        /// Init.
        /// </summary>
        public string ProductCellContent1
        {
            get { return _cellItems[0].ProductCellContent; }
            set { _cellItems[0].ProductCellContent = value; }
        }
        public string ProductCellContent2
        {
            get { return _cellItems[1].ProductCellContent; }
            set { _cellItems[1].ProductCellContent = value; }
        }
        public string ProductCellContent3
        {
            get { return _cellItems[2].ProductCellContent; }
            set { _cellItems[2].ProductCellContent = value; }
        }
        public string ProductCellContent4
        {
            get { return _cellItems[3].ProductCellContent; }
            set { _cellItems[3].ProductCellContent = value; }
        }
        /// <summary>
        /// In these names the first digit is the column and the trailing 1 selects the cell's
        /// ProductCellContentNext field. So ProductCellContent21 reads
        /// _cellItems[1].ProductCellContentNext, not a column twenty-one.
        /// </summary>
        public string ProductCellContent11
        {
            get { return _cellItems[0].ProductCellContentNext; }
            set { _cellItems[0].ProductCellContentNext = value; }
        }
        public string ProductCellContent21
        {
            get { return _cellItems[1].ProductCellContentNext; }
            set { _cellItems[1].ProductCellContentNext = value; }
        }
        public string ProductCellContent31
        {
            get { return _cellItems[2].ProductCellContentNext; }
            set { _cellItems[2].ProductCellContentNext = value; }
        }
        public string ProductCellContent41
        {
            get { return _cellItems[3].ProductCellContentNext; }
            set { _cellItems[3].ProductCellContentNext = value; }
        }

        /// <summary>
        /// A row-wide flag rather than per cell; it only reaches printing through
        /// CompliancePackMedicationNamesEnabled.
        /// </summary>
        public bool IsMedicationNamesEnabled { get; set; }

        /// <summary>
        /// A row-wide flag read only by CompliancePackDecodeSigEnabled; it defaults to false,
        /// giving "collapsed".
        /// </summary>
        public bool IsDecodeSigEnabledEnabled { get; set; }

        /// <summary>
        /// Set to "" by Init and returned unchanged by CompliancePackProductPosology.
        /// </summary>
        public string ProductPosology { get; set; }

        /// <summary>
        /// Barcode text is stored in the cell and exposed to printing directly by this tagged
        /// property, which can also be set.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode1)]
        public string CompliancePackBarCode1 { get { return _cellItems[0].CompliancePackBarCode; } set { _cellItems[0].CompliancePackBarCode = value; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode2)]
        public string CompliancePackBarCode2 { get { return _cellItems[1].CompliancePackBarCode; } set { _cellItems[1].CompliancePackBarCode = value; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode3)]
        public string CompliancePackBarCode3 { get { return _cellItems[2].CompliancePackBarCode; } set { _cellItems[2].CompliancePackBarCode = value; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode4)]
        public string CompliancePackBarCode4 { get { return _cellItems[3].CompliancePackBarCode; } set { _cellItems[3].CompliancePackBarCode = value; } }

        /// <summary>
        /// Visibility flags are stored per cell. The printing layer sees them only as strings
        /// through CompliancePackBarCode1Visibility to 4.
        /// </summary>
        public bool IsVisibleCompliancePackBarCode1
        {
            get { return _cellItems[0].IsVisibleCompliancePackBarCode; }
            set { _cellItems[0].IsVisibleCompliancePackBarCode = value; }
        }
        public bool IsVisibleCompliancePackBarCode2
        {
            get { return _cellItems[1].IsVisibleCompliancePackBarCode; }
            set { _cellItems[1].IsVisibleCompliancePackBarCode = value; }
        }
        public bool IsVisibleCompliancePackBarCode3
        {
            get { return _cellItems[2].IsVisibleCompliancePackBarCode; }
            set { _cellItems[2].IsVisibleCompliancePackBarCode = value; }
        }
        public bool IsVisibleCompliancePackBarCode4
        {
            get { return _cellItems[3].IsVisibleCompliancePackBarCode; }
            set { _cellItems[3].IsVisibleCompliancePackBarCode = value; }
        }

        /// <summary>
        /// true gives "visible" and false gives "collapsed", the same direction as the flag, unlike
        /// the column visibility strings further down.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode1Visibility)]
        public string CompliancePackBarCode1Visibility { get { return IsVisibleCompliancePackBarCode1 ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode2Visibility)]
        public string CompliancePackBarCode2Visibility { get { return IsVisibleCompliancePackBarCode2 ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode3Visibility)]
        public string CompliancePackBarCode3Visibility { get { return IsVisibleCompliancePackBarCode3 ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode4Visibility)]
        public string CompliancePackBarCode4Visibility { get { return IsVisibleCompliancePackBarCode4 ? "visible":"collapsed"; } }

        /// <summary>
        /// These calendar strings have no setter here; their values come entirely from the cell,
        /// whose DateColumn is the value set through DateColumn1 to 4.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayColumn1)]
        public string CompliancePackCalendarShortDayColumn1 { get { return _cellItems[0].CompliancePackCalendarShortDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayColumn2)]
        public string CompliancePackCalendarShortDayColumn2 { get { return _cellItems[1].CompliancePackCalendarShortDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayColumn3)]
        public string CompliancePackCalendarShortDayColumn3 { get { return _cellItems[2].CompliancePackCalendarShortDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayColumn4)]
        public string CompliancePackCalendarShortDayColumn4 { get { return _cellItems[3].CompliancePackCalendarShortDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumn1)]
        public string CompliancePackCalendarDayColumn1 { get { return _cellItems[0].CompliancePackCalendarDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumn2)]
        public string CompliancePackCalendarDayColumn2 { get { return _cellItems[1].CompliancePackCalendarDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumn3)]
        public string CompliancePackCalendarDayColumn3 { get { return _cellItems[2].CompliancePackCalendarDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumn4)]
        public string CompliancePackCalendarDayColumn4 { get { return _cellItems[3].CompliancePackCalendarDayColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayNameColumn1)]
        public string CompliancePackCalendarShortDayNameColumn1 { get { return _cellItems[0].CompliancePackCalendarShortDayNameColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayNameColumn2)]
        public string CompliancePackCalendarShortDayNameColumn2 { get { return _cellItems[1].CompliancePackCalendarShortDayNameColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayNameColumn3)]
        public string CompliancePackCalendarShortDayNameColumn3 { get { return _cellItems[2].CompliancePackCalendarShortDayNameColumn; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayNameColumn4)]
        public string CompliancePackCalendarShortDayNameColumn4 { get { return _cellItems[3].CompliancePackCalendarShortDayNameColumn; } }

        /// <summary>
        /// Printing-facing aliases of ProductCellContent1 to 4, so writing ProductCellContent1
        /// immediately changes what this returns.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent1)]
        public string CompliancePackProductCellContent1 { get { return ProductCellContent1; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent2)]
        public string CompliancePackProductCellContent2 { get { return ProductCellContent2; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent3)]
        public string CompliancePackProductCellContent3 { get { return ProductCellContent3; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent4)]
        public string CompliancePackProductCellContent4 { get { return ProductCellContent4; } }

        /// <summary>
        /// Aliases of the secondary text. Their declaration order, with 41 first, does not affect
        /// which cell each one reads.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent41)]
        public string CompliancePackProductCellContent41 { get { return ProductCellContent41; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent11)]

        public string CompliancePackProductCellContent11 { get { return ProductCellContent11; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent21)]

        public string CompliancePackProductCellContent21 { get { return ProductCellContent21; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent31)]

        public string CompliancePackProductCellContent31 { get { return ProductCellContent31; } }

        /// <summary>
        /// Inverted mapping: an unused column is "collapsed", so IsColumn1Unused = true hides the
        /// column.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackColomn1Visibility)]
        public string CompliancePackColomn1Visibility { get { return IsColumn1Unused ? "collapsed":"visible"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackColomn2Visibility)]
        public string CompliancePackColomn2Visibility { get { return IsColumn2Unused ? "collapsed":"visible"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackColomn3Visibility)]
        public string CompliancePackColomn3Visibility { get { return IsColumn3Unused ? "collapsed":"visible"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackColomn4Visibility)]
        public string CompliancePackColomn4Visibility { get { return IsColumn4Unused ? "collapsed":"visible"; } }

        /// <summary>
        /// The complement of the Colomn visibility strings: exactly one of each pair is "visible"
        /// for a given column.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackUnUsedColomn1Visibility)]
        public string CompliancePackUnUsedColomn1Visibility { get { return IsColumn1Unused ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackUnUsedColomn2Visibility)]
        public string CompliancePackUnUsedColomn2Visibility { get { return IsColumn2Unused ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackUnUsedColomn3Visibility)]
        public string CompliancePackUnUsedColomn3Visibility { get { return IsColumn3Unused ? "visible":"collapsed"; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackUnUsedColomn4Visibility)]
        public string CompliancePackUnUsedColomn4Visibility { get { return IsColumn4Unused ? "visible":"collapsed"; } }

        /// <summary>
        /// "visible" only when IsMedicationNamesEnabled is true, which Init sets to false.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackMedicationNamesEnabled)]
        public string CompliancePackMedicationNamesEnabled { get { return IsMedicationNamesEnabled ? "visible" : "collapsed"; } }

        /// <summary>
        /// Printing-facing aliases for the period-of-administration text of each column; they
        /// return whatever the cell holds, including null if that was set.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPeriodeOfAdminColumn1)]
        public string CompliancePackPeriodeOfAdminColumn1 { get { return PeriodeOfAdminColumn1; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPeriodeOfAdminColumn2)]
        public string CompliancePackPeriodeOfAdminColumn2 { get { return PeriodeOfAdminColumn2; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPeriodeOfAdminColumn3)]
        public string CompliancePackPeriodeOfAdminColumn3 { get { return PeriodeOfAdminColumn3; } }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPeriodeOfAdminColumn4)]
        public string CompliancePackPeriodeOfAdminColumn4 { get { return PeriodeOfAdminColumn4; } }

        /// <summary>
        /// Follows IsDecodeSigEnabledEnabled in the same direction: true gives "visible".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackDecodeSigEnabled)]
        public string CompliancePackDecodeSigEnabled { get { return IsDecodeSigEnabledEnabled ? "visible" : "collapsed"; } }

        /// <summary>
        /// Returns ProductPosology unchanged, "" unless a caller has set it.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductPosology)]
        public string CompliancePackProductPosology { get { return ProductPosology; } }

        /// <summary>
        /// Returns the live array, not a copy. Changing a cell through it, or replacing an element,
        /// changes what every numbered property above reads.
        /// </summary>
        public PrintableCompliancePackCellItemDataContract[] CellItems { get { return _cellItems; } }
        #endregion
    }
}
