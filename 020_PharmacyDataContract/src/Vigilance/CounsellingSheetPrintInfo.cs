/*
 * Plain holder for counselling sheet print settings: schedule display flags, the schedule item
 * lines, the monograph type, and whether printing was started manually.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Vigilance.Enum;

namespace Pharmacy.DataContract.Vigilance
{
   public class CounsellingSheetPrintInfo
   {
      public bool ShowSchedule { get; set; }

      public bool ScheduleResultNotFound { get; set; }

      public List<string> ScheduleItems { get; set; }

      public MonographType MonographType { get; set; }

      public bool IsManualPrinting { get; set; }
   }
}
