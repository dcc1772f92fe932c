/*
 * Read-only page of results holding the items plus offset, count and total. All four are set once
 * in the constructor. Items must derive from DataContractBase.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.Commerce.Paging
{
    public class DataContractPage<TDataContract> where TDataContract : DataContractBase
    {
        #region Constructors

        /// <summary>
        /// Omitted numbers default to zero. The data reference is stored as passed, so a lazy
        /// sequence runs again each time Data is enumerated.
        /// </summary>
        public DataContractPage(IEnumerable<TDataContract> data, int offset = 0, int count = 0, long total = 0)
        {
            _offset = offset;
            _count = count;
            _total = total;
            _data = data;
        }

        #endregion Constructors

        #region Properties

        private readonly int _offset;

        private readonly int _count;

        private readonly long _total;

        private readonly IEnumerable<TDataContract> _data;

        public int Offset { get { return _offset; } }
        public int Count { get { return _count; } }
        public long Total { get { return _total; } }
        public IEnumerable<TDataContract> Data { get { return _data; } }

        #endregion Properties
    }
}
