using System.Data.Entity.Core.Objects.DataClasses;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Data
{
    public enum DatabaseOperation
    {
        Insert,
        Update,
        Delete,
    }

    public delegate void DeleteEntityEventHandler(object sender, DeleteEntityEventArgs e);
}
