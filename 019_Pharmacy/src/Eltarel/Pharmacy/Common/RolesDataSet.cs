namespace Eltarel.Pharmacy.Common
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// The data of the roles editor: table SelectRoles, one row per worker with its permission on
    /// the chosen item (columns workerId, worker, permit, as dbo.SelectRoles returns them).
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    public class RolesDataSet : DataSet
    {
        public RolesDataSet()
        {
            DataSetName = "RolesDataSet";
            var table = new DataTable("SelectRoles");
            var workerId = table.Columns.Add("workerId", typeof(byte));
            table.Columns.Add("worker", typeof(string));
            table.Columns.Add("permit", typeof(bool));
            table.PrimaryKey = new[] { workerId };
            Tables.Add(table);
        }

        protected RolesDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
