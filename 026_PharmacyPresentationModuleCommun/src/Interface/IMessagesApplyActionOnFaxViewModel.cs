/*
 * Contract with one operation that removes empty Rx link items and returns a flag.
 */
namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface IMessagesApplyActionOnFaxViewModel
    {
        #region Commands

        bool RemoveEmptyLinkRxItems();

        #endregion
    }
}
