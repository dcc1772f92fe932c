/*
 * Holds the messages to show when a database constraint fails on insert or update and when it
 * fails on delete, plus an integer tag; only subclasses can build one, through the protected
 * constructor.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Data
{
    public class ErrorMessageForDatabaseConstraint
    {
        protected ErrorMessageForDatabaseConstraint(string messageForInsertOrUpdate, string messageForDelete, int tag = (int)ValidationTag.None)
        {
            Tag = tag;
            MessageForInsertOrUpdate = messageForInsertOrUpdate;
            MessageForDelete = messageForDelete;
        }

        public string MessageForInsertOrUpdate { get; private set; }

        public string MessageForDelete { get; private set; }

        public int Tag { get; private set; }
    }
}
