/*
 * Lets an item carry a settable flag marking it as a separator.
 */
namespace Infrastructure.WPF.ComboBoxSeparator
{
    public interface IComboBoxSeparator
    {
        bool IsSeparator
        {
            get;
            set;
        }
    }
}
