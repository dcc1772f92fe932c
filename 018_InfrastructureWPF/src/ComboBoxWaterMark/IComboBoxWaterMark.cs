/*
 * Lets an item carry a settable flag marking it as a watermark.
 */
namespace Infrastructure.WPF.ComboBoxWaterMark
{
    public interface IComboBoxWaterMark
    {
        bool IsWaterMark
        {
            get;
            set;
        }
    }
}
