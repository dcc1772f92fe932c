/*
 * Holds an optional product id and image index beside a BitmapImage slot; all are settable and
 * start as null.
 */
using System;
using System.Windows.Media.Imaging;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class BalanceOwingGetImageArgument
    {
        public Guid? ProductUniqueId { get; set; }
        public int? ImageSelectedIndex { get; set; }
        public BitmapImage ImageReturned { get; set; }
    }
}
