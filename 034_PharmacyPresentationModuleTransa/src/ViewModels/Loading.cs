/*
 * Delegate that receives a single flag saying whether loading is under way.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public delegate void Loading(bool loading);
}
