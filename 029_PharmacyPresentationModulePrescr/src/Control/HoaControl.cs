/*
 * Declares three delegate signatures for column events: two receive the affected HoaColumnHeader,
 * and one receives an array of column indexes to delete.
 */
using System.Windows.Controls.Primitives;
using Pharmacy.Presentation.Module.Prescription.Common;

namespace Pharmacy.Presentation.Module.Prescription.Control
{
    public delegate void AddColumnEventHandler(HoaColumnHeader header);

    public delegate void HeaderChangedEventHandler(HoaColumnHeader header);

    public delegate void DeleteColumnsEventHandler(int[] indexes);
}
