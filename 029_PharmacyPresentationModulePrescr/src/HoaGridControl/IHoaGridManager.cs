/*
 * Declares the view model contract for the Hoa grid. It covers column headers given as time spans,
 * Hoa rows, the calendar type, start and end dates, cycle length, compliance pack instructions,
 * and editing commands and validation. Column add, delete and header changes are exposed as
 * handler properties, and column reorder, double-click and text box key and focus input as Prism
 * commands. The manager raises three events: end date changed, calendar type start date changed
 * and validity changed. Data is loaded from a Hoa calendar data contract or from a context view
 * model, and dirty flags can be read out and restored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Control;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;

namespace Pharmacy.Presentation.Module.Prescription.HoaGridControl
{
    /// <summary>
    /// Nullable, so subscribers can receive an absent end date.
    /// </summary>
    public delegate void ChangeEndDateDelegate(DateTime? newEndDate);

    public delegate void ChangedCalendarTypeStartDateDelegate();

    /// <summary>
    /// isValid carries the grid's current validity to subscribers of ValidationItemChangedHandler.
    /// </summary>
    public delegate void ValidationItemChangedDelegate(bool isValid);

    public interface IHoaGridManager : 
        IContainerViewModel
    {
        List<HoaColumnHeader> HoaColumnHeaders { get; set; }
        ObservableConcurrentCollection<HoaViewModel> Hoas { get; }
        int FixedColumns { get; }
        HoaCalendarType HoaCalendarType { get; set; }
        string HoaCalendarTypeText { get; }
        bool CanReorder { get; set; }

        AddColumnEventHandler AddColumnEvent { get; set; }
        DeleteColumnsEventHandler DeleteColumnsEvent { get; set; }
        HeaderChangedEventHandler HeaderChangedEvent { get; set; }
        DelegateCommand<DataGridColumnEventArgs> ColumnReorderedCommand { get; set; }
        DelegateCommand<MouseButtonEventArgs> MouseDoubleClickCommand { get; set; }
        DelegateCommand<TextBoxPreviewKeyUpEvent> TextBoxPreviewKeyUpCommand { get; set; }
        DelegateCommand<System.Windows.RoutedEventArgs> TextBoxLostFocusCommand { get; set; }
            

        int[] SelectedColumns { get; set; }
        string NewHeaderContent { get; set; }

        /// <summary>
        /// The header is given as a TimeSpan; edit defaults to false when omitted.
        /// </summary>
        void AddColumn(TimeSpan header, bool edit = false);
        void DeleteColumns();
        void AddRow(string rowDescription);
        void ClearRows();
        void MoveColumn(int sourceIndex, int newDisplayIndex);
        void AcceptEdit();
        void ClearColumns();
        void AdjustDatesFromCycleLengths(bool endDateModified);
        
        bool IsAdvancedHoaCalendarType { get; }
        bool IsDescriptionColumnVisible { get; }

        DateTime StartDate { get; set; }
        string StartDateText { get; }
        
        /// <summary>
        /// Write-only; callers read the end date back only as text through EndDateText.
        /// </summary>
        DateTime? EndDate { set; }
        string EndDateText { get; }

        /// <summary>
        /// Unsigned, so a cycle length cannot be negative.
        /// </summary>
        uint CycleLength { get; set; }
        string CompliancePackInstructions { get; set; }
        bool AllowEdit { get; set; }
        event ChangeEndDateDelegate ChangedEndDateHandler;
        event ChangedCalendarTypeStartDateDelegate ChangedCalendarTypeStartDateHandler;
        event ValidationItemChangedDelegate ValidationItemChangedHandler;
        void AdjustRowsFromCycleLength(uint cycleLength);
        void RemoveEmptyCycleLengths();
        void ValidationItemChanged();
        bool IsValid();
        /// <summary>
        /// GetDirtyFlags and SetDirtyFlags exchange the same contract type, so a snapshot can be
        /// taken and put back later.
        /// </summary>
        DirtyFlagsDataContract GetDirtyFlags();
        void SetDirtyFlags(DirtyFlagsDataContract flags);
        void LoadFromHoaCalendarDataContract(DataContract.Prescription.HoaCalendarDataContract hoaCalendarDataContract);
        void SetData(IContextViewModel viewModel);
        void InitHoas(IContextViewModel viewModel);
        void RefreshHeaders();
        HoaCalendarEvenOddDay? HoaCalendarEvenOddDay { get; set; }
    }
}
