/*
 * Holds tabular results as plain strings: several data sets, each with an index, a name and rows
 * of cell values.
 */
using System.Collections.Generic;

namespace Infrastructure.Server.Data
{
    public class GenericDataSetResult
    {
        public IEnumerable<DataSetResult> Results { get; set; }
    }

    public class DataSetResult
    {
        public short DataSetIndex { get; set; }

        public string DataSetName { get; set; }

        public IEnumerable<IEnumerable<string>> Data { get; set; }
        
    }
}
