/*
 * Lets an item carry a settable flag marking it as hidden.
 */
namespace Infrastructure.WPF.ComboBoxItemHidden
{
    public interface IComboBoxItemHidden
    {
        bool IsHiddenItem
        {
            get;
            set;
        }
    }
}
