/*
 * Plain mutable record pairing two integer positions with a TimeSpan value and an editing flag,
 * without validation.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.Common
{
    public class HoaColumnHeader
    {
        public int Index { get; set; }

        public int DisplayIndex { get; set; }

        public TimeSpan Value { get; set; }

        public bool IsEditing { get; set; }
    }
}
