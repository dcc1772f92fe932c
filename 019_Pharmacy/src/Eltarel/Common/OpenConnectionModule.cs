namespace Eltarel.Common
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Opens a connection for the span of a using block and closes it again only when it was
    /// closed before, so nested blocks share one open connection.
    /// </summary>
    public static class OpenConnectionModule
    {
        [ThreadStatic]
        private static SqlConnection _threadConnection;

        /// <summary>
        /// The main connection of the current thread, set by the frame form.
        /// </summary>
        public static SqlConnection ThreadConnection
        {
            get { return _threadConnection; }
            set { _threadConnection = value; }
        }

        public static OpenConnectionHelper MyOpen(SqlConnection connection)
        {
            return new OpenConnectionHelper(connection);
        }

        /// <summary>
        /// Disposing closes the connection if this helper opened it.
        /// </summary>
        public sealed class OpenConnectionHelper : IDisposable
        {
            private readonly SqlConnection _connection;
            private readonly bool _opened;

            public OpenConnectionHelper(SqlConnection connection)
            {
                _connection = connection;
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                    _opened = true;
                }
            }

            public void Dispose()
            {
                if (_opened)
                {
                    _connection.Close();
                }
            }
        }
    }
}
