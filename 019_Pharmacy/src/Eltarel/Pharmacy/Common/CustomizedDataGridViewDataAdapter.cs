using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using System.Globalization;
using Eltarel.Common;
using static Eltarel.Common.WaitMessageModule;
using static Eltarel.Common.OpenConnectionModule;
using static Eltarel.Common.WaitCursorModule;

namespace Eltarel.Pharmacy.Common
{

    public class CustomizedDataGridViewDataAdapter : PostMessage.IPostMessage
    {
        #region Events

        /// <summary>
        /// Each public event keeps its handlers in a private delegate field with explicit add and
        /// remove accessors; the class raises an event by checking that field for null and invoking
        /// it directly, copying any ref result back into the grid's event args afterwards.
        /// </summary>
        private SelectedEventHandler SelectedEvent;
        public event SelectedEventHandler Selected
        {
            add { SelectedEvent += value; }
            remove { SelectedEvent -= value; }
        }

        /// <summary>
        /// Raised by Select before the form's DialogResult is set; a handler that sets cancel to
        /// true leaves the dialog open, and Selected is then not raised.
        /// </summary>
        private SelectingEventHandler SelectingEvent;
        public event SelectingEventHandler Selecting
        {
            add { SelectingEvent += value; }
            remove { SelectingEvent -= value; }
        }

        /// <summary>
        /// Raised when a read-only grid column over a writable data column is double clicked, and
        /// when Enter is pressed with one selected cell; setting handled to true on the
        /// double-click path marks the row dirty and commits the edit.
        /// </summary>
        private SelectForeignValueEventHandler SelectForeignValueEvent;
        public event SelectForeignValueEventHandler SelectForeignValue
        {
            add { SelectForeignValueEvent += value; }
            remove { SelectForeignValueEvent -= value; }
        }

        /// <summary>
        /// Raised from KeyDown when space is pressed on a read-only cell, and from the editing text
        /// box after a space passes BeforeSpaceBarPress and cell validation.
        /// </summary>
        private SpaceBarPressEventHandler SpaceBarPressEvent;
        public event SpaceBarPressEventHandler SpaceBarPress
        {
            add { SpaceBarPressEvent += value; }
            remove { SpaceBarPressEvent -= value; }
        }

        /// <summary>
        /// The cancel flag starts as true, so a space typed in the editing text box is handled
        /// normally unless a handler sets cancel to false.
        /// </summary>
        private BeforeSpaceBarPressEventHandler BeforeSpaceBarPressEvent;
        public event BeforeSpaceBarPressEventHandler BeforeSpaceBarPress
        {
            add { BeforeSpaceBarPressEvent += value; }
            remove { BeforeSpaceBarPressEvent -= value; }
        }

        /// <summary>
        /// Lets a handler reject a parsed decimal or DateTime by setting errorMessage; value is
        /// null when an empty decimal is entered in a column that allows DBNull.
        /// </summary>
        private CellValidatingEventHandler CellValidatingEvent;
        public event CellValidatingEventHandler CellValidating
        {
            add { CellValidatingEvent += value; }
            remove { CellValidatingEvent -= value; }
        }

        /// <summary>
        /// Raised only after validation found no error, or for a bool column that is still DBNull
        /// while nulls are not allowed; a handler may still cancel.
        /// </summary>
        private AfterCellValidatingEventHandler AfterCellValidatingEvent;
        public event AfterCellValidatingEventHandler AfterCellValidating
        {
            add { AfterCellValidatingEvent += value; }
            remove { AfterCellValidatingEvent -= value; }
        }

        /// <summary>
        /// Raised at the end of the grid's CellEndEdit handling, after the form's cancel button has
        /// been restored and the error provider cleared.
        /// </summary>
        private CellEndEditEventHandler CellEndEditEvent;
        public event CellEndEditEventHandler CellEndEdit
        {
            add { CellEndEditEvent += value; }
            remove { CellEndEditEvent -= value; }
        }

        /// <summary>
        /// Raised after a confirmed delete whether or not saving the deletion succeeded.
        /// </summary>
        private RowsDeletedEventHandler RowsDeletedEvent;
        public event RowsDeletedEventHandler RowsDeleted
        {
            add { RowsDeletedEvent += value; }
            remove { RowsDeletedEvent -= value; }
        }

        private FormClosingEventHandler FormClosingEvent;
        internal event FormClosingEventHandler FormClosing
        {
            add { FormClosingEvent += value; }
            remove { FormClosingEvent -= value; }
        }

        /// <summary>
        /// Raised inside Fill after the select connection is opened and before the adapter fills
        /// the DataSet.
        /// </summary>
        private BeforeFillEventHandler BeforeFillEvent;
        public event BeforeFillEventHandler BeforeFill
        {
            add { BeforeFillEvent += value; }
            remove { BeforeFillEvent -= value; }
        }

        /// <summary>
        /// Receives the messages collected from the adapter's FillError events and from a failed
        /// fill during the last Fill call.
        /// </summary>
        private AfterFillEventHandler AfterFillEvent;
        public event AfterFillEventHandler AfterFill
        {
            add { AfterFillEvent += value; }
            remove { AfterFillEvent -= value; }
        }

        /// <summary>
        /// Raised by RowValidated with the edited row just before it is saved; cancel skips the
        /// save, leaves the row's changes pending and suppresses AfterUpdate.
        /// </summary>
        private BeforeUpdateEventHandler BeforeUpdateEvent;
        public event BeforeUpdateEventHandler BeforeUpdate
        {
            add { BeforeUpdateEvent += value; }
            remove { BeforeUpdateEvent -= value; }
        }

        /// <summary>
        /// Raised by RowValidated after each save attempt, whether Update succeeded or failed.
        /// </summary>
        private AfterUpdateEventHandler AfterUpdateEvent;
        public event AfterUpdateEventHandler AfterUpdate
        {
            add { AfterUpdateEvent += value; }
            remove { AfterUpdateEvent -= value; }
        }

        /// <summary>
        /// Raised on every currency manager position change and once more after Fill and Clear
        /// reattach the manager.
        /// </summary>
        private PositionChangedEventHandler PositionChangedEvent;
        public event PositionChangedEventHandler PositionChanged
        {
            add { PositionChangedEvent += value; }
            remove { PositionChangedEvent -= value; }
        }

        /// <summary>
        /// IsNegative is reset to true before each raise, so a handler only needs to set it to
        /// false to forbid a minus sign in that column.
        /// </summary>
        private InitializeNumericTextBoxEventHandler InitializeNumericTextBoxEvent;
        public event InitializeNumericTextBoxEventHandler InitializeNumericTextBox
        {
            add { InitializeNumericTextBoxEvent += value; }
            remove { InitializeNumericTextBoxEvent -= value; }
        }

        /// <summary>
        /// Raised for each row the adapter saved without errors.
        /// </summary>
        private RowUpdatedEventHandler RowUpdatedEvent;
        public event RowUpdatedEventHandler RowUpdated
        {
            add { RowUpdatedEvent += value; }
            remove { RowUpdatedEvent -= value; }
        }

        /// <summary>
        /// Raised by Update(DataRow) after a failed save with the set of distinct SQL error texts;
        /// cancel suppresses the default error message box.
        /// </summary>
        private ShowUpdateErrorEventHandler ShowUpdateErrorEvent;
        public event ShowUpdateErrorEventHandler ShowUpdateError
        {
            add { ShowUpdateErrorEvent += value; }
            remove { ShowUpdateErrorEvent -= value; }
        }

        /// <summary>
        /// Raised by the grid's RowValidating handling only when no required cell is empty; cancel
        /// keeps the user on the row.
        /// </summary>
        private AfterRowValidatingEventHandler AfterRowValidatingEvent;
        public event AfterRowValidatingEventHandler AfterRowValidating
        {
            add { AfterRowValidatingEvent += value; }
            remove { AfterRowValidatingEvent -= value; }
        }

        /// <summary>
        /// Raised only after the Refresh menu item is used, not after direct calls to Refresh.
        /// </summary>
        private AfterRefreshEventHandler AfterRefreshEvent;
        public event AfterRefreshEventHandler AfterRefresh
        {
            add { AfterRefreshEvent += value; }
            remove { AfterRefreshEvent -= value; }
        }

        #endregion //Events

        #region Delegates

        public delegate void SelectedEventHandler();

        /// <summary>
        /// ref parameters in these delegates carry a handler's answer back to the raising code,
        /// which reads the local variable after the call.
        /// </summary>
        public delegate void SelectingEventHandler(CustomizedDataGridViewDataAdapter sender, ref bool cancel);

        public delegate void SelectForeignValueEventHandler(int columnIndex, ref bool handled, string columnName);

        public delegate void SpaceBarPressEventHandler(int columnIndex, ref bool handled);

        public delegate void BeforeSpaceBarPressEventHandler(ref bool cancel);

        public delegate void CellValidatingEventHandler(int columnIndex, object value, ref string errorMessage);

        public delegate void AfterCellValidatingEventHandler(int columnIndex, object value, ref bool cancel);

        public delegate void CellEndEditEventHandler(int columnIndex, int rowIndex);

        public delegate void RowsDeletedEventHandler();

        internal delegate void FormClosingEventHandler(ref bool cancel);

        public delegate void BeforeFillEventHandler();

        public delegate void AfterFillEventHandler(List<string> fillErrors);

        public delegate void BeforeUpdateEventHandler(ref bool cancel, DataRowView drv);

        public delegate void AfterUpdateEventHandler();

        public delegate void PositionChangedEventHandler(CurrencyManager currencyManager);

        public delegate void InitializeNumericTextBoxEventHandler(int columnIndex, ref bool isNegative);

        public delegate void RowUpdatedEventHandler(DataRow row);

        public delegate void ShowUpdateErrorEventHandler(HashSet<string> errorsSet, ref bool cancel, DataRow dr);

        public delegate void AfterRowValidatingEventHandler(ref bool cancel);

        public delegate void AfterRefreshEventHandler();

        #endregion //Delegates

        #region Shared Variables

        /// <summary>
        /// One filter dialog is shared by every instance; it is created on first use and rebound to
        /// whichever grid opens it.
        /// </summary>
        private static FilterForm FilterForm;

        /// <summary>
        /// One sort dialog shared by every instance, rebound to the calling grid before each
        /// display.
        /// </summary>
        private static SortForm SortForm;

        /// <summary>
        /// Hit test of the last right mouse-down on any of the grids; Opening uses it to enable the
        /// Value item and the Value click uses it to find the column.
        /// </summary>
        private static DataGridView.HitTestInfo MyHitTestInfo;

        private DataGridView _WithEventsDataGridView;
        /// <summary>
        /// Setting this property unhooks every grid handler from the old grid and hooks them onto
        /// the new one; setting it to null silences all of them while MyDataGridView still holds
        /// the grid.
        /// </summary>
        private DataGridView WithEventsDataGridView
        {
            get
            {
                return _WithEventsDataGridView;
            }
            set
            {
                if (_WithEventsDataGridView != null)
                {
                    _WithEventsDataGridView.CellParsing -= WithEventsDataGridView_CellParsing;
                    _WithEventsDataGridView.CellContextMenuStripNeeded -= MyDataGridView_CellContextMenuStripNeeded;
                    _WithEventsDataGridView.DataError -= WithEventsDataGridView_DataError;
                    _WithEventsDataGridView.CurrentCellDirtyStateChanged -= WithEventsDataGridView_CurrentCellDirtyStateChanged;
                    _WithEventsDataGridView.RowValidated -= MyDataGridView_RowValidated;
                    _WithEventsDataGridView.CellMouseDown -= MyDataGridView_CellMouseDown;
                    _WithEventsDataGridView.Sorted -= MyDataGridView_Sorted;
                    _WithEventsDataGridView.CellMouseClick -= MyDataGridView_CellMouseClick;
                    _WithEventsDataGridView.RowEnter -= MyDataGridView_RowEnter;
                    _WithEventsDataGridView.ReadOnlyChanged -= MyDataGridView_ReadOnlyChanged;
                    _WithEventsDataGridView.MouseDown -= MyDataGridView_MouseDown;
                    _WithEventsDataGridView.RowValidating -= MyDataGridView_RowValidating;
                    _WithEventsDataGridView.KeyDown -= MyDataGridView_KeyDown;
                    _WithEventsDataGridView.LostFocus -= MyDataGridView_LostFocus;
                    _WithEventsDataGridView.GotFocus -= MyDataGridView_GotFocus;
                    _WithEventsDataGridView.EditingControlShowing -= MyDataGridView_EditingControlShowing;
                    _WithEventsDataGridView.CellValidating -= MyDataGridView_CellValidating;
                    _WithEventsDataGridView.CellFormatting -= MyDataGridView_CellFormatting;
                    _WithEventsDataGridView.CellEndEdit -= MyDataGridView_CellEndEdit;
                    _WithEventsDataGridView.CellDoubleClick -= MyDataGridView_CellDoubleClick;
                    _WithEventsDataGridView.CellClick -= MyDataGridView_CellClick;
                    _WithEventsDataGridView.CellBeginEdit -= WithEventsDataGridView_CellBeginEdit;
                }

                _WithEventsDataGridView = value;
                if (_WithEventsDataGridView != null)
                {
                    _WithEventsDataGridView.CellParsing += WithEventsDataGridView_CellParsing;
                    _WithEventsDataGridView.CellContextMenuStripNeeded += MyDataGridView_CellContextMenuStripNeeded;
                    _WithEventsDataGridView.DataError += WithEventsDataGridView_DataError;
                    _WithEventsDataGridView.CurrentCellDirtyStateChanged += WithEventsDataGridView_CurrentCellDirtyStateChanged;
                    _WithEventsDataGridView.RowValidated += MyDataGridView_RowValidated;
                    _WithEventsDataGridView.CellMouseDown += MyDataGridView_CellMouseDown;
                    _WithEventsDataGridView.Sorted += MyDataGridView_Sorted;
                    _WithEventsDataGridView.CellMouseClick += MyDataGridView_CellMouseClick;
                    _WithEventsDataGridView.RowEnter += MyDataGridView_RowEnter;
                    _WithEventsDataGridView.ReadOnlyChanged += MyDataGridView_ReadOnlyChanged;
                    _WithEventsDataGridView.MouseDown += MyDataGridView_MouseDown;
                    _WithEventsDataGridView.RowValidating += MyDataGridView_RowValidating;
                    _WithEventsDataGridView.KeyDown += MyDataGridView_KeyDown;
                    _WithEventsDataGridView.LostFocus += MyDataGridView_LostFocus;
                    _WithEventsDataGridView.GotFocus += MyDataGridView_GotFocus;
                    _WithEventsDataGridView.EditingControlShowing += MyDataGridView_EditingControlShowing;
                    _WithEventsDataGridView.CellValidating += MyDataGridView_CellValidating;
                    _WithEventsDataGridView.CellFormatting += MyDataGridView_CellFormatting;
                    _WithEventsDataGridView.CellEndEdit += MyDataGridView_CellEndEdit;
                    _WithEventsDataGridView.CellDoubleClick += MyDataGridView_CellDoubleClick;
                    _WithEventsDataGridView.CellClick += MyDataGridView_CellClick;
                    _WithEventsDataGridView.CellBeginEdit += WithEventsDataGridView_CellBeginEdit;
                }
            }
        }

        #endregion //Shared Variables

        #region Variables

        /// <summary>
        /// The grid itself, kept even while WithEventsDataGridView is null, so code can keep
        /// working on it with handlers detached.
        /// </summary>
        private DataGridView MyDataGridView;

        private DataGridViewTextBoxEditingControl _MyTextBoxEditingControl;
        /// <summary>
        /// Set in EditingControlShowing for every editing control the grid shows; the setter moves
        /// the Validated, PreviewKeyDown and KeyPress handlers to the new editor.
        /// </summary>
        private DataGridViewTextBoxEditingControl MyTextBoxEditingControl
        {
            get
            {
                return _MyTextBoxEditingControl;
            }
            set
            {
                if (_MyTextBoxEditingControl != null)
                {
                    _MyTextBoxEditingControl.Validated -= MyTextBoxEditingControl_Validated;
                    _MyTextBoxEditingControl.PreviewKeyDown -= MyTextBoxEditingControl_PreviewKeyDown;
                    _MyTextBoxEditingControl.KeyPress -= MyTextBoxEditingControl_KeyPress;
                }

                _MyTextBoxEditingControl = value;
                if (_MyTextBoxEditingControl != null)
                {
                    _MyTextBoxEditingControl.Validated += MyTextBoxEditingControl_Validated;
                    _MyTextBoxEditingControl.PreviewKeyDown += MyTextBoxEditingControl_PreviewKeyDown;
                    _MyTextBoxEditingControl.KeyPress += MyTextBoxEditingControl_KeyPress;
                }
            }
        }

        /// <summary>
        /// Shows decimal and date validation errors beside the editing control; cleared at the end
        /// of every cell edit.
        /// </summary>
        private ErrorProvider MyErrorProvider = new ErrorProvider();

        /// <summary>
        /// Set when the adapter reports an error on a row that has a RowError; Escape on a dirty
        /// row clears the cell errors and resets it.
        /// </summary>
        private bool hasError = false;

        private ConnectionForm _MyForm;

        /// <summary>
        /// The parent form, which must be a ConnectionForm; its Load, BeforeProcessCmdKey,
        /// AfterShown and AfterReadProfiles events drive the Select item, shortcut handling, the
        /// first fill and the frozen menu state.
        /// </summary>
        private ConnectionForm MyForm
        {
            get
            {
                return _MyForm;
            }
            set
            {
                if (_MyForm != null)
                {
                    _MyForm.Load -= MyForm_Load;
                    _MyForm.BeforeProcessCmdKey -= MyForm_BeforeProcessCmdKey;
                    _MyForm.AfterShown -= MyForm_AfterShown;
                    _MyForm.AfterReadProfiles -= MyForm_AfterReadProfiles;
                }

                _MyForm = value;
                if (_MyForm != null)
                {
                    _MyForm.Load += MyForm_Load;
                    _MyForm.BeforeProcessCmdKey += MyForm_BeforeProcessCmdKey;
                    _MyForm.AfterShown += MyForm_AfterShown;
                    _MyForm.AfterReadProfiles += MyForm_AfterReadProfiles;
                }
            }
        }

        /// <summary>
        /// Static, so it applies to every instance; while it and the per-instance flag are false,
        /// entering a row whose dates differ from the application date makes that row read-only.
        /// </summary>
        public static bool AllowEditOldDateRows = false;

        public bool AllowEditOldDateRowsForThis = false;

        /// <summary>
        /// Static holder for the form's cancel button while a cell is being edited; CellBeginEdit
        /// moves the button here and CellEndEdit puts it back.
        /// </summary>
        private static Button CancelButton = null;

