/*
 * Empty sealed class; it declares no members or behavior.
 */
namespace Eltarel.Pharmacy.Common {
    public sealed class InternalXsdHelper {
    }
}
