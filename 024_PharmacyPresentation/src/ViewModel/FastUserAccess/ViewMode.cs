/*
 * Fast user access screen modes; no member is 0, so an unset value matches none of them.
 */
namespace Pharmacy.Presentation.ViewModel.FastUserAccess
{
    enum ViewMode
    {
        FirstLogon = 1,
        Pin = 2,
        SwitchUser = 3,
        Pwd = 4
    }
}
