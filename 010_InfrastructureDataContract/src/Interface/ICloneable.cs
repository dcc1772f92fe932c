using System;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// An Interface that allows one to clone (copy) his Object.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ICloneable<T> : ICloneable
    {
        /// <summary>
        /// Clone the current instance into the <paramref name="target"/>.
        /// </summary>
        /// <param name="target"></param>
        void Clone(T target);
    }
}