        /// <summary>
        /// True until the first Fill; AfterShown fills only while it is true, and Refresh clears
        /// existing rows only after it has become false, so a caller can set it to false before the
        /// form shows to skip the automatic fill.
        /// </summary>
        public bool FillFirstTime = true;

        private SqlDataAdapter _MySqlDataAdapter;
        /// <summary>
        /// Assigned once at the end of the constructor and only when an adapter was passed; the
        /// setter hooks RowUpdated, RowUpdating and FillError.
        /// </summary>
        private SqlDataAdapter MySqlDataAdapter
        {
            get
            {
                return _MySqlDataAdapter;
            }
            set
            {
                if (_MySqlDataAdapter != null)
                {
                    _MySqlDataAdapter.RowUpdated -= MySqlDataAdapter_RowUpdated;
                    _MySqlDataAdapter.RowUpdating -= MySqlDataAdapter_RowUpdating;
                    _MySqlDataAdapter.FillError -= MySqlDataAdapter_FillError;
                }

                _MySqlDataAdapter = value;
                if (_MySqlDataAdapter != null)
                {
                    _MySqlDataAdapter.RowUpdated += MySqlDataAdapter_RowUpdated;
                    _MySqlDataAdapter.RowUpdating += MySqlDataAdapter_RowUpdating;
                    _MySqlDataAdapter.FillError += MySqlDataAdapter_FillError;
                }
            }
        }

        private CurrencyManager _MyCurrencyManager;
        /// <summary>
        /// Fill and Clear set this to null while the table is rebuilt, which unhooks
        /// PositionChanged, and restore it in a finally block.
        /// </summary>
        private CurrencyManager MyCurrencyManager
        {
            get
            {
                return _MyCurrencyManager;
            }
            set
            {
                if (_MyCurrencyManager != null)
                {
                    _MyCurrencyManager.PositionChanged -= MyCurrencyManager_PositionChanged;
                }

                _MyCurrencyManager = value;
                if (_MyCurrencyManager != null)
                {
                    _MyCurrencyManager.PositionChanged += MyCurrencyManager_PositionChanged;
                }
            }
        }

        private DataView __DataView;
        /// <summary>
        /// The DataView behind the currency manager; its ListChanged event keeps AllowUserToAddRows
        /// in step with the row filter.
        /// </summary>
        private DataView _DataView
        {
            get
            {
                return __DataView;
            }
            set
            {
                if (__DataView != null)
                {
                    __DataView.ListChanged -= _DataView_ListChanged;
                }

                __DataView = value;
                if (__DataView != null)
                {
                    __DataView.ListChanged += _DataView_ListChanged;
                }
            }
        }

        internal SqlDataAdapter SqlDataAdapter
        {
            get
            {
                return MySqlDataAdapter;
            }
        }

        /// <summary>
        /// Scope object that silences the grid's handlers: the constructor detaches them and
        /// Dispose reattaches them to MyDataGridView, so it is used with using around bulk changes
        /// such as deleting rows or clearing the table.
        /// </summary>
        internal class DataGridViewHelper : IDisposable
        {
            private CustomizedDataGridViewDataAdapter MyCustomizedDataGridView;
            /// <summary>
            /// To detect redundant calls
            /// </summary>
            private bool disposedValue = false;

            internal DataGridViewHelper(CustomizedDataGridViewDataAdapter customizedDataGridView)
            {
                MyCustomizedDataGridView = customizedDataGridView;
                // Assigning null runs the property setter, which removes every grid handler.
                customizedDataGridView.WithEventsDataGridView = null;
            }

