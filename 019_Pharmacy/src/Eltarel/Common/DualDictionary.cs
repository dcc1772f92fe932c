namespace Eltarel.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A one-to-one map that can be read from either side: a menu item gives its form and the
    /// form gives its menu item.
    /// </summary>
    public class DualDictionary<TFirst, TSecond>
    {
        private readonly Dictionary<TFirst, TSecond> _firstToSecond = new Dictionary<TFirst, TSecond>();
        private readonly Dictionary<TSecond, TFirst> _secondToFirst = new Dictionary<TSecond, TFirst>();

        /// <summary>
        /// Adds the pair; either side already present makes Add throw.
        /// </summary>
        public void Add(TFirst first, TSecond second)
        {
            _firstToSecond.Add(first, second);
            _secondToFirst.Add(second, first);
        }

        public TSecond this[TFirst first]
        {
            get { return _firstToSecond[first]; }
        }

        public TFirst this[TSecond second]
        {
            get { return _secondToFirst[second]; }
        }

        public bool ContainsKey(TFirst first)
        {
            return _firstToSecond.ContainsKey(first);
        }

        public bool ContainsKey(TSecond second)
        {
            return _secondToFirst.ContainsKey(second);
        }
    }
}
