/*
 * Builds and caches an Entity Framework connection string for SQL Server, with one lazily created
 * singleton per subclass type. Subclasses supply the config entry names, an encrypted password and
 * the EF metadata through abstract properties. LoadEntityFrameworkConnectionString reads the
 * ADO.NET string through LoadSqlConnectionString, decrypts a password if none is configured, sets
 * ApplicationIntent from GlobalContext.ApplicationReadOnlyMode, wraps the result with provider and
 * metadata, and caches it. There are two caches, read-only and read-write, and the current mode is
 * checked on every access to pick one.
 */
using System;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Security;
using Infrastructure.Server.Context;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.Entity.Core.EntityClient;

namespace Infrastructure.Server.Data
{
    /// <summary>
    /// Statics in a generic type exist once per type argument, so each closed
    /// BaseConnectionHelper&lt;T&gt; has its own Lock, singleton and cached strings.
    /// </summary>
    public abstract class BaseConnectionHelper<TItSelf> where TItSelf : class, new()
    {
        protected const string ProviderName = "System.Data.SqlClient";

        // ReSharper disable StaticFieldInGenericType
        private static readonly object Lock = new object();
        // ReSharper restore StaticFieldInGenericType

        private static volatile TItSelf _instance;

        /// <summary>
        /// These are volatile so the unlocked null check in the double-checked load sees a string
        /// written by another thread under the lock.
        /// </summary>
        private static volatile string _entityFrameworkConnectionStringReadOnly;
        private static volatile string _entityFrameworkConnectionStringReadWrite;

        protected static int? DataContextTimeout;

        /// <summary>
        /// Each subclass supplies these: the config entry names, the encrypted fallback password
        /// and the EF metadata string.
        /// </summary>
        protected abstract string EncryptedPassword { get; }
        protected abstract string SqlConnectionStringConfig { get; }
        protected abstract string ReadOnlySqlConnectionStringConfig { get; }
        protected abstract string MetadataEntityFramework { get; }
                
        #region Instance

        public static TItSelf Instance
        {
            get
            {
                // This is double-checked locking: the outer check avoids taking the lock once the
                // instance exists, and the inner check stops two racing threads from each
                // constructing one. The same Lock also guards the connection string load.
                if (_instance == null)
                {
                    lock (Lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TItSelf();
                        }
                    }
                }

                return _instance;
            }
        }

        #endregion

        #region Entity Framework Connection String

        private string EntityFrameworkConnectionString
        {
            get
            {
                // Both ApplicationIntentReadOnly and ReadOnlyServer map to the read-only cache;
                // every other mode uses the read-write cache. Because the mode is read on each get
                // and set, changing it switches caches without clearing either one.
                return GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ApplicationIntentReadOnly || GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ReadOnlyServer ?
                    _entityFrameworkConnectionStringReadOnly :
                    _entityFrameworkConnectionStringReadWrite;
            }
            set 
            {
                if (GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ApplicationIntentReadOnly || GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ReadOnlyServer)
                {
                    _entityFrameworkConnectionStringReadOnly = value;
                }
                else
                {
                    _entityFrameworkConnectionStringReadWrite = value;
                }
            }
        }

        /// <summary>
        /// The connectionString argument is used only while the cache for the current mode is
        /// empty; once a value is cached, later arguments are ignored and the cached string is
        /// returned.
        /// </summary>
        protected virtual string LoadEntityFrameworkConnectionString(string connectionString = null)
        {
            if (EntityFrameworkConnectionString == null)
            {
                lock (Lock)
                {
                    if (EntityFrameworkConnectionString == null)
                    {
                        if (connectionString == null)
                        {
                            // Only ReadOnlyServer reads the read-only config entry.
                            // ApplicationIntentReadOnly still reads the main entry and gets its
                            // read-only behaviour from the ApplicationIntent set below.
                            connectionString = LoadSqlConnectionString(GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ReadOnlyServer);
                        }

                        SqlConnectionStringBuilder sqlConnection = new SqlConnectionStringBuilder(connectionString);
                        // A password already in the connection string takes precedence; the
                        // decrypted EncryptedPassword is used only when that password is null or
                        // empty.
                        if(string.IsNullOrEmpty(sqlConnection.Password))
                        {
                            sqlConnection.Password = StrongPasswordEncrypter.Decrypt(EncryptedPassword);
                        }
                        sqlConnection.ApplicationIntent = GlobalContext.ApplicationReadOnlyMode == ApplicationReadOnlyMode.ApplicationIntentReadOnly ? ApplicationIntent.ReadOnly : ApplicationIntent.ReadWrite;

                        EntityConnectionStringBuilder entityConnectionString = new EntityConnectionStringBuilder
                                   {
                                       Provider = ProviderName,
                                       ProviderConnectionString = sqlConnection.ConnectionString,
                                       Metadata = MetadataEntityFramework
                                   };

                        EntityFrameworkConnectionString =  entityConnectionString.ToString();
                    }
                }
            }

            return EntityFrameworkConnectionString;
        }

        #endregion

        /// <summary>
        /// When the named entry is missing from configuration, this returns an empty string rather
        /// than null.
        /// </summary>
        internal string LoadSqlConnectionString(bool isReadOnly = false)
        {
            var connectionSqlString = string.Empty;
            var connectionStringSetting = isReadOnly ? ConfigurationManager.ConnectionStrings[ReadOnlySqlConnectionStringConfig] : ConfigurationManager.ConnectionStrings[SqlConnectionStringConfig];
            if (connectionStringSetting != null)
            {
                connectionSqlString = connectionStringSetting.ConnectionString;
            }

            return connectionSqlString;
        }
    }
}
