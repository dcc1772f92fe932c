/*
 * Like Action<T> but takes its argument by ref, so the callee can replace the caller's variable.
 */
namespace Infrastructure.Common.CustomType
{
    public delegate void ActionRef<T>(ref T item);
}
