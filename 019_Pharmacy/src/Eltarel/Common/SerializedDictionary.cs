namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The profile values a form writes, kept as a dictionary that can be serialized to store
    /// them.
    /// </summary>
    [Serializable]
    public class SerializedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SerializedDictionary()
        {
        }

        protected SerializedDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
