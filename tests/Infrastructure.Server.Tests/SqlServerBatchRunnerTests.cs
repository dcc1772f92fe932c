using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Linq;
using EntityFramework.Mapping;
using Infrastructure.Server.Entity.EntityFramework.Extended;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class SqlServerBatchRunnerTests
    {
        #region Model

        public class Patient
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public int Visits { get; set; }
        }

        /// <summary>SQL Server 2012 model over a connection that records the commands it is given.</summary>
        [DbConfigurationType(typeof(BatchConfiguration))]
        public class BatchContext : DbContext
        {
            static BatchContext()
            {
                Database.SetInitializer<BatchContext>(null);
            }

            public BatchContext(DbConnection connection) : base(connection, true)
            {
            }

            public DbSet<Patient> Patients { get; set; }

            protected override void OnModelCreating(DbModelBuilder modelBuilder)
            {
                modelBuilder.Entity<Patient>().ToTable("Patient", "dbo");
            }
        }

        public class BatchConfiguration : DbConfiguration
        {
            public BatchConfiguration()
            {
                SetProviderFactory("System.Data.SqlClient", SqlClientFactory.Instance);
                SetProviderServices("System.Data.SqlClient", SqlProviderServices.Instance);
                SetManifestTokenResolver(new FixedTokenResolver());
            }

            private sealed class FixedTokenResolver : IManifestTokenResolver
            {
                public string ResolveManifestToken(DbConnection connection)
                {
                    return "2012";
                }
            }
        }

        /// <summary>A SQL Server connection that keeps the commands instead of sending them.</summary>
        private sealed class RecordingConnection : DbConnection
        {
            private ConnectionState _state = ConnectionState.Closed;

            public List<DbCommand> Executed { get; } = new List<DbCommand>();
            public override string ConnectionString { get; set; } = "Data Source=127.0.0.1;Initial Catalog=Batch";
            public override string Database => "Batch";
            public override string DataSource => "127.0.0.1";
            public override string ServerVersion => "11.00.0000";
            public override ConnectionState State => _state;
            protected override DbProviderFactory DbProviderFactory => SqlClientFactory.Instance;
            public override void ChangeDatabase(string databaseName) { }
            public override void Open() { _state = ConnectionState.Open; }
            public override void Close() { _state = ConnectionState.Closed; }
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new RecordingTransaction(this);
            protected override DbCommand CreateDbCommand() => new RecordingCommand(this);

            private sealed class RecordingTransaction : DbTransaction
            {
                private readonly DbConnection _connection;
                public RecordingTransaction(DbConnection connection) { _connection = connection; }
                public override IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
                protected override DbConnection DbConnection => _connection;
                public override void Commit() { }
                public override void Rollback() { }
            }

            private sealed class RecordingCommand : DbCommand
            {
                private readonly RecordingConnection _connection;
                private readonly SqlCommand _parameters = new SqlCommand();
                public RecordingCommand(RecordingConnection connection) { _connection = connection; }
                public override string CommandText { get; set; }
                public override int CommandTimeout { get; set; }
                public override CommandType CommandType { get; set; }
                public override bool DesignTimeVisible { get; set; }
                public override UpdateRowSource UpdatedRowSource { get; set; }
                protected override DbConnection DbConnection { get; set; }
                protected override DbParameterCollection DbParameterCollection => _parameters.Parameters;
                protected override DbTransaction DbTransaction { get; set; }
                public override void Cancel() { }
                public override int ExecuteNonQuery() { _connection.Executed.Add(this); return 2; }
                public override object ExecuteScalar() { throw new InvalidOperationException(); }
                public override void Prepare() { }
                protected override DbParameter CreateDbParameter() => new SqlParameter();
                protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { throw new InvalidOperationException(); }
            }
        }

        #endregion

        private static EntityMap PatientMap()
        {
            var map = new EntityMap(typeof(Patient)) { TableName = "[dbo].[Patient]" };
            map.KeyMaps.Add(new PropertyMap("Id", "Id"));
            map.PropertyMaps.Add(new PropertyMap("Id", "Id"));
            map.PropertyMaps.Add(new PropertyMap("Name", "Name"));
            map.PropertyMaps.Add(new PropertyMap("Visits", "Visits"));
            return map;
        }

        private static ObjectQuery<Patient> FrequentPatients(ObjectContext objectContext, int minimumVisits)
        {
            return (ObjectQuery<Patient>)objectContext.CreateObjectSet<Patient>().Where(p => p.Visits > minimumVisits);
        }

        [Fact]
        public void DeleteJoinsTheTableToTheKeysOfTheQueryWithItsValuesAsParameters()
        {
            var connection = new RecordingConnection();
            using (var context = new BatchContext(connection))
            {
                var objectContext = ((IObjectContextAdapter)context).ObjectContext;

                var deleted = new SqlServerBatchRunner().Delete(objectContext, PatientMap(), FrequentPatients(objectContext, 3));

                Assert.Equal(2, deleted);
                var command = Assert.Single(connection.Executed);
                Assert.StartsWith("DELETE [dbo].[Patient]", command.CommandText);
                Assert.Contains("FROM [dbo].[Patient] AS j0 INNER JOIN (", command.CommandText);
                Assert.EndsWith(") AS j1 ON (j0.[Id] = j1.[Id])", command.CommandText);
                var parameter = Assert.Single(command.Parameters.Cast<DbParameter>());
                Assert.Contains("@" + parameter.ParameterName, command.CommandText);
                Assert.Equal(3, parameter.Value);
                Assert.DoesNotContain("> 3", command.CommandText);
            }
        }

        [Fact]
        public void UpdateSetsConstantsAndComputedValuesAsParameters()
        {
            var connection = new RecordingConnection();
            using (var context = new BatchContext(connection))
            {
                var objectContext = ((IObjectContextAdapter)context).ObjectContext;
                var step = 5;

                new SqlServerBatchRunner().Update(objectContext, PatientMap(), FrequentPatients(objectContext, 3),
                    p => new Patient { Name = "Closed", Visits = p.Visits + step });

                var command = Assert.Single(connection.Executed);
                var parameters = command.Parameters.Cast<DbParameter>().ToDictionary(p => p.ParameterName, p => p.Value);
                Assert.StartsWith("UPDATE [dbo].[Patient] SET", command.CommandText);
                Assert.Contains("[Name] = @p__update__0", command.CommandText);
                Assert.Equal("Closed", parameters["p__update__0"]);
                Assert.Contains("[Visits] = ", command.CommandText);
                Assert.Contains("@p__update__1", command.CommandText);
                Assert.Equal(5, parameters["p__update__1"]);
                Assert.DoesNotContain("Closed", command.CommandText);
                Assert.EndsWith(") AS j1 ON (j0.[Id] = j1.[Id])", command.CommandText);
            }
        }
    }
}