            /// <summary>
            /// This code added by Visual Basic to correctly implement the disposable pattern.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        // Reattaches only once; disposedValue keeps a second Dispose from hooking
                        // the handlers twice.
                        MyCustomizedDataGridView.WithEventsDataGridView = MyCustomizedDataGridView.MyDataGridView;
                    }
                }
                disposedValue = true;
            }

            #region " IDisposable Support "
            // This code added by Visual Basic to correctly implement the disposable pattern.
            public void Dispose()
            {
                // Do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }

        /// <summary>
        /// Every read creates a new helper, which detaches the grid handlers immediately, so the
        /// value must be disposed, normally by a using block, or the handlers stay off.
        /// </summary>
        internal DataGridViewHelper DisableDataGridView
        {
            get
            {
                return new DataGridViewHelper(this);
            }
        }

        private ContextMenuStrip _MyContextMenuStrip;
        /// <summary>
        /// The context menu of the grid; the setter hooks Opening and Closed, which recompute and
        /// reset the enabled state of the items.
        /// </summary>
        private ContextMenuStrip MyContextMenuStrip
        {
            get
            {
                return _MyContextMenuStrip;
            }
            set
            {
                if (_MyContextMenuStrip != null)
                {
                    _MyContextMenuStrip.Closed -= MyContextMenuStrip_Closed;
                    _MyContextMenuStrip.Opening -= MyContextMenuStrip_Opening;
                }

                _MyContextMenuStrip = value;
                if (_MyContextMenuStrip != null)
                {
                    _MyContextMenuStrip.Closed += MyContextMenuStrip_Closed;
                    _MyContextMenuStrip.Opening += MyContextMenuStrip_Opening;
                }
            }
        }

        private ToolStripMenuItem _RefreshToolStripMenuItem;
        /// <summary>
        /// Created only when refresh is allowed and the adapter has a select command, so code using
        /// it checks for null first.
        /// </summary>
        public virtual ToolStripMenuItem RefreshToolStripMenuItem
        {
            get
            {
                return _RefreshToolStripMenuItem;
            }
            set
            {
                if (_RefreshToolStripMenuItem != null)
                {
                    _RefreshToolStripMenuItem.Click -= RefreshToolStripMenuItem_Click;
                }

                _RefreshToolStripMenuItem = value;
                if (_RefreshToolStripMenuItem != null)
                {
                    _RefreshToolStripMenuItem.Click += RefreshToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _FrozenToolStripMenuItem;
        /// <summary>
        /// CheckOnClick item that starts disabled; a right click on a column header enables it and
        /// its CheckedChanged freezes or unfreezes columns.
        /// </summary>
        private ToolStripMenuItem FrozenToolStripMenuItem
        {
            get
            {
                return _FrozenToolStripMenuItem;
            }
            set
            {
                if (_FrozenToolStripMenuItem != null)
                {
                    _FrozenToolStripMenuItem.CheckedChanged -= FrozenToolStripMenuItem_CheckedChanged;
                }

                _FrozenToolStripMenuItem = value;
                if (_FrozenToolStripMenuItem != null)
                {
                    _FrozenToolStripMenuItem.CheckedChanged += FrozenToolStripMenuItem_CheckedChanged;
                }
            }
        }

        private ToolStripMenuItem _FindToolStripMenuItem;
        private ToolStripMenuItem FindToolStripMenuItem
        {
            get
            {
                return _FindToolStripMenuItem;
            }
            set
            {
                if (_FindToolStripMenuItem != null)
                {
                    _FindToolStripMenuItem.Click -= FindToolStripMenuItem_Click;
                }

                _FindToolStripMenuItem = value;
                if (_FindToolStripMenuItem != null)
                {
                    _FindToolStripMenuItem.Click += FindToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _FindNextToolStripMenuItem;
        private ToolStripMenuItem FindNextToolStripMenuItem
        {
            get
            {
                return _FindNextToolStripMenuItem;
            }
            set
            {
                if (_FindNextToolStripMenuItem != null)
                {
                    _FindNextToolStripMenuItem.Click -= FindNextToolStripMenuItem_Click;
                }

                _FindNextToolStripMenuItem = value;
                if (_FindNextToolStripMenuItem != null)
                {
                    _FindNextToolStripMenuItem.Click += FindNextToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _FindPreviousToolStripMenuItem;
        private ToolStripMenuItem FindPreviousToolStripMenuItem
        {
            get
            {
                return _FindPreviousToolStripMenuItem;
            }
            set
            {
                if (_FindPreviousToolStripMenuItem != null)
                {
                    _FindPreviousToolStripMenuItem.Click -= FindPreviousToolStripMenuItem_Click;
                }

                _FindPreviousToolStripMenuItem = value;
                if (_FindPreviousToolStripMenuItem != null)
                {
                    _FindPreviousToolStripMenuItem.Click += FindPreviousToolStripMenuItem_Click;
                }
            }
        }

        /// <summary>
        /// Data property names of columns whose values are picked through SelectForeignValue; their
        /// headers are underlined and their grid columns are made read-only when the grid becomes
        /// editable; null when none were passed.
        /// </summary>
        private string[] ForeignColumns;

        /// <summary>
        /// Names passed by the caller plus the names of data columns found read-only in the table
        /// during construction.
        /// </summary>
        private HashSet<string> ReadOnlyColumns;

        private ToolStripMenuItem _SelectToolStripMenuItem;

        private ToolStripMenuItem SelectToolStripMenuItem
        {
            get
            {
                return _SelectToolStripMenuItem;
            }
            set
            {
                if (_SelectToolStripMenuItem != null)
                {
                    _SelectToolStripMenuItem.Click -= SelectToolStripMenuItem_Click;
                }

                _SelectToolStripMenuItem = value;
                if (_SelectToolStripMenuItem != null)
                {
                    _SelectToolStripMenuItem.Click += SelectToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _ClearToolStripMenuItem;
        /// <summary>
        /// No click handler is hooked here; the class only enables or disables the caller's item in
        /// Opening.
        /// </summary>
        private ToolStripMenuItem ClearToolStripMenuItem
        {
            get
            {
                return _ClearToolStripMenuItem;
            }
            set
            {
                _ClearToolStripMenuItem = value;
            }
        }

        private ToolStripMenuItem _ReadOnlyToolStripMenuItem;
        private ToolStripMenuItem ReadOnlyToolStripMenuItem
        {
            get
            {
                return _ReadOnlyToolStripMenuItem;
            }
            set
            {
                if (_ReadOnlyToolStripMenuItem != null)
                {
                    _ReadOnlyToolStripMenuItem.Click -= ReadOnlyToolStripMenuItem_Click;
                }

                _ReadOnlyToolStripMenuItem = value;
                if (_ReadOnlyToolStripMenuItem != null)
                {
                    _ReadOnlyToolStripMenuItem.Click += ReadOnlyToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _DeleteToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem
        {
            get
            {
                return _DeleteToolStripMenuItem;
            }
            set
            {
                if (_DeleteToolStripMenuItem != null)
                {
                    _DeleteToolStripMenuItem.Click -= DeleteToolStripMenuItem_Click;
                }

                _DeleteToolStripMenuItem = value;
                if (_DeleteToolStripMenuItem != null)
                {
                    _DeleteToolStripMenuItem.Click += DeleteToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _RejectChangesToolStripMenuItem;
        private ToolStripMenuItem RejectChangesToolStripMenuItem
        {
            get
            {
                return _RejectChangesToolStripMenuItem;
            }
            set
            {
                if (_RejectChangesToolStripMenuItem != null)
                {
                    _RejectChangesToolStripMenuItem.Click -= RejectChangesToolStripMenuItem_Click;
                }

                _RejectChangesToolStripMenuItem = value;
                if (_RejectChangesToolStripMenuItem != null)
                {
                    _RejectChangesToolStripMenuItem.Click += RejectChangesToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _CopyToolStripMenuItem;
        private ToolStripMenuItem CopyToolStripMenuItem
        {
            get
            {
                return _CopyToolStripMenuItem;
            }
            set
            {
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click -= CopyToolStripMenuItem_Click;
                }

                _CopyToolStripMenuItem = value;
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click += CopyToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _CopyWithHeadersToolStripMenuItem;
        private ToolStripMenuItem CopyWithHeadersToolStripMenuItem
        {
            get
            {
                return _CopyWithHeadersToolStripMenuItem;
            }
            set
            {
                if (_CopyWithHeadersToolStripMenuItem != null)
                {
                    _CopyWithHeadersToolStripMenuItem.Click -= CopyWithHeadersToolStripMenuItem_Click;
                }

                _CopyWithHeadersToolStripMenuItem = value;
                if (_CopyWithHeadersToolStripMenuItem != null)
                {
                    _CopyWithHeadersToolStripMenuItem.Click += CopyWithHeadersToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _ValueToolStripMenuItem;
        private ToolStripMenuItem ValueToolStripMenuItem
        {
            get
            {
                return _ValueToolStripMenuItem;
            }
            set
            {
                if (_ValueToolStripMenuItem != null)
                {
                    _ValueToolStripMenuItem.Click -= ValueToolStripMenuItem_Click;
                }

                _ValueToolStripMenuItem = value;
                if (_ValueToolStripMenuItem != null)
                {
                    _ValueToolStripMenuItem.Click += ValueToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _FilterToolStripMenuItem;
        private ToolStripMenuItem FilterToolStripMenuItem
        {
            get
            {
                return _FilterToolStripMenuItem;
            }
            set
            {
                if (_FilterToolStripMenuItem != null)
                {
                    _FilterToolStripMenuItem.Click -= FilterToolStripMenuItem_Click;
                }

                _FilterToolStripMenuItem = value;
                if (_FilterToolStripMenuItem != null)
                {
                    _FilterToolStripMenuItem.Click += FilterToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _SortToolStripMenuItem;
        private ToolStripMenuItem SortToolStripMenuItem
        {
            get
            {
                return _SortToolStripMenuItem;
            }
            set
            {
                if (_SortToolStripMenuItem != null)
                {
                    _SortToolStripMenuItem.Click -= SortToolStripMenuItem_Click;
                }

                _SortToolStripMenuItem = value;
                if (_SortToolStripMenuItem != null)
                {
                    _SortToolStripMenuItem.Click += SortToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _GoToLastErrorToolStripMenuItem;
        private ToolStripMenuItem GoToLastErrorToolStripMenuItem
        {
            get
            {
                return _GoToLastErrorToolStripMenuItem;
            }
            set
            {
                if (_GoToLastErrorToolStripMenuItem != null)
                {
                    _GoToLastErrorToolStripMenuItem.Click -= GoToLastErrorToolStripMenuItem_Click;
                }

                _GoToLastErrorToolStripMenuItem = value;
                if (_GoToLastErrorToolStripMenuItem != null)
                {
                    _GoToLastErrorToolStripMenuItem.Click += GoToLastErrorToolStripMenuItem_Click;
                }
            }
        }

        private ToolStripMenuItem _ReportsToolStripMenuItem;
        /// <summary>
        /// Like the clear item, this is only enabled or disabled here, from the row count when the
        /// menu opens.
        /// </summary>
        private ToolStripMenuItem ReportsToolStripMenuItem
        {
            get
            {
                return _ReportsToolStripMenuItem;
            }
            set
            {
                _ReportsToolStripMenuItem = value;
            }
        }

        public ToolStripMenuItem ReadOnlyMenuItem
        {
            get
            {
                return ReadOnlyToolStripMenuItem;
            }
        }

        public DataGridView DataGridView
        {
            get
            {
                return MyDataGridView;
            }
        }

        /// <summary>
        /// Returns the button column that replaced the given date text box column, or the column itself
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("DateDataGridViewColumn")]
        public DataGridViewColumn this[DataGridViewTextBoxColumn dgvtbc]
        {
            // Looks the text box column up among the date columns replaced by button columns
            // during construction; any other column is returned unchanged.
            get
            {
                if (DateDataGridViewColumnsDictionary.ContainsKey(dgvtbc))
                {
                    return DateDataGridViewColumnsDictionary[dgvtbc];
                }
                return dgvtbc;
            }
        }

        public DataRowView DataRowView
        {
            // Casts the currency manager's current item, so it needs a bound current position.
            get
            {
                return (DataRowView)MyCurrencyManager.Current;
            }
            set
            {
                // Moves the grid to the given row through the grid extension SetDataRowView.
                DataGridView.SetDataRowView(value);
            }
        }

        public DataRow CurrentDataRow
        {
            get
            {
                // Reads the row through the currency manager's DataRowView extension.
                return MyCurrencyManager.DataRowView().Row;
            }
            set
            {
                // Scans the grid rows for the one bound to the given DataRow and keeps the current
                // column; when no row matches, including a null value, nothing changes. A current
                // cell must exist when a match is found.
                foreach (DataGridViewRow r in DataGridView.Rows)
                {
                    if (r.DataRowView() != null && r.DataRowView().Row == value)
                    {
                        DataGridView.CurrentCell = r.Cells[DataGridView.CurrentCell.ColumnIndex];
                        return;
                    }
                }
            }
        }

        public ConnectionForm Form
        {
            get
            {
                return MyForm;
            }
        }

        public SqlDataAdapter DataAdapter
        {
            get
            {
                return MySqlDataAdapter;
            }
        }

        /// <summary>
        /// Builds a control name from the grid name by replacing "DataGridView" with <paramref name="subName"/>
        /// </summary>
        private string Rename(string subName)
        {
            // For example a grid named OrdersDataGridView with subName ContextMenuStrip gives
            // OrdersContextMenuStrip; a name without that text is returned unchanged.
            return DataGridView.Name.Replace("DataGridView", subName);
        }

        /// <summary>
        /// Numeric input helper for the editing text box
        /// </summary>
        private NumericTextBox MyNumericTextBox = new NumericTextBox(null, true, true);

        /// <summary>
        /// Stores the errors that might occur when filling
        /// </summary>
        private List<string> FillErrors = new List<string>();

        /// <summary>
        /// Popup calendar for date cells
        /// </summary>
        private CalendarForm CalendarFormVar = null;

        /// <summary>
        /// Last searched text
        /// </summary>
        private static string FindWhat = string.Empty;

        /// <summary>
        /// User pressed Apps key to find or next or previous
        /// </summary>
        private static bool Apps = false;

        /// <summary>
        /// Find the string to find in columns
        /// </summary>
        private FindForm FindFormVar = null;

        /// <summary>
        /// Date text box columns and the button columns that replaced them
        /// </summary>
        private Dictionary<DataGridViewTextBoxColumn, DataGridViewButtonColumn> DateDataGridViewColumnsDictionary = new Dictionary<DataGridViewTextBoxColumn, DataGridViewButtonColumn>();

        /// <summary>
        /// Current <see cref="CustomizedDataGridViewDataAdapter"/>. Use to <see cref="MyDataGridView_GotFocus"/> and <see cref="MyDataGridView_LostFocus"/>
        /// for find and sort purposes
        /// </summary>
        private static CustomizedDataGridViewDataAdapter Focused;

        /// <summary>
        /// Excel Application
        /// </summary>
        private static Microsoft.Office.Interop.Excel.Application App = null;

        /// <summary>
        /// Save <see cref="DataGridView.CurrentRow.DataBoundItem"/> before doing sort, after that restore that
        /// </summary>
        private DataRowView BeforeSortDataRowView = null;

        /// <summary>
        /// Save the frozen column whose index is this column index
        /// </summary>
        private static int FrozenColumnIndex;

        /// <summary>
        /// Save edited <see cref="DataRow"/> for using to saving it to database while moving to another row and this <see cref="DataRow"/> is current
        /// </summary>
        private DataRowView EditedDataRowView = null;

        /// <summary>
        /// Date columns used by <see cref="SetOldDateRowReadOnlyState"/>
        /// </summary>
        private Queue<DataGridViewColumn> DateColumns;

        /// <summary>
        /// Culture restored after copying to Excel
        /// </summary>
        private CultureInfo OriginalCulture;

        /// <summary>
        /// Filter nodes kept between <see cref="FilterForm"/> calls
        /// </summary>
        private List<TreeNode> FilterFormWhereNodes;

        /// <summary>
        /// Show the clear filters message only once
        /// </summary>
        private bool ShowClearFiltersMessage = true;

        private DataTable _MyDT;
        private DataTable MyDT
        {
            get
            {
                return _MyDT;
            }
            set
            {
                _MyDT = value;
            }
        }

        /// <summary>
        /// Row whose last save failed; it enables Go To Last Error and is cleared after a
        /// successful save and by Refresh.
        /// </summary>
        private DataRow LastUpdatedDataRow;
        /// <summary>
        /// Filled by Update(DataRow[]) and joined by the ErrorMessage property; a set, so a
        /// repeated message is kept once.
        /// </summary>
        private HashSet<string> ErrorMessages = new HashSet<string>();
        /// <summary>
        /// One entry per distinct connection of the insert, update and delete commands, so at most
        /// three; filled by OpenConnection, read by RowUpdating, and committed or rolled back and
        /// cleared by each Update call.
        /// </summary>
        private Dictionary<SqlConnection, TransactionItem> Transactions = new Dictionary<SqlConnection, TransactionItem>(3);

        #endregion //Variables

        #region New And Subs

        /// <summary>
        /// Allow users to add rows in <see cref="MyDataGridView"/>
        /// </summary>
        private bool AllowUserToAddRows;

        /// <summary>
        /// For Check Boxes Columns
        /// </summary>
        private static DataGridViewCheckBoxColumn CheckBoxColumn;

        /// <summary>
        /// Context menu for check boxes columns to check all, uncheck all or inverse all <see cref="DataGridView.Rows"/>
        /// </summary>
        private static ContextMenuStrip CheckBoxContextMenu;

        private static ToolStripMenuItem _CheckAllToolStripMenuItem;
        /// <summary>
        /// The three static check-box items share one click handler, which tells them apart by
        /// their Name.
        /// </summary>
        private static ToolStripMenuItem CheckAllToolStripMenuItem
        {
            get
            {
                return _CheckAllToolStripMenuItem;
            }
            set
            {
                if (_CheckAllToolStripMenuItem != null)
                {
                    _CheckAllToolStripMenuItem.Click -= CheckToolStripMenuItem_Click;
                }

                _CheckAllToolStripMenuItem = value;
                if (_CheckAllToolStripMenuItem != null)
                {
                    _CheckAllToolStripMenuItem.Click += CheckToolStripMenuItem_Click;
                }
            }
        }

        private static ToolStripMenuItem _UncheckAllToolStripMenuItem;
        private static ToolStripMenuItem UncheckAllToolStripMenuItem
        {
            get
            {
                return _UncheckAllToolStripMenuItem;
            }
            set
            {
                if (_UncheckAllToolStripMenuItem != null)
                {
                    _UncheckAllToolStripMenuItem.Click -= CheckToolStripMenuItem_Click;
                }

                _UncheckAllToolStripMenuItem = value;
                if (_UncheckAllToolStripMenuItem != null)
                {
                    _UncheckAllToolStripMenuItem.Click += CheckToolStripMenuItem_Click;
                }
            }
        }

        private static ToolStripMenuItem _InverseAllToolStripMenuItem;
        private static ToolStripMenuItem InverseAllToolStripMenuItem
        {
            get
            {
                return _InverseAllToolStripMenuItem;
            }
            set
            {
                if (_InverseAllToolStripMenuItem != null)
                {
                    _InverseAllToolStripMenuItem.Click -= CheckToolStripMenuItem_Click;
                }

                _InverseAllToolStripMenuItem = value;
                if (_InverseAllToolStripMenuItem != null)
                {
                    _InverseAllToolStripMenuItem.Click += CheckToolStripMenuItem_Click;
                }
            }
        }

        /// <summary>
        /// Builds the shared context menu for check box columns
        /// </summary>
        static CustomizedDataGridViewDataAdapter()
        {
            // Runs once before the class is first used, building the single check-box header menu
            // shared by every grid and instance.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Name = "CheckBoxContextMenuContextMenuStrip";

            ToolStripMenuItem item = new ToolStripMenuItem("Check All".Localizable());
            item.Name = "CheckAllToolStripMenuItem";
            item.Image = My.Resources.Resources.Check_All;
            menu.Items.Add(item);
            // Assigning through the static property hooks the shared click handler onto the item.
            CheckAllToolStripMenuItem = item;

            item = new ToolStripMenuItem("Uncheck All".Localizable());
            item.Name = "UnCheckAllToolStripMenuItem";
            item.Image = My.Resources.Resources.Uncheck_All;
            menu.Items.Add(item);
            UncheckAllToolStripMenuItem = item;

            menu.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem("Inverse All".Localizable());
            item.Name = "InverseAllToolStripMenuItem";
            item.Image = My.Resources.Resources.Inverse_All;
            menu.Items.Add(item);
            InverseAllToolStripMenuItem = item;

            CheckBoxContextMenu = menu;
        }

        /// <summary>
        /// New <see cref="CustomizedDataGridViewDataAdapter"/>
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="mySqlDataAdapter"></param>
        /// <param name="selectToolStripMenuItem"></param>
        /// <param name="clearToolStripMenuItem"></param>
        /// <param name="readOnlyToolStripMenuItem"></param>
        /// <param name="deleteToolStripMenuItem"></param>
        /// <param name="rejectChangesToolStripMenuItem"></param>
        /// <param name="reportsToolStripMenuItem"></param>
        /// <param name="foreignColumns"></param>
        /// <param name="readOnlyColumns"></param>
        /// <param name="allowRefresh"></param>
        /// <param name="insertBeforeMenuItem"></param>
        public CustomizedDataGridViewDataAdapter(DataGridView dgv, SqlDataAdapter mySqlDataAdapter, ToolStripMenuItem selectToolStripMenuItem = null,
            ToolStripMenuItem clearToolStripMenuItem = null, ToolStripMenuItem readOnlyToolStripMenuItem = null, ToolStripMenuItem deleteToolStripMenuItem = null,
            ToolStripMenuItem rejectChangesToolStripMenuItem = null, ToolStripMenuItem reportsToolStripMenuItem = null, string[] foreignColumns = null,
            string[] readOnlyColumns = null, bool allowRefresh = true, ToolStripMenuItem insertBeforeMenuItem = null)
        {
            // Construction order matters: the grid, currency manager and form come first because
            // Rename, the menu and the column loop use them, and the adapter is assigned last so
            // its events are hooked only after setup.
            MyDataGridView = dgv;
            MyCurrencyManager = dgv.CurrencyManager();
            // The parent form must be a ConnectionForm; the cast throws for any other form.
            MyForm = (ConnectionForm)dgv.ParentForm();

            // This local shadows the field of the same name; the field's property is set just
            // below so that its Opening and Closed handlers are attached.
            ContextMenuStrip MyContextMenuStrip;
            if (dgv.ContextMenuStrip == null)
            {
                MyContextMenuStrip = new ContextMenuStrip();
                dgv.ContextMenuStrip = MyContextMenuStrip;
                MyContextMenuStrip.Name = Rename("ContextMenuStrip");
                MyForm.AttachDispose(MyContextMenuStrip);
            }
            MyContextMenuStrip = dgv.ContextMenuStrip;
            this.MyContextMenuStrip = MyContextMenuStrip; //call set

            int index;
            // Each edit item is inserted at the same index, so later inserts go above earlier
            // ones; the result at that index reads separator, Read Only, Delete, Reject Changes,
            // separator, and any missing item is skipped.
            if (mySqlDataAdapter != null)
            {
                index = MyContextMenuStrip.Items.Count;
                if (insertBeforeMenuItem != null)
                {
                    // The given item must already be in this menu, because its index becomes the
                    // insertion point.
                    index = MyContextMenuStrip.Items.IndexOf(insertBeforeMenuItem);
                }

                MyContextMenuStrip.Items.Insert(index, new ToolStripSeparator());
                // An item is created here only when the caller did not pass one and the adapter
                // has the command the item needs.
                if (rejectChangesToolStripMenuItem == null && mySqlDataAdapter.UpdateCommand != null)
                {
                    rejectChangesToolStripMenuItem = new ToolStripMenuItem("Reject Changes");
                    rejectChangesToolStripMenuItem.Name = Rename("RejectChangesToolStripMenuItem");
                    MyContextMenuStrip.Items.Insert(index, rejectChangesToolStripMenuItem);
                }
                if (deleteToolStripMenuItem == null && mySqlDataAdapter.DeleteCommand != null)
                {
                    deleteToolStripMenuItem = new ToolStripMenuItem("&Delete");
                    deleteToolStripMenuItem.Name = Rename("DeleteToolStripMenuItem");
                    MyContextMenuStrip.Items.Insert(index, deleteToolStripMenuItem);
                }
                if (readOnlyToolStripMenuItem == null && mySqlDataAdapter.UpdateCommand != null)
                {
                    readOnlyToolStripMenuItem = new ToolStripMenuItem("&Read Only");
                    readOnlyToolStripMenuItem.Name = Rename("ReadOnlyToolStripMenuItem");
                    MyContextMenuStrip.Items.Insert(index, readOnlyToolStripMenuItem);
                }
                MyContextMenuStrip.Items.Insert(index, new ToolStripSeparator());
            }

            // The caller's clear item goes to the very top with a separator; the find, frozen and
            // refresh items inserted at index 0 later end up above it.
            if (clearToolStripMenuItem != null)
            {
                MyContextMenuStrip.Items.Insert(0, new ToolStripSeparator());
                MyContextMenuStrip.Items.Insert(0, clearToolStripMenuItem);
            }

            // Rows can be added only when an adapter with an insert command was given; the value
            // is also reused by ReadOnlyChanged and ListChanged.
            AllowUserToAddRows = !(mySqlDataAdapter == null || mySqlDataAdapter.InsertCommand == null);
            dgv.AllowUserToAddRows = AllowUserToAddRows;

            // Grid handlers become active from here, so the column changes and the ReadOnly toggle
            // below already run them.
            WithEventsDataGridView = dgv;
            // The currency manager's list must be a DataView.
            _DataView = (DataView)MyCurrencyManager.List;

            bool ReadOnly = false;
            // Without a read-only toggle, an editable grid whose adapter cannot write anything is
            // forced read-only, and the column loop treats every column as read-only.
            if (readOnlyToolStripMenuItem == null && !dgv.ReadOnly)
            {
                if (mySqlDataAdapter == null ||
                (mySqlDataAdapter.UpdateCommand == null && mySqlDataAdapter.InsertCommand == null && mySqlDataAdapter.DeleteCommand == null))
                {
                    dgv.ReadOnly = true;
                    ReadOnly = true;
                }
            }

            if (readOnlyColumns == null)
            {
                this.ReadOnlyColumns = new HashSet<string>();
            }
            else
            {
                this.ReadOnlyColumns = new HashSet<string>(readOnlyColumns);
            }

            DataColumn dc = null;
            var BoldFont = new Font(dgv.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);

            Queue<DataGridViewTextBoxColumn> dgvtbcQueue = new Queue<DataGridViewTextBoxColumn>();
            DataGridViewButtonColumn dgvbc;
            Font NewFont;
            DataGridViewColumn clmn;
            // Every grid column is looked up in the table by its DataPropertyName and the result
            // is used without a null check, so each column is expected to be bound to an existing
            // table column.
            foreach (DataGridViewColumn clmn_loopVariable in dgv.Columns)
            {
                clmn = clmn_loopVariable;
                dc = DataGridView.CurrencyManager().DataView().Table.Columns[clmn.DataPropertyName];

                string DataType = dc.DataType.Name;

                // Alignment is only set where the designer left it NotSet: date columns that stay
                // read-only and TimeSpan columns are centered, types other than string, bool and
                // date right-aligned, and editable date columns are queued for replacement.
                switch (DataType)
                {
                    case "String":
                        break;
                    case "Boolean":
                        break;
                    case "DateTime":
                        if (dc.ReadOnly || ReadOnly)
                        {
                            if (clmn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
                            {
                                clmn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            }
                        }
                        else
                        {
                            // Replacement is deferred to a second loop because dgv.Columns cannot
                            // be changed while it is being enumerated.
                            dgvtbcQueue.Enqueue((DataGridViewTextBoxColumn)clmn);
                        }
                        break;
                    case "TimeSpan":
                        if (clmn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
                        {
                            clmn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                        break;
                    default:
                        if (clmn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
                        {
                            clmn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        break;
                }
                // A read-only data column without an expression is made writable so values can
                // still be assigned to it, but its name is recorded so the grid column is made
                // read-only when the grid becomes editable; expression columns stay read-only.
                if (dc.ReadOnly)
                {
                    if (dc.Expression == string.Empty)
                    {
                        dc.ReadOnly = false;
                    }
                    ReadOnlyColumns.Add(dc.ColumnName);
                }
                // Bold headers mark columns the user cannot edit.
                if (ReadOnly || ReadOnlyColumns.Contains(dc.ColumnName))
                {
                    clmn.HeaderCell.Style.Font = BoldFont;
                }
                //If Type Is CheckBox
                if (clmn is DataGridViewCheckBoxColumn)
                {
                    // Check-box columns get automatic sorting, and three states when the data
                    // column allows DBNull so a null shows as indeterminate.
                    if (clmn.SortMode != DataGridViewColumnSortMode.Automatic)
                    {
                        clmn.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    ((DataGridViewCheckBoxColumn)clmn).ThreeState = dc.AllowDBNull;
                }
            }

            // Each button column copies the header, name, binding, display index, header font,
            // read-only state and sort mode, is inserted at the old column's index and the old
            // column removed, so it takes the same place; the dictionary keeps the old column for
            // the indexer.
            foreach (DataGridViewTextBoxColumn dgvtbc in dgvtbcQueue)
            {
                dgvbc = new DataGridViewButtonColumn();
                dgvbc.HeaderText = dgvtbc.HeaderText;
                dgvbc.Name = dgvtbc.Name;
                dgvbc.DataPropertyName = dgvtbc.DataPropertyName;
                dgvbc.DisplayIndex = dgvtbc.DisplayIndex;
                dgvbc.HeaderCell.Style.Font = dgvtbc.HeaderCell.Style.Font;
                dgvbc.ReadOnly = dgvtbc.ReadOnly;
                dgvbc.SortMode = dgvtbc.SortMode;

                dgv.Columns.Insert(dgvtbc.Index, dgvbc);
                dgv.Columns.Remove(dgvtbc);

                DateDataGridViewColumnsDictionary[dgvtbc] = dgvbc;
            }
            dgvtbcQueue.Clear();

            // With a toggle item the grid's ReadOnly is flipped, so a grid designed as editable
            // starts read-only; ReadOnlyChanged runs here and sets the column read-only rules,
            // while the toggle item is not yet stored and so is not updated.
            if (readOnlyToolStripMenuItem != null)
            {
                dgv.ReadOnly = !dgv.ReadOnly;
            }
            if (foreignColumns != null)
            {
                ForeignColumns = foreignColumns;
                // Underlined headers mark columns whose values come through SelectForeignValue.
                NewFont = new Font(dgv.Font, FontStyle.Underline);
                foreach (DataGridViewColumn clmn_loopVariable in dgv.Columns)
                {
                    clmn = clmn_loopVariable;
                    if (foreignColumns.Contains(clmn.DataPropertyName))
                    {
                        clmn.HeaderCell.Style.Font = NewFont;
                    }
                }
            }
            // Inserting at index 0 in reverse order gives, from the top, Refresh when created,
            // Frozen, separator, Find, Find Next, Find Previous, separator, followed by anything
            // inserted earlier.
            MyContextMenuStrip.Items.Insert(0, new ToolStripSeparator());
            // Texts and images are copied from the main form's items; shortcut keys are copied
            // only while this grid has focus.
            FindPreviousToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.FindPreviousToolStripMenuItem.Text, FrameForm.MainForm.FindPreviousToolStripMenuItem.Image);
            FindPreviousToolStripMenuItem.Name = Rename("FindPreviousToolStripMenuItem");
            MyContextMenuStrip.Items.Insert(0, FindPreviousToolStripMenuItem);
            FindNextToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.FindNextToolStripMenuItem.Text, FrameForm.MainForm.FindNextToolStripMenuItem.Image);
            FindNextToolStripMenuItem.Name = Rename("FindNextToolStripMenuItem");
            MyContextMenuStrip.Items.Insert(0, FindNextToolStripMenuItem);
            FindToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.FindToolStripMenuItem.Text, FrameForm.MainForm.FindToolStripMenuItem.Image);
            FindToolStripMenuItem.Name = Rename("FindToolStripMenuItem");
            MyContextMenuStrip.Items.Insert(0, FindToolStripMenuItem);
            MyContextMenuStrip.Items.Insert(0, new ToolStripSeparator());
            FrozenToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.FrozenToolStripMenuItem.Text, FrameForm.MainForm.FrozenToolStripMenuItem.Image);
            FrozenToolStripMenuItem.Name = Rename("FrozenToolStripMenuItem");
            FrozenToolStripMenuItem.CheckOnClick = true;
            // Stays disabled until a column header is right clicked, since that click picks the
            // column to freeze.
            FrozenToolStripMenuItem.Enabled = false;
            MyContextMenuStrip.Items.Insert(0, FrozenToolStripMenuItem);

            if (allowRefresh && mySqlDataAdapter != null)
            {
                if (mySqlDataAdapter.SelectCommand != null)
                {
                    RefreshToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.RefreshToolStripMenuItem.Text, FrameForm.MainForm.RefreshToolStripMenuItem.Image);
                    RefreshToolStripMenuItem.Name = Rename("RefreshToolStripMenuItem");
                    MyContextMenuStrip.Items.Insert(0, RefreshToolStripMenuItem);
                }
            }

            if (clearToolStripMenuItem != null)
            {
                this.ClearToolStripMenuItem = clearToolStripMenuItem;
            }

            //If ReadOnlyToolStripMenuItem Is nothing it means that MyDataGridView.ReadOnly Is True and It Is completely readonly
            if (readOnlyToolStripMenuItem != null)
            {
                // The Checked state is copied from the main form's item and only follows this
                // grid's ReadOnly from the next ReadOnlyChanged.
                readOnlyToolStripMenuItem.Text = FrameForm.MainForm.ReadOnlyToolStripMenuItem.Text;
                readOnlyToolStripMenuItem.Checked = FrameForm.MainForm.ReadOnlyToolStripMenuItem.Checked;
                readOnlyToolStripMenuItem.Image = FrameForm.MainForm.ReadOnlyToolStripMenuItem.Image;
                this.ReadOnlyToolStripMenuItem = readOnlyToolStripMenuItem;
            }
            if (deleteToolStripMenuItem != null)
            {
                deleteToolStripMenuItem.Text = FrameForm.MainForm.DeleteToolStripMenuItem.Text;
                deleteToolStripMenuItem.Image = FrameForm.MainForm.DeleteToolStripMenuItem.Image;
                this.DeleteToolStripMenuItem = deleteToolStripMenuItem;
            }
            if (rejectChangesToolStripMenuItem != null)
            {
                rejectChangesToolStripMenuItem.Text = FrameForm.MainForm.RejectChangesToolStripMenuItem.Text;
                rejectChangesToolStripMenuItem.Image = FrameForm.MainForm.RejectChangesToolStripMenuItem.Image;
                this.RejectChangesToolStripMenuItem = rejectChangesToolStripMenuItem;
            }
            if (reportsToolStripMenuItem != null)
            {
                reportsToolStripMenuItem.Text = FrameForm.MainForm.ReportsTemplateToolStripMenuItem.Text;
                reportsToolStripMenuItem.Image = FrameForm.MainForm.ReportsTemplateToolStripMenuItem.Image;
                this.ReportsToolStripMenuItem = reportsToolStripMenuItem;
                // Each report sub-item gets the reports icon.
                foreach (ToolStripItem t in reportsToolStripMenuItem.DropDownItems)
                {
                    if (t is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)t).Image = reportsToolStripMenuItem.Image;
                    }
                }
            }
            // The lower part of the menu is appended in order: copy items, Value when a toggle
            // exists, Filter, Sort when there is more than one column, and Go To Last Error when a
            // toggle exists.
            MyContextMenuStrip.Items.Add(new ToolStripSeparator());
            CopyToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.CopyToolStripMenuItem.Text, FrameForm.MainForm.CopyToolStripMenuItem.Image);
            CopyToolStripMenuItem.Name = Rename("CopyToolStripMenuItem");
            MyContextMenuStrip.Items.Add(CopyToolStripMenuItem);
            CopyWithHeadersToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.CopyWithHeadersToolStripMenuItem.Text, FrameForm.MainForm.CopyWithHeadersToolStripMenuItem.Image);
            CopyWithHeadersToolStripMenuItem.Name = Rename("CopyWithHeadersToolStripMenuItem");
            MyContextMenuStrip.Items.Add(CopyWithHeadersToolStripMenuItem);

            if (readOnlyToolStripMenuItem != null)
            {
                MyContextMenuStrip.Items.Add(new ToolStripSeparator());
                ValueToolStripMenuItem = new ToolStripMenuItem(FrameForm.MainForm.ValueToolStripMenuItem.Text, FrameForm.MainForm.ValueToolStripMenuItem.Image);
                ValueToolStripMenuItem.Name = Rename("ValueToolStripMenuItem");
                MyContextMenuStrip.Items.Add(ValueToolStripMenuItem);
            }

            MyContextMenuStrip.Items.Add(new ToolStripSeparator());
            FilterToolStripMenuItem = new ToolStripMenuItem("&Filter");
            FilterToolStripMenuItem.Name = Rename("FilterToolStripMenuItem");
            MyContextMenuStrip.Items.Add(FilterToolStripMenuItem);

            if (dgv.ColumnCount > 1)
            {
                SortToolStripMenuItem = new ToolStripMenuItem("&Sort");
                SortToolStripMenuItem.Name = Rename("SortToolStripMenuItem");
                MyContextMenuStrip.Items.Add(SortToolStripMenuItem);
            }

            if (readOnlyToolStripMenuItem != null)
            {
                MyContextMenuStrip.Items.Add(new ToolStripSeparator());
                GoToLastErrorToolStripMenuItem = new ToolStripMenuItem("Go To Lasr Error");
                MyContextMenuStrip.Items.Add(GoToLastErrorToolStripMenuItem);
            }

            // Known parameters are filled once here, so every later Fill and save reuses these
            // values; the select command gets worker id, admin text and cookie, the update command
            // admin text and cookie, the delete command the cookie, and the insert command none.
            if (mySqlDataAdapter != null)
            {
                if (mySqlDataAdapter.SelectCommand != null)
                {
                    if (mySqlDataAdapter.SelectCommand.Parameters.Contains("@workerId"))
                    {
                        mySqlDataAdapter.SelectCommand.Parameters["@workerId"].Value = ApplicationEvents.WorkerId;
                    }

                    if (mySqlDataAdapter.SelectCommand.Parameters.Contains("@admin"))
                    {
                        mySqlDataAdapter.SelectCommand.Parameters["@admin"].Value = "Admin".Localizable();
                    }

                    if (mySqlDataAdapter.SelectCommand.Parameters.Contains("@cookie"))
                    {
                        mySqlDataAdapter.SelectCommand.Parameters["@cookie"].Value = ApplicationEvents.Cookie;
                    }
                }
                if (mySqlDataAdapter.UpdateCommand != null)
                {
                    if (mySqlDataAdapter.UpdateCommand.Parameters.Contains("@admin"))
                    {
                        mySqlDataAdapter.UpdateCommand.Parameters["@admin"].Value = "Admin".Localizable();
                    }
                    if (mySqlDataAdapter.UpdateCommand.Parameters.Contains("@cookie"))
                    {
                        mySqlDataAdapter.UpdateCommand.Parameters["@cookie"].Value = ApplicationEvents.Cookie;
                    }
                }
                if (mySqlDataAdapter.DeleteCommand != null)
                {
                    if (mySqlDataAdapter.DeleteCommand.Parameters.Contains("@cookie"))
                    {
                        mySqlDataAdapter.DeleteCommand.Parameters["@cookie"].Value = ApplicationEvents.Cookie;
                    }
                }

                // Without an adapter this property stays null, so the methods that use it without
                // a check, such as Fill, UpdateSelectedCells and UpdateCheckChanges, need an
                // adapter.
                MySqlDataAdapter = mySqlDataAdapter;
            }
        }

        #endregion //New And Subs

        #region Events

        private void WithEventsDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // While a cell is edited the form loses its cancel button, so Escape reaches the
            // editing control instead of clicking that button; the form's button must be a Button
            // for the cast to succeed.
            if (MyForm.CancelButton != null)
            {
                CancelButton = (Button)MyForm.CancelButton;
                MyForm.CancelButton = null;
            }
        }

        /// <summary>
        /// When a date button cell is clicked, then show date picker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void MyDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only an editable grid and row react, header clicks are ignored, and only button
            // columns, which are the replaced date columns, open the calendar.
            if (MyDataGridView.ReadOnly == false)
            {
                if (e.ColumnIndex == -1)
                {
                    return;
                }

                if (e.RowIndex == -1)
                {
                    return;
                }

                if (MyDataGridView.Rows[e.RowIndex].ReadOnly == false)
                {
                    if (!(MyDataGridView.Columns[e.ColumnIndex] is DataGridViewButtonColumn))
                    {
                        return;
                    }

                    // One calendar form is created per instance and reused for later clicks.
                    if (CalendarFormVar == null)
                    {
                        CalendarFormVar = new CalendarForm();
                    }

                    // A DBNull cell opens the calendar on today, any other value on that date.
                    if (Information.IsDBNull(MyDataGridView[e.ColumnIndex, e.RowIndex].Value))
                    {
                        CalendarFormVar.MyMonthCalendar.SetDate(DateTime.Now);
                    }
                    else
                    {
                        CalendarFormVar.MyMonthCalendar.SetDate(Conversions.ToDate(MyDataGridView[e.ColumnIndex, e.RowIndex].Value));
                    }

                    // Only OK writes the calendar's SelectionStart into the cell; cancelling
                    // leaves the value alone.
                    if (CalendarFormVar.ShowDialog(Form) == DialogResult.OK)
                    {
                        MyDataGridView[e.ColumnIndex, e.RowIndex].Value = CalendarFormVar.MyMonthCalendar.SelectionStart;
                    }
                }
            }
        }

        private void MyDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row header double click on a modal read-only grid with exactly one selected row
            // selects that row and closes the dialog.
            if (MyForm.Modal && MyDataGridView.ReadOnly && e.ColumnIndex == -1 && MyDataGridView.SelectedRows.Count == 1)
            {
                Select();
            }
            else if (MyDataGridView.ReadOnly == false && e.ColumnIndex != -1 && e.RowIndex != -1 && MyDataGridView.Rows[e.RowIndex].ReadOnly == false && DataGridView.CurrencyManager().DataView().Table.Columns[MyDataGridView.Columns[e.ColumnIndex].DataPropertyName].ReadOnly == false && MyDataGridView.Columns[e.ColumnIndex].ReadOnly)
            {
                // For a read-only grid column over a writable data column the column is made
                // writable just long enough to start an edit and let a SelectForeignValue handler
                // assign the value, then made read-only again.
                bool handled = false;
                MyDataGridView.Columns[e.ColumnIndex].ReadOnly = false;
                MyDataGridView.BeginEdit(false);
                if (SelectForeignValueEvent != null)
                {
                    SelectForeignValueEvent(e.ColumnIndex, ref handled, MyDataGridView.Columns[e.ColumnIndex].Name);
                }

                if (handled)
                {
                    //This is necessary For set IsCurrentRowDirty
                    MyDataGridView.NotifyCurrentCellDirty(true);
                    MyDataGridView.NotifyCurrentCellDirty(false);
                    //Need If localizing program? : Yes because for example MultiLocalisation changes else it is not necessary only for set IsCurrentRowDirty it is necessary
                    MyDataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                }
                else
                {
                    // When no handler picked a value and the row was not dirty, the empty edit is
                    // cancelled so the row does not look changed.
                    if (MyDataGridView.IsCurrentRowDirty == false)
                    {
                        MyDataGridView.CancelEdit();
                    }
                }
                MyDataGridView.Columns[e.ColumnIndex].ReadOnly = true;
            }
        }

        /// <summary>
        /// Restore the cancel button, clear empty errors of boolean cells and raise <see cref="CellEndEdit"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (CancelButton != null)
            {
                // Puts back the cancel button that CellBeginEdit took away.
                MyForm.CancelButton = CancelButton;
                CancelButton = null;
            }
            // Uses the current cell's column, not e.ColumnIndex, to find the data column.
            DataColumn dc = DataGridView.CurrencyManager().DataView().Table.Columns[MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].DataPropertyName];
            // Clears the error text set for a required bool cell once the cell has a value, so a
            // checked box no longer shows the empty error.
            if (dc != null && dc.DataType == typeof(bool) && !Information.IsDBNull(MyDataGridView.CurrentCell.Value) && MyDataGridView.CurrentCell.ErrorText == "Empty")
            {
                MyDataGridView.CurrentCell.ErrorText = string.Empty;
            }
            MyErrorProvider.Clear();
            if (CellEndEditEvent != null)
            {
                CellEndEditEvent(e.ColumnIndex, e.RowIndex);
            }
        }

        /// <summary>
        /// Trim decimal values of columns without format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void MyDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row header cells have index -1 and are skipped; unbound columns are skipped too.
            if (e.ColumnIndex < 0)
            {
                return;
            }

            string dataPropertyName = MyDataGridView.Columns[e.ColumnIndex].DataPropertyName;
            if (dataPropertyName != string.Empty)
            {
                Type type = DataGridView.CurrencyManager().DataView().Table.Columns[dataPropertyName].DataType;
                if (type == typeof(decimal))
                {
                    // Only decimal columns without a display format are passed through TrimNumber;
                    // formatted columns keep their format.
                    if (MyDataGridView.Columns[e.ColumnIndex].DefaultCellStyle.Format == string.Empty)
                    {
                        e.Value = Eltarel.Common.Common.TrimNumber(e.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Raise <see cref="MyDataGridView_CellValidating"/> with new value type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only a cell that was actually put in edit mode is checked; moving across cells
            // without editing skips validation.
            if (!MyDataGridView.IsCurrentCellInEditMode)
            {
                return;
            }
            bool cancel = e.Cancel;
            MyDataGridView_CellValidating(e.FormattedValue, e.ColumnIndex, ref cancel);
            e.Cancel = cancel;
        }

        /// <summary>
        /// Shared by grid validation and the editor's space key handling; it sets cancel from the
        /// data type checks, then also checks decimal precision against the save command's
        /// parameter.
        /// </summary>
        private void MyDataGridView_CellValidating(object formattedValue, int columnIndex, ref bool cancel)
        {
            DataColumn dc = DataGridView.CurrencyManager().DataView().Table.Columns[MyDataGridView.Columns[columnIndex].DataPropertyName];
            if (dc != null)
            {
                //Check that it is DB null or not and return result with ErrorMessage
                string ErrorMessage = string.Empty;
                Type type = dc.DataType;
                object newValue = null;

                if (type == typeof(decimal))
                {
                    // Empty required decimal gets Empty; empty optional decimal is passed to
                    // handlers as null; other text must parse in the current culture, so "abc"
                    // gives Incorrect format and "12.5" parses where the decimal separator is a
                    // point.
                    if (dc.AllowDBNull == false && Operators.ConditionalCompareObjectEqual(formattedValue, string.Empty, false))
                    {
                        ErrorMessage = "Empty".Localizable();
                    }
                    else if (Operators.ConditionalCompareObjectEqual(formattedValue, string.Empty, false))
                    {
                        if (CellValidatingEvent != null)
                        {
                            CellValidatingEvent(columnIndex, null, ref ErrorMessage);
                        }
                    }
                    else
                    {
                        decimal dec = default(decimal);

                        if (decimal.TryParse(Conversions.ToString(formattedValue), out dec))
                        {
                            if (CellValidatingEvent != null)
                            {
                                CellValidatingEvent(columnIndex, dec, ref ErrorMessage);
                            }
                            newValue = dec;
                        }
                        else
                        {
                            ErrorMessage = "Incorrect format".Localizable();
                        }
                    }
                    if (ErrorMessage != string.Empty)
                    {
                        // The icon sits at the left of the editor with negative padding, which
                        // places it inside the control.
                        MyErrorProvider.SetIconAlignment(MyDataGridView.EditingControl, ErrorIconAlignment.MiddleLeft);
                        MyErrorProvider.SetIconPadding(MyDataGridView.EditingControl, -15);
                        MyErrorProvider.SetError(MyDataGridView.EditingControl, ErrorMessage.Localizable());
                    }
                }
                else if (type == typeof(DateTime))
                {
                    DateTime dt = DateAndTime.Now;
                    // Empty text does not parse as a date and so also gets Incorrect format.
                    if (DateTime.TryParse(Conversions.ToString(formattedValue), out dt))
                    {
                        if (CellValidatingEvent != null)
                        {
                            CellValidatingEvent(columnIndex, dt, ref ErrorMessage);
                        }
                        newValue = dt;
                    }
                    else
                    {
                        ErrorMessage = "Incorrect format".Localizable();
                    }
                    if (ErrorMessage != string.Empty)
                    {
                        MyErrorProvider.SetIconAlignment(MyDataGridView.EditingControl, ErrorIconAlignment.MiddleRight);
                        MyErrorProvider.SetIconPadding(MyDataGridView.EditingControl, -15);
                        MyErrorProvider.SetError(MyDataGridView.EditingControl, ErrorMessage.Localizable());
                    }
                }
                else if (type == typeof(bool))
                {
                    //When is_empty column value is null after productTextBox controls value changed to nothing
                    if (!dc.AllowDBNull && Information.IsDBNull(MyDataGridView.CurrentCell.Value))
                    {
                        MyDataGridView.CurrentCell.ErrorText = "Empty".Localizable();
                        if (AfterCellValidatingEvent != null)
                        {
                            AfterCellValidatingEvent(columnIndex, newValue, ref cancel);
                        }
                        return;
                    }
                }

                // Any message cancels; when none, a stale cell error is cleared and
                // AfterCellValidating receives the parsed value, which is null for types other
                // than decimal and date.
                cancel = ErrorMessage != string.Empty;

                //If Not cancel then remove error
                if (cancel == false)
                {
                    if (MyDataGridView.CurrentCell.ErrorText != string.Empty)
                    {
                        MyDataGridView.CurrentCell.ErrorText = string.Empty;
                    }

                    if (AfterCellValidatingEvent != null)
                    {
                        AfterCellValidatingEvent(columnIndex, newValue, ref cancel);
                    }
                }
            }

            // The precision check takes the update command, or else the insert command, and looks
            // for a parameter named after the column's DataPropertyName with an @ in front.
            if(!cancel && SqlDataAdapter != null && formattedValue is string && ((string)formattedValue).Trim() != string.Empty)
            {
                SqlCommand CurrentCommand = null;
                if(SqlDataAdapter.UpdateCommand != null)
                {
                    CurrentCommand = SqlDataAdapter.UpdateCommand;
                }
                if (CurrentCommand == null && SqlDataAdapter.InsertCommand != null)
                {
                    CurrentCommand = SqlDataAdapter.InsertCommand;
                }
                if (CurrentCommand != null)
                {
                    string colName = DataGridView.Columns[columnIndex].DataPropertyName;
                    string parameterName = string.Format("@{0}", colName);
                    if (CurrentCommand.Parameters.Contains(parameterName))
                    {
                        SqlParameter param = CurrentCommand.Parameters[parameterName];
                        if (param.DbType == DbType.Decimal)
                        {
                            // Example: a parameter with precision 5 and scale 2 allows 3 integer
                            // digits; "1234.5" has 4 integer digits and "12.345" has scale 3, so
                            // both are rejected with a hint of the form [999.00] using the
                            // culture's decimal separator.
                            System.Data.SqlTypes.SqlDecimal sd = new System.Data.SqlTypes.SqlDecimal(Decimal.Parse(Convert.ToString(formattedValue)));
                            if (sd.Precision - sd.Scale > param.Precision - param.Scale || sd.Scale > param.Scale)
                            {
                                Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(Form, "Decimal precission scale missmatch. [{0}{2}{1}]".Localizable(new string('9', param.Precision - param.Scale), new string('0', param.Scale), Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator), "Error".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MyDataGridView validating and format datas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control is cast to a text box editor, so grid editors are expected to be
            // text boxes.
            MyTextBoxEditingControl = (DataGridViewTextBoxEditingControl)e.Control;

            //Check that editable column is decimalType or else then change MyNumericTextBox.TextBox = Nothing
            if (MyNumericTextBox.TextBox != null)
            {
                // The numeric helper is detached from the previous editor first so a non-numeric
                // column is not filtered.
                MyNumericTextBox.TextBox = null;
            }
            DataColumn dc = DataGridView.CurrencyManager().DataView().Table.Columns[MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].DataPropertyName];
            Type type = dc.DataType;
            // Decimal and signed integer columns (long, int, short, sbyte) get the numeric helper
            // with negatives allowed unless a handler says otherwise; other integer types get no
            // filtering.
            if (type == typeof(decimal))
            {
                MyNumericTextBox.IsNegative = true;
                if (InitializeNumericTextBoxEvent != null)
                {
                    InitializeNumericTextBoxEvent(MyDataGridView.CurrentCell.ColumnIndex, ref MyNumericTextBox.IsNegative);
                }
                MyNumericTextBox.TextBox = (TextBox)e.Control;
                MyNumericTextBox.IsDecimal = true;
            }
            else if (type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(sbyte))
            {
                MyNumericTextBox.IsNegative = true;
                if (InitializeNumericTextBoxEvent != null)
                {
                    InitializeNumericTextBoxEvent(MyDataGridView.CurrentCell.ColumnIndex, ref MyNumericTextBox.IsNegative);
                }
                MyNumericTextBox.TextBox = (TextBox)e.Control;
                MyNumericTextBox.IsDecimal = false;
            }
            else if (type == typeof(string) && dc.MaxLength != -1)
            {
                ((TextBox)e.Control).MaxLength = dc.MaxLength;
            }

            //This must be after MyTextBoxEditingControl.TextChanged
            if (e.CellStyle.Format != string.Empty)
            {
                // For formatted cells the editor shows TrimNumber of the raw value instead of the
                // formatted text.
                MyTextBoxEditingControl.Text = Eltarel.Common.Common.TrimNumber(MyDataGridView.CurrentCell.Value);
            }
        }

        /// <summary>
        /// Raised while enter to this <see cref="CustomizedDataGridViewDataAdapter"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_GotFocus(object sender, EventArgs e)
        {
            // An MDI child's Edit menu shows this grid's context menu as its drop-down while the
            // grid has focus; LostFocus hides it again.
            MDIChildForm m = MyForm as MDIChildForm;
            if (m != null)
            {
                m.EditToolStripMenuItem.DropDown = MyContextMenuStrip;
                m.EditToolStripMenuItem.Visible = true;
            }
            // Focused records which grid the static check-box menu handler should act on.
            Focused = this;
            // Shortcut keys are copied from the main form only while this grid has focus, so
            // BeforeProcessCmdKey matches keys for the focused grid only.
            FrozenToolStripMenuItem.ShortcutKeys = FrameForm.MainForm.FrozenToolStripMenuItem.ShortcutKeys;
            FindToolStripMenuItem.ShortcutKeys = FrameForm.MainForm.FindToolStripMenuItem.ShortcutKeys;
            FindNextToolStripMenuItem.ShortcutKeys = FrameForm.MainForm.FindNextToolStripMenuItem.ShortcutKeys;
            FindPreviousToolStripMenuItem.ShortcutKeys = FrameForm.MainForm.FindPreviousToolStripMenuItem.ShortcutKeys;
            if (RefreshToolStripMenuItem != null)
            {
                RefreshToolStripMenuItem.ShortcutKeys = FrameForm.MainForm.RefreshToolStripMenuItem.ShortcutKeys;
            }
        }

        /// <summary>
        /// Raised while exit from this <see cref="CustomizedDataGridViewDataAdapter"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_LostFocus(object sender, EventArgs e)
        {
            // Clearing the shortcut keys hands the shortcuts back to whichever grid gets focus
            // next.
            FrozenToolStripMenuItem.ShortcutKeys = Keys.None;
            FindToolStripMenuItem.ShortcutKeys = Keys.None;
            FindNextToolStripMenuItem.ShortcutKeys = Keys.None;
            FindPreviousToolStripMenuItem.ShortcutKeys = Keys.None;
            if (RefreshToolStripMenuItem != null)
            {
                RefreshToolStripMenuItem.ShortcutKeys = Keys.None;
            }
            MDIChildForm m = MyForm as MDIChildForm;
            if (m != null)
            {
                m.EditToolStripMenuItem.Visible = false;
                m.EditToolStripMenuItem.DropDown = null;
            }
            Focused = null;
        }

        /// <summary>
        /// Handles copy, escape, delete, enter, apps and space bar keys of the <see cref="DataGridView"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // The checks run in order and most stop further handling by returning or setting
            // Handled, so a key is used by the first matching case; Ctrl+C runs the Excel-based
            // copy.
            if (e.KeyCode == Keys.C && e.Control)
            {
                CopyToolStripMenuItem.PerformClick();
                e.Handled = true;
                return;
            }

            //Data row in error state. reject its changes 
            if (e.KeyCode == Keys.Escape && MyDataGridView.CurrentRow != null && MyDataGridView.CurrentRow.ErrorText != string.Empty)
            {
                // Escape on a row with an error discards its errors and changes; a detached row,
                // which was never added to the table, is only cleared.
                DataRowView.Row.ClearErrors();
                if (DataRowView.Row.RowState != DataRowState.Detached)
                {
                    DataRowView.Row.RejectChanges();
                }
                MyDataGridView.Refresh();
                return;
            }

            // Escape on a dirty row after a failed save clears the cell errors first and leaves
            // the row's values.
            if (!e.Handled && MyDataGridView.IsCurrentRowDirty && (e.KeyCode == Keys.Escape) && hasError)
            {
                Eltarel.Common.Common.ClearCellsErrorText(MyDataGridView);
                hasError = false;
                return;
            }

            if (!e.Handled && MyDataGridView.ReadOnly == false && MyDataGridView.CurrentCell != null && MyDataGridView.CurrentCell.ReadOnly == false && MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].ReadOnly == false && e.KeyCode == Keys.Delete && MyDataGridView.SelectedCells.Count == 1)
            {
                // Delete on a single editable cell starts an edit and empties the text box; the
                // value is committed only when the edit ends.
                MyDataGridView.BeginEdit(true);
                if (MyDataGridView.EditingControl is DataGridViewTextBoxEditingControl)
                {
                    MyTextBoxEditingControl.Text = string.Empty;
                }
                e.Handled = true;
                return;
            }

            // Enter on a modal read-only grid with one selected row selects it.
            if (!e.Handled && MyForm.Modal && e.KeyCode == Keys.Return && MyDataGridView.ReadOnly && MyDataGridView.SelectedRows.Count == 1)
            {
                Select();
                e.Handled = true;
                return;
            }

            // Enter on an editable grid with one selected cell offers SelectForeignValue; the grid
            // is repainted only when a handler handled it, and Enter is marked handled either way,
            // so the later checks skip it.
            if (!e.Handled && MyDataGridView.ReadOnly == false && (e.KeyCode == Keys.Return && MyDataGridView.SelectedCells.Count == 1))
            {
                if (SelectForeignValueEvent != null)
                {
                    bool Handled = e.Handled;
                    SelectForeignValueEvent(MyDataGridView.CurrentCell.ColumnIndex, ref Handled, MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].Name);
                    e.Handled = Handled;
                }
                if (e.Handled)
                {
                    MyDataGridView.Refresh();
                }
                e.Handled = true;
            }

            if (!e.Handled && e.KeyCode == Keys.Apps)
            {
                // Remembers that the menu was opened from the keyboard so find items are enabled
                // even without a current cell; Opening clears the flag.
                Apps = true;
                e.Handled = true;
            }

            // Escape is swallowed on an editable grid with one row.
            if (!e.Handled && MyDataGridView.ReadOnly == false && e.KeyCode == Keys.Escape && MyDataGridView.RowCount == 1)
            {
                e.Handled = true;
            }

            // This check ignores Handled: on a modal read-only grid Escape clicks the form's
            // cancel button, which must be set.
            if ( MyForm.Modal && MyDataGridView.ReadOnly && e.KeyCode == Keys.Escape)
            {
                MyForm.CancelButton.PerformClick();
                e.Handled = true;
            }

            // Delete with whole rows selected runs the delete item, which asks for confirmation.
            if (!e.Handled && MyDataGridView.ReadOnly == false && MyDataGridView.SelectedRows.Count > 0 && DeleteToolStripMenuItem != null && e.KeyCode == Keys.Delete)
            {
                DeleteToolStripMenuItem.PerformClick();
                e.Handled = true;
            }

            if (!e.Handled && e.KeyCode == Keys.Space && MyDataGridView.CurrentCell != null && MyDataGridView.CurrentCell.ReadOnly == true)
            {
                // Space on a read-only cell is handled by default; a SpaceBarPress handler can set
                // it back to false so the grid processes the key.
                e.Handled = true;
                if (SpaceBarPressEvent != null)
                {
                    bool hand = e.Handled;
                    SpaceBarPressEvent(MyDataGridView.CurrentCell.ColumnIndex, ref hand);
                    e.Handled = hand;
                }
            }
        }
        private void MyTextBoxEditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Space)
            {
                // Starting cancel at true means a typed space is left alone unless a
                // BeforeSpaceBarPress handler explicitly allows the special handling.
                bool cancel = true;

                if (BeforeSpaceBarPressEvent != null)
                {
                    BeforeSpaceBarPressEvent(ref cancel);
                }
                if (cancel)
                {
                    return;
                }

                // The editor text is validated with the same rules as grid validation before the
                // edit is ended, so an invalid value keeps the editor open.
                MyDataGridView_CellValidating(MyTextBoxEditingControl.Text, MyDataGridView.CurrentCell.ColumnIndex, ref cancel);
                if (cancel)
                {
                    return;
                }

                MyDataGridView.EndEdit();

                if (SpaceBarPressEvent != null)
                {
                    // The handler's Handled answer decides whether the space character itself
                    // still reaches the editor.
                    bool Handled = e.Handled;
                    SpaceBarPressEvent(MyDataGridView.CurrentCell.ColumnIndex, ref Handled);
                    e.Handled = Handled;
                }
            }
        }

        /// <summary>
        /// Clear Errors if user want to exit 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyTextBoxEditingControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Escape with a pending save error clears cell errors; arrow keys turn whitespace-only
            // text into empty text before the grid leaves the cell.
            if ((e.KeyCode == Keys.Escape) && MyDataGridView.IsCurrentRowDirty && hasError)
            {
                Eltarel.Common.Common.ClearCellsErrorText(MyDataGridView);
                hasError = false;
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    CheckEmptyString();
                    break;
            }
        }

        private void MyTextBoxEditingControl_Validated(object sender, EventArgs e)
        {
            CheckEmptyString();
        }

        private void CheckEmptyString()
        {
            // Example: "   " becomes "", so validation treats it as empty rather than as an
            // unparsable value.
            if (MyTextBoxEditingControl.Text.Trim() == string.Empty && MyTextBoxEditingControl.Text != string.Empty)
            {
                MyTextBoxEditingControl.Text = string.Empty;
            }
        }

        /// <summary>
        /// Raise event of validate.Use by <see cref="Update()"/>
        /// </summary>
        /// <returns></returns>
        public bool RowValidate()
        {
            // Runs the same checks as the grid's row validation for the current cell's row and
            // returns true when the row may be left; a current cell must exist.
            DataGridViewCellCancelEventArgs e = new DataGridViewCellCancelEventArgs(MyDataGridView.CurrentCell.ColumnIndex, MyDataGridView.CurrentCell.RowIndex);
            MyDataGridView_RowValidating(MyDataGridView, e);
            return !e.Cancel;
        }

        private void MyDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click activates this form if it is not the active MDI child and focuses the
            // grid unless a cell is being edited, so GotFocus sets Focused and the shortcuts
            // before the menu opens.
            if (e.Button == MouseButtons.Right)
            {
                if (((Form)FrameForm.MainForm).ActiveMdiChild != MyForm)
                {
                    MyForm.Activate();
                }
                if (!MyDataGridView.Focused && !MyDataGridView.IsCurrentCellInEditMode)
                {
                    MyDataGridView.Focus();
                }
                // Stored in a static field, so it reflects the last right click on any grid.
                MyHitTestInfo = DataGridView.HitTest(e.X, e.Y);
            }
        }

        /// <summary>
        /// Show Select ContextMenuItem in MyContextMenuStrip
        /// and make reset column width
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Keeps the toggle's check mark in step with the grid.
            if (ReadOnlyToolStripMenuItem != null)
            {
                ReadOnlyToolStripMenuItem.Checked = MyDataGridView.ReadOnly;
            }

            if (AllowUserToAddRows)
            {
                // A pending new row is cancelled before adding is switched off; the filter rule is
                // then reapplied through ListChanged, whose arguments are not used.
                if (MyDataGridView.CurrentRow != null && MyDataGridView.CurrentRow.IsNewRow)
                {
                    MyDataGridView.CancelEdit();
                }

                MyDataGridView.AllowUserToAddRows = !MyDataGridView.ReadOnly;
                _DataView_ListChanged(null, null);
            }
            if (MyDataGridView.ReadOnly == false)
            {
                // On becoming editable, columns over read-only data columns, foreign columns and
                // listed read-only columns are made read-only; the continue leaves every other
                // column's ReadOnly as it was.
                foreach (DataGridViewColumn dgvc in MyDataGridView.Columns)
                {
                    if (dgvc.DataPropertyName != string.Empty)
                    {
                        if (DataGridView.CurrencyManager().DataView().Table.Columns[dgvc.DataPropertyName].ReadOnly == true)
                        {
                            dgvc.ReadOnly = true;
                            continue;
                        }
                    }

                    if (!(ForeignColumns != null && ForeignColumns.Contains(dgvc.DataPropertyName)) && !ReadOnlyColumns.Contains(dgvc.DataPropertyName))
                    {
                        continue;
                    }

                    dgvc.ReadOnly = true;
                }
            }
            if (MyDataGridView.CurrentRow != null)
            {
                // The old-date rule is applied to the current row because RowEnter will not fire
                // for it.
                SetOldDateRowReadOnlyState(MyDataGridView.CurrentRow.Index);
            }
        }

        /// <summary>
        /// Scroll when entering the row below the visible area and make old date rows read only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Example: with row 10 the first displayed and 5 rows fully displayed, entering row 15
            // posts message 1, which Posted handles by scrolling one row down.
            if (e.RowIndex == MyDataGridView.FirstDisplayedScrollingRowIndex + MyDataGridView.DisplayedRowCount(false))
            {
                PostMessage.Post(this, 1, null);
            }
            SetOldDateRowReadOnlyState(e.RowIndex);
        }

        private void SetOldDateRowReadOnlyState(int rowIndex)
        {
            // Applies only to an editable grid when neither the static nor the per-instance switch
            // allows old rows, and only to a row not yet read-only; a row made read-only here is
            // not reset by this method.
            if (!MyDataGridView.ReadOnly && !AllowEditOldDateRows && !AllowEditOldDateRowsForThis)
            {
                DataGridViewRow dgvr = MyDataGridView.Rows[rowIndex];
                if (!dgvr.ReadOnly)
                {
                    // The date column list is built on the first call and reused, so columns added
                    // afterwards are not checked.
                    if (DateColumns == null)
                    {
                        DateColumns = new Queue<DataGridViewColumn>();
                        foreach (DataGridViewColumn c in MyDataGridView.Columns)
                        {
                            if (MyDataGridView.CurrencyManager().DataView().Table.Columns[c.DataPropertyName].DataType == typeof(DateTime))
                            {
                                DateColumns.Enqueue(c);
                            }
                        }
                    }
                    object cellValue = null;
                    foreach (DataGridViewColumn c in DateColumns)
                    {
                        cellValue = dgvr.Cells[c.Index].Value;
                        if (cellValue != null && !Information.IsDBNull(cellValue))
                        {
                            DateTime dt = Conversions.ToDate(cellValue);
                            // Only the date part is compared, so any non-null date on another day
                            // than the application date makes the whole row read-only, whatever
                            // the time.
                            if (!dt.Date.Equals(FrameForm.MainForm.ApplicationDate))
                            {
                                dgvr.ReadOnly = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Manual Run Select Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void SelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Select();
        }

        /// <summary>
        /// Close this <see cref="MDIChildForm"/>
        /// </summary>
        private void Select()
        {
            // The chosen row is stored on an MDI child form before Selecting runs, so handlers can
            // read it.
            MDIChildForm m = MyForm as MDIChildForm;
            if (m != null)
            {
                m.SelectedDataRowView = DataRowView;
            }
            bool cancel = false;
            if (SelectingEvent != null)
            {
                SelectingEvent(this, ref cancel);
            }
            if (!cancel)
            {
                // Setting DialogResult on a modal form closes it.
                MyForm.DialogResult = DialogResult.OK;
                if (SelectedEvent != null)
                {
                    SelectedEvent();
                }
            }
        }

        private void MyForm_AfterReadProfiles()
        {
            // After saved layouts are read, a frozen column checks the Frozen item; checking it
            // raises CheckedChanged, which freezes the column at FrozenColumnIndex.
            foreach(DataGridViewColumn dgvColumn in MyDataGridView.Columns)
            {
                if(dgvColumn.Frozen)
                {
                    FrozenToolStripMenuItem.Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Fill data by data adapter
        /// </summary>
        /// <param name="e"></param>
        private void MyForm_AfterShown(EventArgs e)
        {
            // Fill clears FillFirstTime, so this fills only on the first show and only when an
            // adapter with a select command exists.
            if (FillFirstTime && MySqlDataAdapter != null && MySqlDataAdapter.SelectCommand != null)
            {
                Fill();
            }
        }

        private void MyForm_BeforeProcessCmdKey(ref Message msg, Keys keyData, System.ComponentModel.CancelEventArgs e)
        {
            // Shortcut keys are set only while this grid has focus, so other grids ignore the key.
            if (FrozenToolStripMenuItem.ShortcutKeys != Keys.None)
            {
                ToolStripMenuItem menu = null;
                if (keyData == FrozenToolStripMenuItem.ShortcutKeys)
                {
                    menu = FrozenToolStripMenuItem;
                }
                else if (keyData == FindToolStripMenuItem.ShortcutKeys)
                {
                    menu = FindToolStripMenuItem;
                }
                else if (keyData == FindNextToolStripMenuItem.ShortcutKeys)
                {
                    menu = FindNextToolStripMenuItem;
                }
                else if (keyData == FindPreviousToolStripMenuItem.ShortcutKeys)
                {
                    menu = FindPreviousToolStripMenuItem;
                }
                else if (RefreshToolStripMenuItem != null && keyData == RefreshToolStripMenuItem.ShortcutKeys)
                {
                    menu = RefreshToolStripMenuItem;
                }

                // Opening is run to recompute item states, then e.Cancel is set when the matched
                // item is disabled; Opening also clears the Apps flag.
                if (menu != null)
                {
                    MyContextMenuStrip_Opening(MyContextMenuStrip, e);
                    e.Cancel = !menu.Enabled;
                }
            }
        }

        private void MyForm_Load(object sender, EventArgs e)
        {
            // A modal form gets a Select item and separator at the top, copied from the main
            // form's item; a non-modal form loses any Select item, and separator visibility is
            // then adjusted.
            if (MyForm.Modal)
            {
                if (SelectToolStripMenuItem == null)
                {
                    MyContextMenuStrip.Items.Insert(0, new ToolStripSeparator());
                    SelectToolStripMenuItem = new ToolStripMenuItem("&Select");
                    SelectToolStripMenuItem.Name = Rename("SelectToolStripMenuItem");
                    MyContextMenuStrip.Items.Insert(0, SelectToolStripMenuItem);
                    SelectToolStripMenuItem.Text = FrameForm.MainForm.SelectToolStripMenuItem.Text;
                    SelectToolStripMenuItem.Image = FrameForm.MainForm.SelectToolStripMenuItem.Image;
                    SelectToolStripMenuItem.Font = FrameForm.MainForm.SelectToolStripMenuItem.Font;
                    Eltarel.Common.Common.AdjustMenuSeparatorsVisibility(MyContextMenuStrip.Items);
                }
            }
            else
            {
                if (SelectToolStripMenuItem != null)
                {
                    MyContextMenuStrip.Items.Remove(SelectToolStripMenuItem);
                    SelectToolStripMenuItem = null;
                    Eltarel.Common.Common.AdjustMenuSeparatorsVisibility(MyContextMenuStrip.Items);
                }
            }
        }

        /// <summary>
        /// Recheck find enablity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void MyContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Find items are enabled again so their shortcuts work while the menu is closed, and
            // Frozen is disabled until the next header right click.
            FindToolStripMenuItem.Enabled = true;
            FindNextToolStripMenuItem.Enabled = true;
            FindPreviousToolStripMenuItem.Enabled = true;
            FrozenToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enable or check the items of <see cref="MyContextMenuStrip"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void MyContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // A checked Frozen item stays enabled so the user can unfreeze.
            FrozenToolStripMenuItem.Enabled = FrozenToolStripMenuItem.Enabled || FrozenToolStripMenuItem.Checked;
            FindToolStripMenuItem.Enabled = CheckFindForEnable();
            FindNextToolStripMenuItem.Enabled = CheckFindNextForEnable();
            FindPreviousToolStripMenuItem.Enabled = CheckFindPreviousForEnable();
            if (SelectToolStripMenuItem != null)
            {
                // Select needs a read-only grid with exactly one selected row that is also the
                // current row.
                SelectToolStripMenuItem.Enabled = MyDataGridView.ReadOnly && MyDataGridView.SelectedRows.Count == 1 && MyDataGridView.CurrentRow.Selected;
            }
            if (DeleteToolStripMenuItem != null)
            {
                DeleteToolStripMenuItem.Enabled = !MyDataGridView.ReadOnly && MyDataGridView.SelectedRows.Count > 0;
            }
            if (RejectChangesToolStripMenuItem != null)
            {
                // Reject Changes needs a single selected current row that carries an error.
                RejectChangesToolStripMenuItem.Enabled = MyDataGridView.SelectedRows.Count == 1 && MyDataGridView.CurrentRow.Selected && MyDataGridView.CurrentRow.ErrorText != string.Empty;
            }
            if (ReportsToolStripMenuItem != null)
            {
                ReportsToolStripMenuItem.Enabled = MyDataGridView.RowCount > 0;
            }

            CopyToolStripMenuItem.Enabled = MyDataGridView.CurrentCell != null;
            CopyWithHeadersToolStripMenuItem.Enabled = MyDataGridView.CurrentCell != null;
            if (ValueToolStripMenuItem != null)
            {
                // Value needs an editable grid, more than one selected cell and a last right click
                // on a cell.
                ValueToolStripMenuItem.Enabled = !DataGridView.ReadOnly && DataGridView.SelectedCells.Count > 1 && MyHitTestInfo != null && MyHitTestInfo.Type == DataGridViewHitTestType.Cell;
            }
            // Filter and Sort are shown checked while the view has a row filter or sort.
            FilterToolStripMenuItem.Checked = MyDataGridView.CurrencyManager().DataView().RowFilter != string.Empty;
            if (SortToolStripMenuItem != null)
            {
                SortToolStripMenuItem.Checked = MyDataGridView.CurrencyManager().DataView().Sort != string.Empty;
            }
            if (GoToLastErrorToolStripMenuItem != null)
            {
                GoToLastErrorToolStripMenuItem.Enabled = LastUpdatedDataRow != null;
            }
            if (ClearToolStripMenuItem != null)
            {
                if (MyDataGridView.CurrentCell == null)
                {
                    ClearToolStripMenuItem.Enabled = false;
                }
                else
                {
                    string dataPropertyName = MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].DataPropertyName;
                    // ForeignColumns is used without a null check, so a clear item needs foreign
                    // columns; it is enabled on an editable grid for a foreign column that allows
                    // DBNull.
                    ClearToolStripMenuItem.Enabled = !MyDataGridView.ReadOnly && ForeignColumns.Contains(dataPropertyName) && DataGridView.CurrencyManager().DataView().Table.Columns[dataPropertyName].AllowDBNull;
                }
            }
            Apps = false;
        }

        /// <summary>
        /// Reset <see cref="MyDataGridView.ReadOnly"/> and if read only then remove empty current row
        /// </summary>
        private void ReadOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switching from editable to read-only first validates the dirty row and stops if a
            // required cell is empty, then saves a pending edited row; the grid edit is cancelled
            // even if saving throws.
            if (MyDataGridView.ReadOnly == false)
            {
                if (!RowValidating())
                {
                    return;
                }
                if (EditedDataRowView != null)
                {
                    try
                    {
                        if (EditedDataRowView.IsEdit)
                        {
                            EditedDataRowView.EndEdit();
                        }
                        RowValidated();
                    }
                    finally
                    {
                        MyDataGridView.CancelEdit();
                    }
                }
            }
            MyDataGridView.ReadOnly = !MyDataGridView.ReadOnly;
            // After the switch, a grid showing no rows while the currency manager still has a
            // current item removes that item from the list.
            if (DataGridView.RowCount == 0 && MyDataGridView.CurrencyManager().Count > 0 && MyDataGridView.CurrencyManager().DataRowView() != null)
            {
                MyDataGridView.CurrencyManager().List.Remove(DataGridView.CurrencyManager().DataRowView());
            }
        }

        /// <summary>
        /// Delete selected rows from database
        /// If can not commit all transaction then roll back all of them and show error
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default button is No, so Enter alone does not delete.
            DialogResult res = Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(MyForm, "Are You sure to delete?".Localizable(), BaseForm.HookClick.MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res == DialogResult.Yes)
            {
                // When the current row is the new row, the current cell moves up one row first, so
                // a row must exist above it.
                if (MyDataGridView.CurrentRow.IsNewRow)
                {
                    MyDataGridView.CurrentCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, MyDataGridView.CurrentCell.RowIndex - 1];
                }
                Queue<DataRow> DRQ = new Queue<DataRow>();
                DataRowView drv = null;
                // Grid handlers are off while rows are deleted, so row validation and
                // save-on-leave do not run for each deletion.
                using (DisableDataGridView)
                {
                    foreach (DataGridViewRow r in MyDataGridView.SelectedRows)
                    {
                        if (r.IsNewRow)
                        {
                            continue;
                        }
                        drv = r.DataRowView();
                        DRQ.Enqueue(drv.Row);
                        drv.Delete();
                    }
                }

                // All deletions are saved in one Update call; on failure the first queued row with
                // errors is remembered and message 0 is posted so Posted moves the grid to it.
                if (Update(DRQ.ToArray()))
                {
                    LastUpdatedDataRow = null;
                }
                else
                {
                    foreach (DataRow dr in DRQ)
                    {
                        if (dr.HasErrors)
                        {
                            LastUpdatedDataRow = dr;
                            PostMessage.Post(this, 0, null);
                            break;
                        }
                    }
                }
                DRQ.Clear();
                if (RowsDeletedEvent != null)
                {
                    RowsDeletedEvent();
                }
            }
        }

        private void RejectChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow dr = DataRowView.Row;
            // RejectChanges removes an added row from the table and restores a modified one;
            // deleted and detached rows are left alone.
            switch (dr.RowState)
            {
                case DataRowState.Added:
                    dr.RejectChanges();
                    break;
                case DataRowState.Modified:
                    dr.RejectChanges();
                    dr.RowError = string.Empty;
                    MyDataGridView.Refresh();
                    break;
                case DataRowState.Unchanged:
                    dr.RowError = string.Empty;
                    MyDataGridView.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Copy selected cells to clipboard in simple mode headers not included
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clipboard mode set here is read by Copy to decide whether headers are included.
            MyDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            Copy();
        }

        /// <summary>
        /// Copy selected cells to clipboard with headers included
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyWithHeadersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            Copy();
        }

        /// <summary>
        /// Shows ValueForm for entering datas to selected cell in each row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The target column comes from the last right-click hit test, not from the current
            // cell.
            DataColumn dc;
            var clmn = DataGridView.Columns[MyDataGridView[MyHitTestInfo.ColumnIndex, MyHitTestInfo.RowIndex].ColumnIndex];
            dc = DataGridView.CurrencyManager().DataView().Table.Columns[clmn.DataPropertyName];
            if (clmn is DataGridViewCheckBoxColumn)
            {
                using (CheckBoxForm CBF = new CheckBoxForm())
                {
                    // Three states are offered only when the data column allows DBNull, starting
                    // indeterminate; otherwise the box starts unchecked.
                    CBF.ValueCheckBox.ThreeState = dc.AllowDBNull;
                    if (CBF.ValueCheckBox.ThreeState)
                    {
                        CBF.ValueCheckBox.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        CBF.ValueCheckBox.Checked = false;
                    }

                    if (CBF.ShowDialog(Form) == DialogResult.OK)
                    {
                        object value = null;
                        switch (CBF.ValueCheckBox.CheckState)
                        {
                            case CheckState.Checked:
                                value = true;
                                break;
                            case CheckState.Unchecked:
                                value = false;
                                break;
                            case CheckState.Indeterminate:
                                //use to dbNull.Value. using nothing meas it is not important
                                value = DBNull.Value;
                                break;
                        }
                        UpdateSelectedCells(value, true);
                    }
                }
            }
            else
            {
                // Date columns get no dialog, so the Value item does nothing for them.
                if (dc.DataType != typeof(DateTime))
                {
                    using (TextBoxForm TBF = new TextBoxForm())
                    {
                        // Strings are edited left-aligned and other types right-aligned.
                        if(dc.DataType == typeof(string))
                        {
                            TBF.ValueTextBox.TextAlign = HorizontalAlignment.Left;
                        }
                        else
                        {
                            TBF.ValueTextBox.TextAlign = HorizontalAlignment.Right;
                        }
                        if (TBF.ShowDialog(Form) == DialogResult.OK)
                        {
                            object value;
                            //allow db null and entered value is empty then use db null
                            if (dc.AllowDBNull && TBF.ValueTextBox.Text.Trim() == string.Empty)
                            {
                                value = DBNull.Value;
                            }
                            else
                            {
                                value = TBF.ValueTextBox.Text;
                            }
                            // Blank text in a column allowing DBNull becomes DBNull; anything else
                            // is passed on as text for the row to convert on assignment.
                            UpdateSelectedCells(value, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy selected range to excel, shows as excel and fill clipboard
        /// </summary>
        /// <remarks>
        /// Prepare the rectangular range of individually selected cells to send to Excel
        /// Cannot copy requests maintaining column order so we build the excel grid so that it maintains the DataGridView column order, 
        /// then always specify the x offset from the corner as the column's displayed index in the Excel paste.  When column order is changed, 
        /// regardless of individually selected cells or entire columns, this preserves the correct association to the DataGridView column.
        /// This shifted correctly anyway when columns were moved with entire columns selected.
        /// </remarks>
        private void Copy()
        {
            //A bit overkill, but it makes sure that the wait cursor is removed no matter what.

            int i;

            // Builds a two-dimensional array of the selected cells in display order, writes it to
            // a hidden Excel worksheet and copies that range, so the clipboard gets Excel's
            // format; any failure disposes the Excel application without showing an error.
            string[] s;
            object[,] o;

            int[] DisplayedColumnIndex;
            List<int> ShownColumnsWithOrder;
            Dictionary<int, int> VisibleColumnQuickReference;
            bool ClipboardCopyModeIncludeHeaders;
            int ImaginaryColIndexToAddForStartCut;
            int ImaginaryRowIndexToAddForHeaders;

            int RowIndexMinimum;
            int RowIndexMaximum;
            int ColIndexMinimumOrderedByShown;
            int ColIndexMaximumOrderedByShown;
            string[] DateTimeAlreadySetAs;

            using (WaitCursorHelper wc = WaitCursor())
            {
                //Headers are included when ClipboardCopyMode is EnableAlwaysIncludeHeaderText
                ClipboardCopyModeIncludeHeaders = MyDataGridView.ClipboardCopyMode == DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

                //This stores the index of the Column, ordered by DisplayIndex
                DisplayedColumnIndex = new int[MyDataGridView.Columns.Count - 1 + 1];
                // DisplayedColumnIndex maps a display position to column index plus one, with 0
                // for hidden columns; example: A (index 0, display 2), hidden B (index 1, display
                // 0) and C (index 2, display 1) give [0, 3, 1], then the shown list [2, 0] and the
                // lookup {2:0, 0:1}.
                int iColumnCount = MyDataGridView.Columns.Count;
                for (i = 0; i <= iColumnCount - 1; i++)
                {
                    DataGridViewColumn dgvc = MyDataGridView.Columns[i];
                    if (dgvc.Visible)
                    {
                        DisplayedColumnIndex[dgvc.DisplayIndex] = i + 1;
                    }
                }

                //Build the list of visible columns ordered as they are displayed
                ShownColumnsWithOrder = new List<int>(MyDataGridView.Columns.Count);
                int[] displayedColumnIndex = DisplayedColumnIndex;
                int displayedColumnIndexLength = displayedColumnIndex.Length;
                for (int index = 0; index < displayedColumnIndexLength; index++)
                {
                    i = displayedColumnIndex[index];
                    if (i != 0)
                    {
                        ShownColumnsWithOrder.Add(i - 1);
                    }
                }

                //Get the Index of the shown columns that is in the display order, 
                VisibleColumnQuickReference = new Dictionary<int, int>(ShownColumnsWithOrder.Count);
                int iMax = ShownColumnsWithOrder.Count - 1;
                for (i = 0; i <= iMax; i++)
                {
                    VisibleColumnQuickReference[ShownColumnsWithOrder[i]] = i;
                }

                //Find the region that is selected and fill it
                RowIndexMinimum = -1;
                RowIndexMaximum = -1;
                ColIndexMinimumOrderedByShown = -1;
                ColIndexMaximumOrderedByShown = -1;

                //Find the region the cells selected
                foreach (DataGridViewCell currentCell in MyDataGridView.SelectedCells)
                {
                    if (VisibleColumnQuickReference.ContainsKey(currentCell.ColumnIndex))
                    {
                        if (RowIndexMinimum == -1 || RowIndexMinimum > currentCell.RowIndex)
                        {
                            RowIndexMinimum = currentCell.RowIndex;
                        }
                        if (RowIndexMaximum == -1 || RowIndexMaximum < currentCell.RowIndex)
                        {
                            RowIndexMaximum = currentCell.RowIndex;
                        }
                        ImaginaryColIndexToAddForStartCut = VisibleColumnQuickReference[currentCell.ColumnIndex];
                        if (ColIndexMinimumOrderedByShown == -1 || ColIndexMinimumOrderedByShown > ImaginaryColIndexToAddForStartCut)
                        {
                            ColIndexMinimumOrderedByShown = ImaginaryColIndexToAddForStartCut;
                        }
                        if (ColIndexMaximumOrderedByShown == -1 || ColIndexMaximumOrderedByShown < ImaginaryColIndexToAddForStartCut)
                        {
                            ColIndexMaximumOrderedByShown = ImaginaryColIndexToAddForStartCut;
                        }
                    }
                }

                //Copy the header texts
                s = new string[ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1];
                // Holds per output column the current culture's short date pattern when any
                // selected cell in it holds a DateTime; it is read before the culture is switched,
                // so the user's pattern is used.
                DateTimeAlreadySetAs = new string[ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1];

                //Create the object array, which is setup so that it read for Excel
                o = new object[RowIndexMaximum - RowIndexMinimum + 1, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1];

                //Work through the selected cells
                foreach (DataGridViewCell currentCell in MyDataGridView.SelectedCells)
                {
                    if (VisibleColumnQuickReference.ContainsKey(currentCell.ColumnIndex))
                    {
                        checked
                        {
                            //dd the value
                            o[currentCell.RowIndex - RowIndexMinimum, VisibleColumnQuickReference[currentCell.ColumnIndex] - ColIndexMinimumOrderedByShown] = currentCell.Value;
                        }
                        //Get the texts
                        ImaginaryRowIndexToAddForHeaders = VisibleColumnQuickReference[currentCell.ColumnIndex] - ColIndexMinimumOrderedByShown;
                        // Each header is taken from the first selected cell found in that column.
                        if (ClipboardCopyModeIncludeHeaders && string.IsNullOrEmpty(s[ImaginaryRowIndexToAddForHeaders]))
                        {
                            s[ImaginaryRowIndexToAddForHeaders] = MyDataGridView.Columns[currentCell.ColumnIndex].HeaderText;
                        }
                        if (string.IsNullOrEmpty(DateTimeAlreadySetAs[ImaginaryRowIndexToAddForHeaders]) && currentCell.Value is DateTime)
                        {
                            DateTimeAlreadySetAs[ImaginaryRowIndexToAddForHeaders] = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        }
                    }
                }

                // Captured only on the first call; later calls restore to that same culture.
                if (OriginalCulture == null)
                {
                    OriginalCulture = Thread.CurrentThread.CurrentCulture;
                }
                try
                {
                    Microsoft.Office.Interop.Excel.Worksheet ws = null;
                    try
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        // Excel is started once, hidden and with alerts off, with one blank
                        // workbook; later calls reuse its first sheet and clear its used range.
                        if(App == null)
                        {
                            App = new Microsoft.Office.Interop.Excel.ApplicationClass();
                            App.Visible = false;
                            App.DisplayAlerts = false;
                            //Create Blank Excel
                            App.Workbooks.Add();
                        }

                        ws = (Microsoft.Office.Interop.Excel.Worksheet)App.Workbooks[1].Worksheets[1];
                        ws.UsedRange.Delete();

                        int DateTimeAlreadySetAsUpperBound = DateTimeAlreadySetAs.Count() - 1;

                        for (i = 0; i <= DateTimeAlreadySetAsUpperBound; i++)
                        {
                            if (!string.IsNullOrEmpty(DateTimeAlreadySetAs[i]))
                            {
                                // Date columns get the whole Excel column formatted with the
                                // stored pattern before values are written.
                                ws.get_Range("A1").get_Offset(Missing.Value, i).EntireColumn.NumberFormat = DateTimeAlreadySetAs[i];
                            }
                        }
                        //Finally copy the used range
                        if (ClipboardCopyModeIncludeHeaders)
                        {
                            // With headers, row 1 holds the header texts, data starts at A2, and
                            // the copied range is one row taller; e.g. grid rows 4 to 6 give three
                            // data rows and a four-row copy.
                            ws.get_Range("A1").get_Resize(Missing.Value, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1).Value2 = s;
                            ws.get_Range("A2").get_Resize(RowIndexMaximum - RowIndexMinimum + 1, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1).Value2 = o;
                            ws.get_Range("A1").get_Resize(RowIndexMaximum - RowIndexMinimum + 2, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1).Copy();
                        }
                        else
                        {
                            ws.get_Range("A1").get_Resize(RowIndexMaximum - RowIndexMinimum + 1, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1).Value2 = o;
                            ws.get_Range("A1").get_Resize(RowIndexMaximum - RowIndexMinimum + 1, ColIndexMaximumOrderedByShown - ColIndexMinimumOrderedByShown + 1).Copy();
                        }
                        //All ready in the clipboard
                    }
                    finally
                    {
                        // The worksheet is released and the culture restored even when writing
                        // fails.
                        if (ws != null)
                        {
                            object cObj = ws;
                            Eltarel.Common.Common.ReleaseComObject(ref cObj);
                        }
                        //set back to real culture
                        Thread.CurrentThread.CurrentCulture = OriginalCulture;
                    }
                }
                catch (Exception)
                {
                    // Any failure throws the Excel application away, so the next copy starts a new
                    // one.
                    DisposeApp();
                }
            }
        }

        /// <summary>
        ///Dispose <see cref="App"/>
        /// </summary>
        public static void DisposeApp()
        {
            // Public and static so the application can end the shared Excel instance; the field
            // ends up null so the next Copy creates a fresh one.
            if (App != null)
            {
                App.Quit();
                object obj = App;
                Eltarel.Common.Common.ReleaseComObject(ref obj);
                App = (Microsoft.Office.Interop.Excel.Application)obj;
                App = null;
            }
        }

        /// <summary>
        /// Show <see cref="SortForm"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void SortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared dialog is pointed at this grid before each display.
            if (SortForm == null)
            {
                SortForm = new SortForm();
            }
            SortForm.DataGridView = MyDataGridView;
            SortForm.ShowDialog(MyForm);
        }

        /// <summary>
        /// Handels <see cref="FilterToolStripMenuItem"/> click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On switching grids, the filter form receives the condition nodes this grid kept from
            // its last use.
            if (FilterForm == null)
            {
                FilterForm = new FilterForm();
            }

            if (FilterForm.DataGridView != MyDataGridView)
            {
                FilterForm.DataGridView = MyDataGridView;
                if (FilterFormWhereNodes != null)
                {
                    FilterForm.WhereNodes = FilterFormWhereNodes;
                }
            }

            FilterForm.ShowDialog(MyForm);

            //clean garbage
            if (FilterFormWhereNodes != null)
            {
                // After the dialog the old kept list is cleared and the form's current nodes are
                // kept for next time.
                FilterFormWhereNodes.Clear();
            }
            FilterFormWhereNodes = FilterForm.WhereNodes;
        }

        /// <summary>
        /// Check find enablity
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool CheckFindForEnable()
        {
            // False only when there is no current cell and the menu was not opened with the Apps
            // key; Find Next and Find Previous use the same rule.
            if (MyDataGridView.CurrentCell == null && !Apps)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Display find dialog and show dialog to the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckFindForEnable())
            {
                if (FindFormVar == null)
                {
                    FindFormVar = new FindForm();
                }
                // The dialog starts with the last searched text, which is static and so shared by
                // every grid.
                FindFormVar.FindWhatTextBox.Text = FindWhat;
                if (FindFormVar.ShowDialog(MyForm) == DialogResult.OK)
                {
                    FindWhat = FindFormVar.FindWhatTextBox.Text;
                    FrameForm.MainForm.SetFindWhat(FindWhat);
                    // The new text is stored, passed to the main form and searched from the row
                    // after the current one.
                    FindNext();
                }
            }
        }

        /// <summary>
        /// Find next row match <see cref="FindWhat"/>
        /// </summary>
        /// <remarks></remarks>
        private void FindNext()
        {
            DataGridViewCell dataGridViewCell;
            string findWhat;
            int i;

            using (WaitMessageHelper wh = FrameForm.MainForm.WaitMessage("Please wait for search"))
            {
                // The pattern is the lowercased text plus *, matched with Visual Basic Like
                // against the lowercased cell text, so a cell matches when it starts with the
                // text; e.g. Asp becomes asp* and matches Aspirin but not Baby aspirin.
                findWhat = FindWhat.ToLower() + "*";

                dataGridViewCell = null;
                // The search runs in the current column only, from the row after the current one
                // to the end; a current row is required.
                int currentRowIndex = MyDataGridView.CurrentRow.Index + 1;
                int rowCount = MyDataGridView.RowCount - 1;
                for (i = currentRowIndex; i <= rowCount; i++)
                {
                    dataGridViewCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, i];
                    if (dataGridViewCell.Value != null)
                    {
                        if (LikeOperator.LikeString(dataGridViewCell.Value.ToString().ToLower(), findWhat, CompareMethod.Binary))
                        {
                            MyDataGridView.CurrentCell = dataGridViewCell;
                            break;
                        }
                    }
                }
                // If the first loop did not move the current cell, the search wraps to rows 0
                // through the one before the current row; with no match anywhere the current cell
                // is unchanged.
                if (!ReferenceEquals(MyDataGridView.CurrentCell, dataGridViewCell))
                {
                    int limit = MyDataGridView.CurrentRow.Index - 1;
                    for (i = 0; i <= limit; i++)
                    {
                        dataGridViewCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, i];
                        if (LikeOperator.LikeString(dataGridViewCell.Value.ToString().ToLower(), findWhat, CompareMethod.Binary))
                        {
                            MyDataGridView.CurrentCell = dataGridViewCell;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check find next enablity
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool CheckFindNextForEnable()
        {
            if (MyDataGridView.CurrentCell == null && !Apps)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Find next
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FindNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Searches forward from the current row with the stored text, without showing the
            // dialog.
            if (CheckFindNextForEnable())
            {
                FindNext();
            }
        }

        /// <summary>
        /// Check find previous enable
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool CheckFindPreviousForEnable()
        {
            if (MyDataGridView.CurrentCell == null && !Apps)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Find Previous
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FindPreviousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckFindPreviousForEnable())
            {
                DataGridViewCell dataGridViewCell;
                string findWhat;
                int i;

                using (WaitMessageHelper wh = FrameForm.MainForm.WaitMessage("Please wait for search"))
                {
                    findWhat = FindWhat.ToLower() + "*";

                    dataGridViewCell = null;
                    // Searches upward from the row above the current one in the current column,
                    // with the same starts-with pattern as FindNext.
                    for (i = MyDataGridView.CurrentRow.Index - 1; i >= 0; i += -1)
                    {
                        dataGridViewCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, i];
                        if (LikeOperator.LikeString(dataGridViewCell.Value.ToString().ToLower(), findWhat, CompareMethod.Binary))
                        {
                            MyDataGridView.CurrentCell = dataGridViewCell;
                            break;
                        }
                    }
                    // With no match above, the search wraps from the last row down to the row
                    // after the current one.
                    if (!ReferenceEquals(MyDataGridView.CurrentCell, dataGridViewCell))
                    {
                        int begin = MyDataGridView.RowCount - 1;
                        int limit = MyDataGridView.CurrentRow.Index + 1;
                        for (i = begin; i >= limit; i += -1)
                        {
                            dataGridViewCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, i];
                            if (dataGridViewCell.Value != null)
                            {
                                if (LikeOperator.LikeString(dataGridViewCell.Value.ToString().ToLower(), findWhat, CompareMethod.Binary))
                                {
                                    MyDataGridView.CurrentCell = dataGridViewCell;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void RefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu refresh keeps the current row when the table has a primary key.
            Refresh(true);
            if (AfterRefreshEvent != null)
            {
                AfterRefreshEvent();
            }
        }

        internal void RaisePositionChangedEvent()
        {
            // Lets other code raise PositionChanged with this adapter's currency manager.
            if (PositionChangedEvent != null)
            {
                PositionChangedEvent(MyCurrencyManager);
            }
        }

        /// <summary>
        /// Clear all data in <see cref="DataGridView"/> and remove <see cref="MyCurrencyManager"/>
        /// </summary>
        public void Clear()
        {
            // Detaching the currency manager and the grid handlers lets the whole table be cleared
            // without per-row position and validation events; one PositionChanged is raised after
            // reattaching.
            CurrencyManager b = MyCurrencyManager;
            MyCurrencyManager = null;
            try
            {
                using (DisableDataGridView)
                {
                    DataGridView.CurrencyManager().DataView().Table.Clear();
                }
            }
            finally
            {
                MyCurrencyManager = b;
                RaisePositionChangedEvent();
            }
        }

        /// <summary>
        /// Refresh <see cref="DataGridView"/> from database
        /// </summary>
        public int Refresh(bool preservePosition = false)
        {
            int ColumnIndex;

            Dictionary<string, object> keyValues = new Dictionary<string, object>();
            ColumnIndex = 0;
            // Existing rows are cleared only after a first fill; with preservePosition and a
            // primary key, the current row's key values and column are remembered first, with
            // column -1 when there is no current cell.
            if (FillFirstTime == false && MyDataGridView.CurrencyManager().DataView().Table.Rows.Count > 0)
            {
                if (preservePosition && MyDataGridView.CurrencyManager().DataView().Table.PrimaryKey.Count() > 0)
                {
                    keyValues.Clear();
                    //preservePosition Is used For multi Thhreading , use last position After Refresh, it have not problem with position changer by final user.
                    if (MyCurrencyManager.Position != -1)
                    {
                        keyValues = DataRowView.KeyValues();
                        if (MyDataGridView.CurrentCell != null)
                        {
                            ColumnIndex = MyDataGridView.CurrentCell.ColumnIndex;
                        }
                        else
                        {
                            ColumnIndex = -1;
                        }
                    }
                }
                Clear();
            }

            LastUpdatedDataRow = null;
            // Returns Fill's result; a refresh also forgets the last failed row.
            int Result = Fill();

            if (preservePosition && DataGridView.CurrencyManager().DataView().Table.PrimaryKey.Count() > 0 && keyValues.Count > 0)
            {
                // The remembered row is found again by its key values; when it no longer exists
                // the position stays where Fill left it.
                DataRowView dr = DataGridView.CurrencyManager().DataView().DataRowView(keyValues);
                if (dr != null)
                {
                    //Raised PositionChanged event
                    DataRowView = dr;
                    if (MyDataGridView.CurrentCell != null)
                    {
                        int columnIndexCalled = DataGridView.CurrentCell.ColumnIndex;
                        if (columnIndexCalled != ColumnIndex)
                        {
                            // The previous column is restored when the current cell landed in a
                            // different one.
                            DataGridView.SetCurrentColumn(ColumnIndex);
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Fill <see cref="SqlDataAdapter"/> by query returning from <see cref="SqlDataAdapter.SelectCommand"/>
        /// and fill <see cref="DataGridViewColumn"/> datasource
        /// </summary>
        public int Fill()
        {
            // FillFirstTime is cleared before anything else, so even a failed fill counts as the
            // first one.
            FillFirstTime = false;
            int Result = -1;

            using (WaitMessageHelper wh = FrameForm.MainForm.WaitMessage("Please wait filling data from database"))
            {
                //set to cross thread error
                CurrencyManager cm = MyCurrencyManager;
                // Detaching the currency manager keeps PositionChanged handlers from running while
                // the table is filled.
                MyCurrencyManager = null;
                FillErrors.Clear();
                // The select command must have an @RETURN_VALUE parameter; it reads 0 if opening
                // fails and -1 just before the fill.
                MySqlDataAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value = 0;
                // The fill targets the DataSet that owns the grid's table; its current table count
                // marks where extra result tables begin.
                DataSet dsErrors = DataGridView.CurrencyManager().DataView().Table.DataSet;
                int numberOftables = dsErrors.Tables.Count;

                try
                {
                    using (MyOpen(MySqlDataAdapter.SelectCommand.Connection))
                    {
                        if (BeforeFillEvent != null)
                        {
                            BeforeFillEvent();
                        }

                        MySqlDataAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value = -1;
                        Result = MySqlDataAdapter.MyFill(dsErrors);
                    }
                }
                catch (SqlException sqle)
                {
                    // For this one SQL error the EnableClr resource script is run and Fill is
                    // called again; the retry's result is returned, so this call's own AfterFill
                    // and message steps are skipped while the retry performs them.
                    if (sqle.Class == 16 && sqle.State == 1 && sqle.Number == 6263)
                    {
                        SqlCommand cmdEnableClr = new SqlCommand(My.Resources.Resources.EnableClr, MySqlDataAdapter.SelectCommand.Connection);
                        cmdEnableClr.MyExecuteNonQuery(true);
                        return Fill();
                    }
                    else
                    {
                        FillErrors.Add(sqle.Message);
                    }
                }

                finally
                {
                    DataSet dsError = new DataSet("Errors");
                    // Result tables beyond the original count are moved into a separate Errors
                    // DataSet and handed to ExcelErrorsLog.
                    while (dsErrors.Tables.Count > numberOftables)
                    {
                        DataTable dt = dsErrors.Tables[numberOftables];
                        dsErrors.Tables.RemoveAt(numberOftables);
                        dsError.Tables.Add(dt);
                    }

                    if (dsError.Tables.Count > 0)
                    {
                        Eltarel.Common.Common.ExcelErrorsLog(dsError, Form, null, "");
                    }

                    // The currency manager is reattached and PositionChanged raised even when the
                    // fill failed.
                    MyCurrencyManager = cm;
                    RaisePositionChangedEvent();
                }
            }

            if (AfterFillEvent != null)
            {
                AfterFillEvent(FillErrors);
            }
            if (FillErrors.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in FillErrors)
                {
                    sb.AppendLine(s.Localizable());
                }
                // Collected errors are shown only when @RETURN_VALUE is not 0 after the fill;
                // AfterFill receives them either way.
                if (Conversions.ToInteger(MySqlDataAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value) != 0)
                {
                    Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(MyForm, sb.ToString(), "Information".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return Result;
        }

        /// <summary>
        /// Save the current row before sorting by a column header click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header click with a bound current row remembers that row so Sorted can return to
            // it.
            if (e.RowIndex == -1 && MyDataGridView.CurrentRow != null && MyDataGridView.CurrentRow.DataBoundItem != null)
            {
                BeforeSortDataRowView = DataRowView;
            }
        }

        private void MyDataGridView_Sorted(object sender, EventArgs e)
        {
            // Makes the row remembered before the header click current again after sorting.
            DataRowView = BeforeSortDataRowView;
        }

        private void MyCurrencyManager_PositionChanged(object sender, EventArgs e)
        {
            if (PositionChangedEvent != null)
            {
                PositionChangedEvent(MyCurrencyManager);
            }
        }

        private void MySqlDataAdapter_FillError(object sender, FillErrorEventArgs e)
        {
            // Continue lets the fill go on past rows that fail to load; their messages go into
            // FillErrors.
            e.Continue = true;
            FillErrors.Add(e.Errors.Message);
        }

        /// <summary>
        /// Remember the column to freeze when a column header is right clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void MyDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    // A right click on a column header picks the column to freeze and enables the
                    // Frozen item; the index is static, so it is shared across grids.
                    if (e.RowIndex == -1 & e.ColumnIndex != -1)
                    {
                        FrozenColumnIndex = e.ColumnIndex;
                        FrozenToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }


        /// <summary>
        /// Update selected cells to new value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isBoolean"></param>
        private void UpdateSelectedCells(object value, bool isBoolean)
        {
            // Collects bound item, property name and value for each writable selected cell of the
            // matching kind: check-box columns for booleans, text box columns otherwise; nothing
            // is done when none match.
            List<object[]> l = new List<object[]>();

            foreach (DataGridViewCell c in DataGridView.SelectedCells)
            {
                if (c.ReadOnly)
                {
                    continue;
                }
                DataGridViewColumn dgvc = DataGridView.Columns[c.ColumnIndex];
                if (isBoolean && dgvc is DataGridViewCheckBoxColumn)
                {
                    l.Add(new object[] { DataGridView.Rows[c.RowIndex].DataBoundItem, DataGridView.Columns[c.ColumnIndex].DataPropertyName, value });
                }
                else if (!isBoolean && dgvc is DataGridViewTextBoxColumn)
                {
                    l.Add(new object[] { DataGridView.Rows[c.RowIndex].DataBoundItem, DataGridView.Columns[c.ColumnIndex].DataPropertyName, value });
                }
            }
            if (l.Count == 0)
            {
                return;
            }

            // The current edit is committed first so it is part of the save.
            MyCurrencyManager.EndCurrentEdit();

            DataView dv = MyCurrencyManager.DataView();
            // The view's sort is removed while values are written and put back in finally.
            string temp = dv.Sort;
            if (temp != string.Empty)
            {
                dv.Sort = string.Empty;
            }

            DataRowView drv = null;
            foreach (object[] obj in l)
            {
                drv = (DataRowView)obj[0];
                drv.BeginEdit();
                drv[(string)obj[1]] = obj[2];
                drv.EndEdit();
            }

            SqlCommand cmd = this.MySqlDataAdapter.UpdateCommand;
            try
            {
                using (MyOpen(cmd.Connection))
                {
                    using (SqlTransaction transaction = cmd.Connection.BeginTransaction())
                    {
                        cmd.Transaction = transaction;
                        // The whole table is saved, not only these cells, inside one transaction
                        // on the update command's connection; on failure the transaction is not
                        // committed, the changes stay pending and the exception propagates.
                        this.MySqlDataAdapter.MyUpdate(dv.Table);
                        transaction.Commit();
                    }
                }
                dv.Table.AcceptChanges();
            }
            finally
            {
                cmd.Transaction = null;
                if (temp != string.Empty)
                {
                    dv.Sort = temp;
                }
            }
        }

        /// <summary>
        /// Reset <see cref="DataGridView.Column.Frozen"/> which is in <see cref="FrozenColumnIndex"/> dependant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrozenToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Checking freezes the column at FrozenColumnIndex, and the grid then also freezes the
            // columns displayed to its left; unchecking unfreezes every column.
            if (FrozenToolStripMenuItem.Checked)
            {
                MyDataGridView.Columns[FrozenColumnIndex].Frozen = true;
            }
            else
            {
                foreach (DataGridViewColumn dgvc in MyDataGridView.Columns)
                {
                    dgvc.Frozen = false;
                }
            }
        }

        private void GoToLastErrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToLastError();
        }

        /// <summary>
        /// Set BindingSource <see cref="DataRow.Errors"/>. Note that your data will be always valid.
        /// It is not necessary to validate rows, because BindingSource do not get error rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDataGridView_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Leaving the row is refused while a required cell is empty or an AfterRowValidating
            // handler cancels; otherwise every cell error of the row is cleared.
            e.Cancel = !RowValidating();
            if (!e.Cancel)
            {
                if (AfterRowValidatingEvent != null)
                {
                    bool cancel = e.Cancel;
                    AfterRowValidatingEvent(ref cancel);
                    e.Cancel = cancel;
                }

                if (!e.Cancel)
                {
                    foreach (DataGridViewColumn c in DataGridView.Columns)
                    {
                        if (DataGridView.Rows[e.RowIndex].Cells[c.Index].ErrorText != string.Empty)
                        {
                            DataGridView.Rows[e.RowIndex].Cells[c.Index].ErrorText = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return true when row edit is not running or all values is valide
        /// </summary>
        /// <remarks></remarks>
        private bool RowValidating()
        {
            DataGridViewCell c;
            DataGridViewCell emptyCell = null;
            DataColumn dc;

            // Only a dirty row is checked; an edit in progress is committed first so the cell
            // values are current.
            if (MyDataGridView.IsCurrentRowDirty)
            {
                if (MyDataGridView.IsCurrentCellInEditMode)
                {
                    MyDataGridView.EndEdit();
                }

                foreach (DataGridViewColumn dgvc in MyDataGridView.Columns)
                {
                    dc = DataGridView.CurrencyManager().DataView().Table.Columns[dgvc.DataPropertyName];
                    c = MyDataGridView.CurrentRow.Cells[dgvc.Index];
                    //when nothing inserted to column, then column.MyDS.Column.AllowDBNull is false and MyDataGridViewTextBoxCell.Value is nothing
                    //now try to validate it and if it do not validate, error text will be set at FormatingCell event 
                    if (dc != null && !dc.AllowDBNull && Information.IsDBNull(dc.DefaultValue) && Information.IsDBNull(c.Value))
                    {
                        c.ErrorText = "Empty".Localizable();
                        if (emptyCell == null)
                        {
                            emptyCell = c;
                        }
                    }
                    else if (c.ErrorText != string.Empty)
                    {
                        c.ErrorText = string.Empty;
                    }
                }
                if (emptyCell != null)
                {
                    // The current cell is moved after validation ends, since it cannot be changed
                    // while the grid is validating the row.
                    if (MyDataGridView.CurrentCell.ErrorText == string.Empty)
                    {
                        MyDataGridView.BeginInvoke((MethodInvoker)delegate { MyDataGridView.CurrentCell = emptyCell; });
                    }
                    return false;
                }

                //Commit what edited
                EditedDataRowView = DataRowView;
            }
            return true;
        }

        private void MyDataGridView_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Saves the validated row; a disabled toggle on an editable grid then switches the
            // grid to read-only and enables the toggle.
            RowValidated();
            if (ReadOnlyToolStripMenuItem != null)
            {
                //QueryData UI for add new record can not be read only
                if (!ReadOnlyToolStripMenuItem.Enabled && !MyDataGridView.ReadOnly)
                {
                    MyDataGridView.ReadOnly = true;
                    ReadOnlyToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void RowValidated()
        {
            if (EditedDataRowView != null)
            {
                // The field is cleared before saving so a second call for the same row finds
                // nothing to save.
                DataRowView drv = EditedDataRowView;
                EditedDataRowView = null;
                // Unchanged rows are not saved.
                if (drv.Row.RowState != DataRowState.Unchanged)
                {
                    bool cancel = false;
                    if (BeforeUpdateEvent != null)
                    {
                        BeforeUpdateEvent(ref cancel, drv);
                    }
                    if (cancel)
                    {
                        return;
                    }

                    // On failure the row is remembered and message 0 is posted so Posted moves the
                    // grid to it.
                    if (Update(drv.Row))
                    {
                        //use in Message "Posted"
                        LastUpdatedDataRow = null;
                    }
                    else
                    {
                        LastUpdatedDataRow = drv.Row;
                        PostMessage.Post(this, 0, null);
                    }

                    if (AfterUpdateEvent != null)
                    {
                        AfterUpdateEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Layers the View
        /// </summary>
        /// <param name="message"></param>
        /// <param name="data"></param>
        /// <remarks></remarks>
        public void Posted(int message, object data)
        {
            // Callback for messages posted by this instance: 0 moves to the last failed row, 1
            // scrolls one row down when more rows follow the first displayed one; e.g. with 20
            // rows and row 19 first displayed, no scroll happens.
            switch (message)
            {
                case 0:
                    GoToLastError();
                    break;
                case 1:
                    if (MyDataGridView.RowCount > MyDataGridView.FirstDisplayedScrollingRowIndex + 1)
                    {
                        MyDataGridView.FirstDisplayedScrollingRowIndex += 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Move to the last row that failed to update
        /// </summary>
        /// <remarks></remarks>
        private void GoToLastError()
        {
            // Uses the CurrentDataRow setter, so a null or no longer shown row leaves the position
            // unchanged.
            CurrentDataRow = LastUpdatedDataRow;
        }

        public string ErrorMessage
        {
            get
            {
                // Messages are joined one per line in the set's enumeration order, without a
                // trailing line break.
                StringBuilder sb = new StringBuilder();

                foreach (string s in ErrorMessages)
                {
                    sb.AppendLine(s);
                }
                return sb.ToString().TrimEnd('\r', '\n');
            }
        }

        /// <summary>
        /// Set transaction for all update adapters to transaction which saved in dictionary <see cref="Transactions"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MySqlDataAdapter_RowUpdating(object sender, SqlRowUpdatingEventArgs e)
        {
            // Commands without a transaction get the one opened for their connection, so Update
            // must create the entry through OpenConnection before MyUpdate runs.
            if (e.Command.Transaction == null)
            {
                e.Command.Transaction = Transactions[e.Command.Connection].Transaction;
            }
        }

        /// <summary>
        /// Pairs the transaction with the helper returned by MyOpen, which Update disposes after
        /// commit or rollback.
        /// </summary>
        private class TransactionItem
        {
            internal SqlTransaction Transaction;
            internal OpenConnectionHelper Connection;
        }

        private void OpenConnection(SqlCommand cmd)
        {
            // Null commands and connections are skipped, and commands sharing a connection share
            // one entry; e.g. all three commands on one connection give one transaction committed
            // once.
            if (cmd != null && cmd.Connection != null)
            {
                if (!Transactions.ContainsKey(cmd.Connection))
                {
                    TransactionItem ti = new TransactionItem();
                    ti.Connection = MyOpen(cmd.Connection);
                    ti.Transaction = cmd.Connection.BeginTransaction();
                    Transactions[cmd.Connection] = ti;
                }
            }
        }

        /// <summary>
        /// Update one <see cref="DataRow"/> and if got error show the error and return false
        /// </summary>
        /// <param name="dr"></param>
        public bool Update(DataRow dr)
        {
            // Transactions are opened for all three commands before the row is saved; without an
            // adapter nothing is saved and the result only reflects the row's existing errors.
            if(MySqlDataAdapter != null)
            {
                try
                {
                    try
                    {
                        OpenConnection(MySqlDataAdapter.InsertCommand);
                        OpenConnection(MySqlDataAdapter.UpdateCommand);
                        OpenConnection(MySqlDataAdapter.DeleteCommand);
                        SqlException spStatusException = null;
                        try
                        {
                            MySqlDataAdapter.MyUpdate(new DataRow[] { dr });
                        }
                        catch (SqlException sqle)
                        {
                            // A SqlException of class 15 and number 50000 is held back: the
                            // transactions are still committed, then its message is shown as a
                            // warning and the data refilled.
                            if (sqle.Class == 15 && sqle.Number == 50000)
                            {
                                //Can not show ex.Message yet because Message can be set after this setment
                                spStatusException = sqle;
                            }
                            else
                            {
                                throw;
                            }
                        }

                        //Finilize transaction
                        foreach (TransactionItem ti in Transactions.Values)
                        {
                            ti.Transaction.Commit();
                            ti.Connection.Dispose();
                        }

                        if (spStatusException != null)
                        {
                            Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(Form, spStatusException.Message.Localizable(), "Warning".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Fill();
                        }
                    }
                    catch (Exception)
                    {
                        //roll back transaction
                        foreach (TransactionItem ti in Transactions.Values)
                        {
                            ti.Transaction.Rollback();
                            ti.Connection.Dispose();
                        }
                        throw;
                    }
                    finally
                    {
                        Transactions.Clear();
                    }
                }
                catch (Exception ex)
                {
                    HashSet<string> errorsSet = new HashSet<string>();

                    // The row error text is built from the SQL errors; if the exception holds
                    // none, RowError rethrows it and it escapes this method.
                    dr.RowError = RowError(ex, errorsSet);

                    bool cancel = false;
                    if (ShowUpdateErrorEvent != null)
                    {
                        ShowUpdateErrorEvent(errorsSet, ref cancel, dr);
                    }
                    if (cancel == false)
                    {
                        Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(Form, dr.RowError, "Error".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Success means the row carries no errors after the attempt.
            return dr.HasErrors == false;
        }

        /// <summary>
        /// Update all rows in array and if got error show the error and return false
        /// </summary>
        /// <param name="rows"></param>
        public bool Update(DataRow[] rows)
        {
            // ErrorMessages is cleared here and filled when the update fails, so success depends
            // only on whether MyUpdate throws.
            ErrorMessages.Clear();
            // Unlike the single-row overload, every failure rolls back all transactions and shows
            // the messages joined, and no row error is written here.
            if(MySqlDataAdapter != null)
            {
                try
                {
                    OpenConnection(MySqlDataAdapter.InsertCommand);
                    OpenConnection(MySqlDataAdapter.UpdateCommand);
                    OpenConnection(MySqlDataAdapter.DeleteCommand);
                    MySqlDataAdapter.MyUpdate(rows);
                    //Finilize transaction
                    foreach (TransactionItem ti in Transactions.Values)
                    {
                        ti.Transaction.Commit();
                        ti.Connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    //roll back transaction
                    foreach (TransactionItem ti in Transactions.Values)
                    {
                        ti.Transaction.Rollback();
                        ti.Connection.Dispose();
                    }
                    ErrorMessages.Add(ex.Message.Localizable());
                    Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(Form, ErrorMessage, "Error".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Transactions.Clear();
                }
            }
            return ErrorMessages.Count == 0;
        }

        /// <summary>
        /// <see cref="MyDataGridView"/> Row Updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MySqlDataAdapter_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            // A failed deletion is rejected so the row reappears; when the row has a RowError the
            // adapter continues with the remaining rows and hasError is set.
            if (e.Errors == null)
            {
                if (RowUpdatedEvent != null)
                {
                    RowUpdatedEvent(e.Row);
                }
            }
            else
            {
                if (e.StatementType == StatementType.Delete)
                {
                    e.Row.RejectChanges();
                }
                if (e.Row.RowError != string.Empty)
                {
                    e.Status = UpdateStatus.Continue;
                    hasError = true;
                }
            }
        }

        /// <summary>
        /// Builds the row error text from the sql errors of the exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorsSet">Errors cear from duplicate rows. It must not ne work. Duplicate error shown after successfully updated</param>
        /// <returns></returns>
        private static string RowError(Exception ex, HashSet<string> errorsSet)
        {
            // Collects SQL error texts from the exception chain and lets SQLMessage build the row
            // text, filling errorsSet; an exception without SQL or concurrency errors is rethrown.
            Queue<string> errors = new Queue<string>(1);

            FetchSqlExceptionErrors(ex, errors);
            if (errors.Count > 0)
            {
                return SQLClientCommon.SQLMessage(errors, errorsSet);
            }
            throw ex;
        }

        /// <summary>
        /// Get all sql errors from excception inner exceptions and continue fetching until reach to end
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errors"></param>
        private static void FetchSqlExceptionErrors(Exception ex, Queue<string> errors)
        {
            // Walks the InnerException chain recursively, so an exception wrapping a SqlException
            // still yields the inner SQL errors; concurrency exceptions add their localized
            // message.
            if (ex is SqlException)
            {
                SQLClientCommon.SQLErrors(((SqlException)ex), errors);
            }
            else if (ex is DBConcurrencyException)
            {
                errors.Enqueue(((DBConcurrencyException)ex).Message.Localizable());
            }
            if (ex.InnerException != null)
            {
                FetchSqlExceptionErrors(ex.InnerException, errors);
            }
        }

        private void WithEventsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box change is committed as soon as it is clicked, so the value reaches the
            // row without leaving the cell; a current cell must exist.
            if (MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex] is DataGridViewCheckBoxColumn && MyDataGridView.IsCurrentCellDirty)
            {
                MyDataGridView.EndEdit();
            }
        }

        /// <summary>
        /// When error occures while update, this occures before <see cref="MySqlDataAdapter_RowUpdated"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WithEventsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A constraint violation, such as a duplicate key, becomes the row's error text and is
            // cancelled; other data errors are left untouched.
            if (e.Exception is ConstraintException)
            {
                MyDataGridView.Rows[e.RowIndex].ErrorText = e.Exception.Message;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Allow users add rows when <see cref="DataView.RowFilter"/> is empty else prevent add rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DataView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Applies only when adding is allowed and the grid is editable: a row filter turns
            // adding off, with a message shown once per instance, and clearing the filter turns it
            // back on; it runs on every list change.
            if (AllowUserToAddRows && !MyDataGridView.ReadOnly)
            {
                //First Disallow Add Rows, after That if no filter then allow add
                if (_DataView.RowFilter != string.Empty && MyDataGridView.AllowUserToAddRows)
                {
                    if (ShowClearFiltersMessage)
                    {
                        Eltarel.Common.MessageBoxLocalizable.MessageBox.Show(Form, "You must clear filters to allow add rows".Localizable(), "Information".Localizable(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ShowClearFiltersMessage = false;
                    }
                    MyDataGridView.AllowUserToAddRows = false;
                }
                else if (_DataView.RowFilter == string.Empty && !MyDataGridView.AllowUserToAddRows)
                {
                    MyDataGridView.AllowUserToAddRows = true;
                }
            }
        }

        #endregion //Events

        #region CheckBoxColumn

        private void MyDataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Right clicking the header of an editable check-box column on an editable grid shows
            // the shared menu and remembers that column in a static field.
            if (e.RowIndex == -1 && e.ColumnIndex > -1 && !MyDataGridView.ReadOnly)
            {
                DataGridViewColumn dgvc = MyDataGridView.Columns[e.ColumnIndex];
                if (!dgvc.ReadOnly && dgvc is DataGridViewCheckBoxColumn)
                {
                    e.ContextMenuStrip = CheckBoxContextMenu;
                    CheckBoxColumn = (DataGridViewCheckBoxColumn)dgvc;
                }
            }
        }

        private static void CheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The static handler acts on Focused, which the right mouse-down set by focusing the
            // grid; it must not be null.
            Focused.UpdateCheckChanges((ToolStripMenuItem)sender);
        }

        /// <summary>
        /// Update check changes in this quiry
        /// </summary>
        /// <param name="menuItem"></param>
        private void UpdateCheckChanges(ToolStripMenuItem menuItem)
        {
            // A pending edit is discarded, then every row in the view, so only rows passing the
            // filter, is set, cleared or inverted; e.g. true, false and DBNull invert to false,
            // true and DBNull.
            MyCurrencyManager.CancelCurrentEdit();

            DataView dv = MyCurrencyManager.DataView();
            string temp = dv.Sort;
            if (temp != string.Empty)
            {
                dv.Sort = string.Empty;
            }

            string dataPropertyName = CheckBoxColumn.DataPropertyName;

            string name = menuItem.Name;
            if (name == CheckAllToolStripMenuItem.Name)
            {
                foreach (DataRowView drvTemp in dv)
                {
                    drvTemp.BeginEdit();
                    drvTemp[dataPropertyName] = true;
                    drvTemp.EndEdit();
                }
            }
            else if (name == UncheckAllToolStripMenuItem.Name)
            {
                foreach (DataRowView drvTemp in dv)
                {
                    drvTemp.BeginEdit();
                    drvTemp[dataPropertyName] = false;
                    drvTemp.EndEdit();
                }
            }
            else if (name == InverseAllToolStripMenuItem.Name)
            {
                foreach (DataRowView drvTemp in dv)
                {
                    // A DBNull value has no inverse and is left as it is.
                    if (Information.IsDBNull(drvTemp[dataPropertyName]))
                    {
                        continue;
                    }
                    drvTemp.BeginEdit();
                    drvTemp[dataPropertyName] = !Conversions.ToBoolean(drvTemp[dataPropertyName]);
                    drvTemp.EndEdit();
                }
            }

            //Update to database
            SqlCommand cmd = this.MySqlDataAdapter.UpdateCommand;
            // The whole table is saved in one transaction on the update command's connection and
            // accepted only after commit; the sort is restored even when saving fails.
            try
            {
                using (MyOpen(cmd.Connection))
                {
                    using (SqlTransaction transaction = cmd.Connection.BeginTransaction())
                    {
                        cmd.Transaction = transaction;
                        this.MySqlDataAdapter.MyUpdate(dv.Table);
                        transaction.Commit();
                    }
                }
                dv.Table.AcceptChanges();
            }
            finally
            {
                cmd.Transaction = null;
                if (temp != string.Empty)
                {
                    dv.Sort = temp;
                }
            }
        }

        #endregion

        /// <summary>
        /// Check for parsing ignore <see cref="NULL"/> inputs to <see cref="DataGridViewCell"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WithEventsDataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // For a required column with a non-null default, ParsingApplied makes the grid take
            // e.Value as it is and skip its own conversion, including the mapping of empty text to
            // the data source null value.
            DataColumn dc = DataGridView.CurrencyManager().DataView().Table.Columns[MyDataGridView.Columns[MyDataGridView.CurrentCell.ColumnIndex].DataPropertyName];
            if (dc != null && !dc.AllowDBNull && !Information.IsDBNull(dc.DefaultValue))
            {
                e.ParsingApplied = true;
            }
        }
    }
}
