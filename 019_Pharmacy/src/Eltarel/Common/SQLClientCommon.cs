namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// Connection string override and SQL error text for the forms.
    /// </summary>
    public static class SQLClientCommon
    {
        /// <summary>
        /// When set, replaces the connection string of the settings in every connection form.
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// Adds the message of each SQL error of the exception to the queue.
        /// </summary>
        public static void SQLErrors(SqlException exception, Queue<string> errors)
        {
            foreach (SqlError error in exception.Errors)
            {
                errors.Enqueue(error.Message.Localizable());
            }
        }

        /// <summary>
        /// Joins the queued errors, one a line, leaving out those already in errorsSet (shown
        /// for an earlier row); the new ones are added to it.
        /// </summary>
        public static string SQLMessage(Queue<string> errors, HashSet<string> errorsSet)
        {
            var lines = new List<string>();
            while (errors.Count > 0)
            {
                string error = errors.Dequeue();
                if (errorsSet == null || errorsSet.Add(error))
                {
                    lines.Add(error);
                }
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
