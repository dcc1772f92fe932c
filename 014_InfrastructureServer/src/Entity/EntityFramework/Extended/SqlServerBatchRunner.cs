/*
 * Runs set-based DELETE and UPDATE statements on SQL Server from an EF ObjectQuery without loading
 * entities. Both paths take the store connection from GetStore, open it if needed and begin a
 * transaction. GetSelectSql turns the query into a key-only SELECT and copies its parameters onto
 * the command, and that SELECT is inner-joined to the target table on every key column. Update
 * also translates a member-init expression into SET clauses: captured values become parameters,
 * and values that read the row come from EF-generated SQL parsed with a regex. Connection and
 * transaction are closed or disposed only when this code opened them.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Data.Common;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EntityFramework;
using EntityFramework.Extensions;
using EntityFramework.Mapping;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.Server.Entity.EntityFramework.Extended
{
    /// <summary>
    /// This class implements the batch delete and update according to the current only extendable
    /// database engine Microsoft SQL Server.
    /// </summary>
    public class SqlServerBatchRunner : IBatchRunner
    {
        /// <summary>
        /// With async false InternalDelete never awaits, so the Task is already complete and
        /// .Result does not block. Exceptions surface wrapped in an AggregateException.
        /// </summary>
        public int Delete<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query) where TEntity : class
        {
            return this.InternalDelete<TEntity>(objectContext, entityMap, query)
                .Result;
        }

        /// <summary>
        /// Deletes all instances of <see cref="TEntity" /> according to the DB table mapped in the EntityMap instance.
        /// Entities loaded in the current context aren't removed neither updated.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity to delete.</typeparam>
        /// <param name="objectContext">The EntityFramework context helping to make the DB query and execute it.</param>
        /// <param name="entityMap">The mapping class of the actual DB to manipulate for a <see cref="TEntity" />.</param>
        /// <param name="query">The DB query that defines the semantics of the delete.</param>
        public Task<int> DeleteAsync<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query) where TEntity : class
        {
            // Passing true makes InternalDelete await ExecuteNonQueryAsync.
            return this.InternalDelete(objectContext, entityMap, query, true);
        }

        private async Task<int> InternalDelete<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query, bool async = false) where TEntity : class
        {
            DbConnection deleteConnection = null;
            DbTransaction deleteTransaction = null;
            DbCommand deleteCommand = null;
            bool ownConnection = false;
            bool ownTransaction = false;

            try
            {
                var store = GetStore(objectContext);
                deleteConnection = store.Item1;
                deleteTransaction = store.Item2;
                // ownConnection records that this method opened the connection, so the finally
                // block closes only a connection it opened itself.
                if (deleteConnection.State != ConnectionState.Open)
                {
                    deleteConnection.Open();
                    ownConnection = true;
                }

                // GetStore returns a null transaction in both of its branches, so a new
                // transaction is begun, committed and disposed here on every call.
                if (deleteTransaction == null)
                {
                    deleteTransaction = deleteConnection.BeginTransaction();
                    ownTransaction = true;
                }

                deleteCommand = deleteConnection.CreateCommand();
                deleteCommand.Transaction = deleteTransaction;

                // The context's timeout is copied only when set; otherwise the command keeps the
                // provider default.
                if (objectContext.CommandTimeout != null)
                {
                    deleteCommand.CommandTimeout = (int)objectContext.CommandTimeout;
                }

                // This call also adds the query's parameters to deleteCommand, so it must run on
                // the same command that later receives the DELETE text.
                string sqlQuery = GetSelectSql(query, entityMap, deleteCommand);

                StringBuilder deleteSql = new StringBuilder(sqlQuery.Length * 2);
                deleteSql.Append("DELETE ");
                deleteSql.Append(entityMap.TableName);
                deleteSql.AppendLine();

                // With table T and key Id the text becomes "DELETE T FROM T AS j0 INNER JOIN
                // (<select>) AS j1 ON (j0.[Id] = j1.[Id])", which deletes only rows whose keys the
                // query returns.
                deleteSql.AppendFormat("FROM {0} AS j0 INNER JOIN (", entityMap.TableName);
                deleteSql.AppendLine();

                deleteSql.AppendLine(sqlQuery);

                deleteSql.Append(") AS j1 ON (");

                // Despite its name, isFirst means "a key was already written". For keys A and B
                // this gives "j0.[A] = j1.[A] AND j0.[B] = j1.[B]".
                bool isFirst = false;
                foreach (var p in entityMap.KeyMaps)
                {
                    if (isFirst)
                    {
                        deleteSql.Append(" AND ");
                    }

                    deleteSql.AppendFormat("j0.[{0}] = j1.[{0}]", p.ColumnName);
                    isFirst = true;
                }

                deleteSql.Append(")");

                deleteCommand.CommandText = deleteSql.ToString();

                // This is the row count reported by SQL Server.
                int results =
                    async ? await deleteCommand.ExecuteNonQueryAsync().ConfigureAwait(false) : deleteCommand.ExecuteNonQuery();

                if (ownTransaction)
                {
                    deleteTransaction.Commit();
                }

                return results;
            }
            finally
            {
                // If execution throws before the commit, the owned transaction is disposed
                // uncommitted, which rolls it back.
                if (deleteCommand != null)
                    deleteCommand.Dispose();

                if (deleteTransaction != null && ownTransaction)
                    deleteTransaction.Dispose();

                if (deleteConnection != null && ownConnection)
                    deleteConnection.Close();
            }
        }

        /// <summary>
        /// Performs a DB row update according to a EF context, a query result and an update expression.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity where the update is performed.</typeparam>
        /// <param name="objectContext">The EF context helping to make the DB operations.</param>
        /// <param name="entityMap">The mapping between the DB and the EF context using this repository.</param>
        /// <param name="query">The sql query defining which rows will be updated.</param>
        /// <param name="updateExpression">The update instructions to perform on the DB. It it built in ET (Expression Tree) to perform an update manner.</param>
        public int Update<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query, Expression<Func<TEntity, TEntity>> updateExpression)
            where TEntity : class
        {
            // This blocks on the Task, as Delete does; with async false it is already complete.
            return this.InternalUpdate(objectContext, entityMap, query,
                updateExpression).Result;
        }

        /// <summary>
        /// Performs a DB row update according to a EF context, a query result and an update expression.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity where the update is performed.</typeparam>
        /// <param name="objectContext">The EF context helping to make the DB operations.</param>
        /// <param name="entityMap">The mapping between the DB and the EF context using this repository.</param>
        /// <param name="query">The sql query defining which rows will be updated.</param>
        /// <param name="updateExpression">The update instructions to perform on the DB. It it built in ET (Expression Tree) to perform an update manner.</param>
        public Task<int> UpdateAsync<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query, Expression<Func<TEntity, TEntity>> updateExpression)
                where TEntity : class
        {
            return this.InternalUpdate(objectContext, entityMap, query,
                updateExpression, true);
        }

        /// <summary>
        /// Builds "UPDATE T SET ... FROM T AS j0 INNER JOIN (key select) AS j1 ON keys", with one
        /// SET clause for each assignment in updateExpression.
        /// </summary>
        private async Task<int> InternalUpdate<TEntity>(ObjectContext objectContext, EntityMap entityMap,
            ObjectQuery<TEntity> query, Expression<Func<TEntity, TEntity>> updateExpression, 
            bool async = false)
            where TEntity : class
        {
            DbConnection updateConnection = null;
            DbTransaction updateTransaction = null;
            DbCommand updateCommand = null;

            bool ownConnection = false;
            bool ownTransaction = false;

            try
            {
                var store = GetStore(objectContext);
                updateConnection = store.Item1;
                updateTransaction = store.Item2;
                if (updateConnection.State != ConnectionState.Open)
                {
                    updateConnection.Open();
                    ownConnection = true;
                }

                if (updateTransaction == null)
                {
                    updateTransaction = updateConnection.BeginTransaction();
                    ownTransaction = true;
                }

                updateCommand = updateConnection.CreateCommand();
                updateCommand.Transaction = updateTransaction;

                if (objectContext.CommandTimeout != null)
                {
                    updateCommand.CommandTimeout = (int)objectContext.CommandTimeout;
                }


                string sqlQuery = GetSelectSql(query, entityMap, updateCommand);

                StringBuilder updateSql = new StringBuilder(sqlQuery.Length * 2);
                updateSql.Append("UPDATE ");
                updateSql.Append(entityMap.TableName);
                updateSql.AppendLine(" SET ");

                // Only an object initializer body is accepted, for example x => new Order { Status
                // = 2, Total = x.Price * x.Qty }.
                var memberInitExpression = updateExpression.Body as MemberInitExpression;

                if (memberInitExpression == null)
                {
                    throw new ArgumentException("The update expression must be of type MemberInitExpression.",
                        "updateExpression");
                }

                // One counter numbers every parameter this method adds, constants and subquery
                // values alike, so names run p__update__0, p__update__1 and so on without
                // repeating.
                int saveParamIndex = 0;
                bool isFirst = false;
                foreach (MemberBinding memberBinding in memberInitExpression.Bindings)
                {

                    if (isFirst)
                    {
                        updateSql.AppendLine(", ");
                    }

                    // The column comes from the property map by matching the assigned member's
                    // name.
                    string propertyName = memberBinding.Member.Name;
                    string columnName =
                        entityMap.PropertyMaps.Where(p => p.PropertyName == propertyName).Select(p => p.ColumnName).
                            FirstOrDefault();

                    var memberAssignment = memberBinding as MemberAssignment;
                    if (!(memberBinding is MemberAssignment))
                    {
                        throw new ArgumentException("The update expression MemberBinding must only by type MemberAssignment.",
                            "updateExpression");
                    }

                    Expression valueExpression = memberAssignment.Expression;

                    ParameterExpression parameterExpression = null;
                    // This walks the value expression looking for a parameter of the entity type.
                    // Finding one means the value depends on the row being updated.
                    valueExpression.Visit<ParameterExpression>(p =>
                        {
                            if (p.Type == entityMap.EntityType)
                            {
                                parameterExpression = p;
                            }
                            return p;
                        });

                    // With no entity reference the value is computed once in memory. A constant is
                    // read directly; anything else, such as a captured local or DateTime.UtcNow,
                    // is compiled and invoked, and the result applies to all rows.
                    if (parameterExpression == null)
                    {
                        object scalar;
                        if (valueExpression.NodeType == ExpressionType.Constant)
                        {
                            var constantExpression = valueExpression as ConstantExpression;

                            if (!(valueExpression is ConstantExpression))
                            {
                                throw new ArgumentException(
                                    "The MemberAssignment expression is not a ConstantExpression.",
                                    "updateExpression");
                            }

                            scalar = constantExpression.Value;
                        }
                        else
                        {
                            scalar = Expression.Lambda(valueExpression)
                                .Compile()
                                .DynamicInvoke();
                        }


                        // A null result becomes a literal NULL, because no parameter is created
                        // for it.
                        if (scalar != null)
                        {
                            // For example, the first constant assignment Status = 2 adds
                            // @p__update__0 with value 2 and emits "[Status] = @p__update__0".
                            string paramName = "p__update__" + saveParamIndex++;
                            DbParameter parameter = updateCommand.CreateParameter();
                            parameter.ParameterName = paramName;
                            parameter.Value = scalar;
                            updateCommand.Parameters.Add(parameter);

                            updateSql.AppendFormat("[{0}] = @{1}", columnName, paramName);
                        }
                        else
                        {
                            updateSql.AppendFormat("[{0}] = NULL", columnName);
                        }

                    }
                    else
                    {
                        // For a row-dependent value, this builds objectSet.Select(x => value) so
                        // that EF generates the SQL for the expression.
                        ObjectSet<TEntity> objectSet = objectContext.CreateObjectSet<TEntity>();
                        Type[] genTypes = { entityMap.EntityType, valueExpression.Type };
                        ConstantExpression constantExpression = Expression.Constant(objectSet);
                        LambdaExpression lambdaExpression = Expression.Lambda(valueExpression, parameterExpression);
                        var callExpression = Expression.Call(typeof(Queryable), "Select", genTypes, constantExpression,
                            lambdaExpression);

                        ObjectQuery subQuery = objectSet.CreateQuery(callExpression, entityMap.EntityType);

                        string subSelect = subQuery.ToTraceString();

                        // This expects the generated text to look like "SELECT <expr> AS [alias]
                        // FROM [schema].[table] AS [alias]" and captures the expression and the
                        // table alias.
                        string regEx =
                            @"SELECT\s*\r?\n\s*(?<ColumnValue>.+)?\s*AS\s*(?<ColumnAlias>\[\w+\])\r?\n\s*FROM\s*(?<TableName>\[\w+\]\.\[\w+\]|\[\w+\])\s*AS\s*(?<TableAlias>\[\w+\])";

                        var match = Regex.Match(subSelect, regEx);
                        // The assignment is rejected when the generated SQL does not fit that
                        // layout.
                        if (!match.Success)
                        {
                            throw new ArgumentException("The MemberAssignment expression could not be processed.",
                                "updateExpression");
                        }

                        string columnValue = match.Groups["ColumnValue"].Value;
                        string tableAlias = match.Groups["TableAlias"].Value;

                        // Removing the alias prefix turns "[A].[Price] * [A].[Qty]" into "[Price]
                        // * [Qty]", so that the columns are resolved against the UPDATE
                        // statement's own FROM clause.
                        columnValue = columnValue.Replace(tableAlias + ".", "");

                        // The subquery's parameters are renamed into the p__update__ series and
                        // replaced in the text by name, so they cannot clash with the key select's
                        // parameters, which keep their EF names.
                        foreach (var entityParameter in subQuery.Parameters)
                        {
                            string newParamName = "p__update__" + saveParamIndex++;

                            DbParameter newParamterParameter = updateCommand.CreateParameter();
                            newParamterParameter.ParameterName = newParamName;
                            // A null value becomes DBNull.Value, since ADO.NET needs it to send
                            // SQL NULL.
                            newParamterParameter.Value = entityParameter.Value ?? DBNull.Value;
                            updateCommand.Parameters.Add(newParamterParameter);

                            columnValue = columnValue.Replace(entityParameter.Name, newParamName);
                        }

                        updateSql.AppendFormat("[{0}] = {1}", columnName, columnValue);
                    }

                    // Setting the flag makes every later assignment start with ", ".
                    isFirst = true;
                }

                updateSql.AppendLine(" ");
                updateSql.AppendFormat("FROM {0} AS j0 INNER JOIN (", entityMap.TableName);
                updateSql.AppendLine();

                updateSql.AppendLine(sqlQuery);

                updateSql.Append(") AS j1 ON (");

                // The flag is reset so the key join list starts without a leading AND.
                isFirst = false;
                foreach (var p in entityMap.KeyMaps)
                {
                    if (isFirst)
                    {
                        updateSql.Append(" AND ");
                    }

                    updateSql.AppendFormat("j0.[{0}] = j1.[{0}]", p.ColumnName);
                    isFirst = true;
                }

                updateSql.Append(")");

                updateCommand.CommandText = updateSql.ToString();

                int results = async ? await updateCommand.ExecuteNonQueryAsync().ConfigureAwait(false) : updateCommand.ExecuteNonQuery();

                if (ownTransaction)
                {
                    updateTransaction.Commit();
                }

                return results;
            }
            finally
            {
                if (updateCommand != null)
                    updateCommand.Dispose();

                if (updateTransaction != null && ownTransaction)
                    updateTransaction.Dispose();

                if (updateConnection != null && ownConnection)
                    updateConnection.Close();
            }

        }

        /// <summary>
        /// An EntityConnection is unwrapped to its store connection so raw SQL can run on a plain
        /// DbCommand; any other connection is used as it is.
        /// </summary>
        private static Tuple<DbConnection, DbTransaction> GetStore(ObjectContext objectContext)
        {
            var connection = objectContext.Connection;

            var entityConnection = connection as System.Data.Entity.Core.EntityClient.EntityConnection;
            if (entityConnection == null)
            {
                return new Tuple<DbConnection, DbTransaction>(connection, null);
            }

            return new Tuple<DbConnection, DbTransaction>(entityConnection.StoreConnection, null);
        }

        /// <summary>
        /// For keys Id and Version this builds the Dynamic LINQ projection "new(Id, Version)". The
        /// length test exceeds 4 only after the first key, because "new(" is 4 characters, so
        /// commas appear only between keys.
        /// </summary>
        private static string GetSelectSql<TEntity>(ObjectQuery<TEntity> query, EntityMap entityMap,
            DbCommand command) where TEntity : class
        {
            StringBuilder keys = new StringBuilder(50);
            keys.Append("new(");
            foreach (var p in entityMap.KeyMaps)
            {
                if (keys.Length > 4)
                {
                    keys.Append(", ");
                }

                keys.Append(p.PropertyName);
            }
            keys.Append(")");

            // The projected query must still be an ObjectQuery, because ToTraceString and
            // Parameters are read from it.
            var q = DynamicQueryableExtensions.Select(query, keys.ToString()) as ObjectQuery;
            if (q == null)
            {
                throw new ArgumentException("The query must be of type ObjectQuery.", "query");
            }

            string commandText = q.ToTraceString();
            // The query's parameters are copied under their EF names, with null sent as
            // DBNull.Value, so the placeholders in the returned text resolve on the caller's
            // command.
            foreach (var p in q.Parameters)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = p.Name;
                parameter.Value = p.Value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }

            return commandText;
        }
    }
}
