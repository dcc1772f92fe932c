/*
 * Returns the single-letter key tip for each quick Rx selection shortcut. Default and Custom have
 * no key tip and return null, so callers must expect null. Any value not handled by the switch
 * throws NotImplementedException, which means every new shortcut member needs a case here.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class QuickRxSelectionShortcutExtensions
    {
        public static string GetKeyTip(this QuickRxSelectionShortcut quickRxSelectionShortcut)
        {
            // Each of the fifteen letters appears once, so a new shortcut needs a letter not yet
            // in use to keep the key tips distinct.
            switch (quickRxSelectionShortcut)
            {
                case QuickRxSelectionShortcut.Default:
                    return null;
                case QuickRxSelectionShortcut.SelectAll:
                    return "A";
                case QuickRxSelectionShortcut.CompliancePack:
                    return "C";
                case QuickRxSelectionShortcut.CompliancePackIncludingDeferred:
                    return "F";
                case QuickRxSelectionShortcut.SpecializedPackaging:
                    return "S";
                case QuickRxSelectionShortcut.SpecializedPackagingIncludingDeferred:
                    return "E";
                case QuickRxSelectionShortcut.InBatch:
                    return "B";
                case QuickRxSelectionShortcut.InBatchIncludingDeferred:
                    return "N";
                case QuickRxSelectionShortcut.PatientPortal:
                    return "P";
                case QuickRxSelectionShortcut.OrderRefill:
                    return "G";
                case QuickRxSelectionShortcut.OrderRenewal:
                    return "O";
                case QuickRxSelectionShortcut.RxOnMarChart:
                    return "M";
                case QuickRxSelectionShortcut.RxOnMarChartIncludingDeferred:
                    return "L";
                case QuickRxSelectionShortcut.CurrentDay:
                    return "D";
                case QuickRxSelectionShortcut.CurrentDayDeferredRx:
                    return "R";
                case QuickRxSelectionShortcut.UnselectAll:
                    return "U";
                case QuickRxSelectionShortcut.Custom:
                    return null;
                default:
                    // Throwing makes an unhandled member fail on its first use instead of quietly
                    // showing no key tip.
                    throw new NotImplementedException(quickRxSelectionShortcut + " KeyTip not implemented");
            }
        }
    }
}
