/*
 * Input for a print options popup: the default copy count and the page count.
 */
namespace Pharmacy.Presentation.Model
{
    public class PrintWithOptionsAdditionalData
    {
        public int DefaultNumberOfCopies { get; set; }
        public int PageCount { get; set; }
    }
}
