/*
 * Orders items for syncing: items that are not IDeletable first, then deleted items by their
 * Deleted time, then items not deleted last; ties fall back to Timestamp, with items lacking one
 * first.
 */
using Infrastructure.DataContract.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Server.DataHelpers
{
    public static class SortHelper
    {
        #region Public Methods
        public static IEnumerable<T> SortDataToSync<T>(IEnumerable<T> listDataToSync)
        {
            // Sorting is deferred until the result is enumerated; a null Deleted maps to
            // DateTime.MaxValue so that item sorts last.
            listDataToSync = listDataToSync.OrderBy(e => { var entity = e as IDeletable; return entity != null ? entity.Deleted.GetValueOrDefault(DateTime.MaxValue) : DateTime.MinValue; })
                        .ThenBy(e =>
                        {
                            var trackable = e as ITimestampable;
                            return trackable != null ? trackable.Timestamp : DateTime.MinValue;
                        });  
            return listDataToSync;
        }
        #endregion
    }
}
