/*
 * Gives repositories built on an Entity Framework ObjectContext shared tools for several jobs. It
 * checks that the updates recorded in the database match an embedded update-order list, caps
 * report result sizes and turns update failures into validation messages chosen by constraint
 * name. It also saves entities in a detached style and builds LINQ expressions over per-language
 * columns named Prefix_XX. Reading Context runs the subclass's ValidateDatabase first, while
 * DirectContext skips that check. Localized expressions choose the column from the current UI
 * culture against RepositoryCulture's list, using CultureConstant.CiEn or another listed culture
 * when needed. Subclasses supply ValidateDatabase and may override the constraint message table
 * and the constraint-name formatting.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using Infrastructure.Common.Exception;
using static Infrastructure.Common.Helpers.LanguageHelper;
using Infrastructure.DataContract.Common;
using Infrastructure.Server.DataHelpers;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Resources;
using Microsoft.Practices.ObjectBuilder2;

#endregion

namespace Infrastructure.Server.Data
{
	/// <summary>
	/// The context passed to the constructor is the one every method works on, unless RunDBQuery is
	/// handed another.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "There must be no referenced assembly with Database project")]
	public abstract class RepositoryBase<TObjectContext> : Interface.IRepository
		where TObjectContext : ObjectContext, new()
	{
		private static readonly Dictionary<string, ErrorMessageForDatabaseConstraint> DatabaseContraints =
			new();

		private TObjectContext _context;

		protected abstract void ValidateDatabase();

		public TObjectContext Context
		{
			get
			{
				// Runs on every read, so each use of Context here, including the Save methods and
				// RunDBQuery without a context, triggers the subclass check; DatabaseExists uses
				// DirectContext to avoid it.
				ValidateDatabase();

				return _context;
			}
			// The constructor assigns through this setter, which does no validation, so building a
			// repository does not run ValidateDatabase.
			protected set => _context = value;
		}

		protected List<Guid> ReadUpdateOrder(string resourceName, Assembly assembly)
		{
			// Each non-blank line of the resource must be a GUID, since Guid.Parse throws
			// FormatException otherwise; the list keeps file order and any duplicates.
			var updateOrderLines = new List<Guid>();

			// GetManifestResourceStream returns null for an unknown name, and StreamReader then
			// throws ArgumentNullException.
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				using (var reader = new StreamReader(stream))
				{
					while (reader.Peek() >= 0)
					{
						var line = reader.ReadLine();
						if (!string.IsNullOrWhiteSpace(line))
						{
							updateOrderLines.Add(Guid.Parse(line));
						}
					}
				}
			}

			return updateOrderLines;
		}

		protected TObjectContext DirectContext => _context;

		protected RepositoryBase(TObjectContext context) => Context = context;

		public bool DatabaseExists() => DirectContext.DatabaseExists();

		public virtual void RefreshContext() => Context.ObjectStateManager
			.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged).ToList().ForEach(o => Context.Detach(o.Entity));

		public static CultureInfo[] CultureInfos => RepositoryCulture.CultureInfos;

		protected virtual Dictionary<string, ErrorMessageForDatabaseConstraint> DatabaseConstraints =>
			DatabaseContraints;

		protected static void CheckDatabase(string databaseName,
			List<Guid> updateOrderLines,
			Dictionary<Guid, DateTime> versionDatabaseRecords)
		{
			// Compares the two sets in both directions: ids listed but not recorded, and recorded
			// ids not listed, kept with their dates. Example: list {A, B} and records {A, C} give
			// missing [B] and extra {C}, so DatabaseVersionException is thrown. Equal sets return
			// silently, and order is not compared.
			var missingDatabaseUpdates = new List<Guid>();
			var missingFromUpdatesDatabaseUpdates = new Dictionary<Guid, DateTime>();

			foreach (var updateOrderLine in updateOrderLines)
			{
				if (!versionDatabaseRecords.ContainsKey(updateOrderLine))
				{
					missingDatabaseUpdates.Add(updateOrderLine);
				}
			}

			foreach (var item in versionDatabaseRecords)
			{
				if (!updateOrderLines.Any(i => i == item.Key))
				{
					missingFromUpdatesDatabaseUpdates[item.Key] = item.Value;
				}
			}

			if (missingDatabaseUpdates.Any() || missingFromUpdatesDatabaseUpdates.Any())
			{
				throw new DatabaseVersionException(databaseName, missingDatabaseUpdates,
					missingFromUpdatesDatabaseUpdates);
			}
		}

		protected static IEnumerable<T> ApplyQueryLimitation<T>(ObjectResult<T> storedProcedureResultSet)
		{
			// Null or zero means no cap, and the stored procedure result is handed back still
			// unread.
			if (ReportConfigurationHelper.MaxRecordReportLimitation == null
				|| ReportConfigurationHelper.MaxRecordReportLimitation == 0)
			{
				return storedProcedureResultSet;
			}

			// Fetches one row more than the cap so that exceeding it can be told apart from
			// reaching it exactly. With a cap of 100, 100 rows come back as an array and 101 rows
			// throw.
			var queryResult = storedProcedureResultSet
				.TakeSafe(ReportConfigurationHelper.MaxRecordReportLimitation + 1)
				.ToArray();

			if (queryResult.Length > ReportConfigurationHelper.MaxRecordReportLimitation)
			{
				throw new MaxRecordReportLimitationException(
					"MaxRecordReportLimitation reached on Stored Procedure:" + typeof(T).FullName);
			}

			return queryResult;
		}

		protected static IQueryable<T> ApplyQueryLimitation<T>(IQueryable<T> queryable)
		{
			// GetValueOrDefault maps null to 0, so both mean no cap, as in the other overloads.
			if (ReportConfigurationHelper.MaxRecordReportLimitation.GetValueOrDefault() == 0)
			{
				return queryable;
			}

			// The Take query is only composed here; Count executes it for the check, and the
			// returned query runs again when the caller enumerates it.
			var queryResult = queryable.TakeSafe(ReportConfigurationHelper.MaxRecordReportLimitation + 1);

			var queryCount = queryResult.Count();
			if (queryCount > ReportConfigurationHelper.MaxRecordReportLimitation)
			{
				throw new MaxRecordReportLimitationException("MaxRecordReportLimitation reached on a Linq Query:" +
					typeof(T).FullName);
			}

			return queryResult;
		}

		protected static IEnumerable<T> ApplyQueryLimitation<T>(IEnumerable<T> enumerable)
		{
			if (ReportConfigurationHelper.MaxRecordReportLimitation == null
				|| ReportConfigurationHelper.MaxRecordReportLimitation == 0)
			{
				return enumerable;
			}

			// Take stops reading the source after cap+1 items, and the materialized array is what
			// the caller gets.
			var queryResult = enumerable.Take(ReportConfigurationHelper.MaxRecordReportLimitation.Value + 1)
				.ToArray();

			var queryCount = queryResult.Length;
			if (queryCount > ReportConfigurationHelper.MaxRecordReportLimitation)
			{
				throw new MaxRecordReportLimitationException(
					"MaxRecordReportLimitation reached on a Collection:" + typeof(T).FullName);
			}

			return queryResult;
		}

		public virtual TResult CheckForDatabaseError<TParam, TResult>(Func<TParam, TResult> body, TParam param,
			DatabaseOperation operation)
		{
			// Runs body with param and translates two kinds of failure; a successful result and
			// any other exception pass through untouched.
			try
			{
				return body(param);
			}
			catch (UpdateException updateException)
			{
				// Only a DbException inside an UpdateException whose constraint name has a
				// registered message becomes a ValidationJalsavanException; anything else is rethrown
				// unchanged.
				if (updateException.InnerException is DbException realException)
				{
					// The object name is pulled from the provider's message text and passed
					// through the overridable FormatConstraintName before lookup. With the default
					// formatting, a message with no known prefix gives null and the exception is
					// rethrown.
					var constraint = FormatConstraintName(ExtractDbObjectSource(realException.Message));
					if (constraint != null && DatabaseConstraints.Keys.Contains(constraint))
					{
						// Delete operations get the delete message and every other operation the
						// insert/update message. A Tag of 0 becomes a null tag and any other value
						// its invariant-culture text, with the UpdateException kept as the inner
						// exception.
						throw new ValidationJalsavanException(operation is DatabaseOperation.Delete
								? DatabaseConstraints[constraint].MessageForDelete
								: DatabaseConstraints[constraint].MessageForInsertOrUpdate,
							DatabaseConstraints[constraint].Tag == 0 ? null : DatabaseConstraints[constraint].Tag.ToString(CultureInfo.InvariantCulture), updateException);
					}
				}

				throw;
			}
			catch (InvalidOperationException invalidOperationException)
			{
				// The match is on message text, so only InvalidOperationException whose message
				// mentions ObjectStateManager is wrapped.
				if (invalidOperationException.Message.Contains("ObjectStateManager"))
				{
					throw new EntityFrameworkMergeOptionJalsavanException(invalidOperationException.Message,
						invalidOperationException);
				}

				throw;
			}
		}

		private string ExtractDbObjectSource(string dbExceptionMessage)
		{
			// Prefixes are tried in this order and the first match wins, so a message naming both
			// an IX_ and an FK_ object returns the IX_ name.
			foreach (var keyWord in new[] { "IX_", "FK_", "PK_", "TR_" })
			{
				/*\W(FK_\w*)\W : find the min constrained matching pattern*/
				var regex = new Regex(@"\W(" + keyWord + @"\w*)\W");
				// The name must be bounded by non-word characters such as quotes: in a message
				// containing "FK_Order_Customer", group 1 is FK_Order_Customer. Without a match
				// Groups[1].Value is empty and the next prefix is tried.
				var source = regex.Match(dbExceptionMessage).Groups[1].Value;
				if (!string.IsNullOrEmpty(source))
				{
					return source;
				}
			}

			return null;
		}

		protected virtual string FormatConstraintName(string dbConstraint) => dbConstraint;

		protected virtual void SaveCreate<TEntity>(ObjectSet<TEntity> entityCollection, TEntity entity)
			where TEntity : EntityObject => SaveCreate(entityCollection, new[] { entity });

		protected virtual void SaveCreate<TEntity>(ObjectSet<TEntity> entityCollection, IEnumerable<TEntity> entities)
			where TEntity : EntityObject
		{
			// All entities are added and written in one SaveChanges, then detached so the context
			// no longer tracks them after the save.
			entities.ForEach(entityCollection.AddObject);

			Context.SaveChanges();

			entities.ForEach(entityCollection.Detach);
		}

		protected virtual void SaveUpdate<TEntity>(ObjectSet<TEntity> entityCollection, TEntity entity)
			where TEntity : EntityObject => SaveUpdate(entityCollection, new[] { entity });

		protected virtual void SaveUpdate<TEntity>(ObjectSet<TEntity> entityCollection, IEnumerable<TEntity> entities)
			where TEntity : EntityObject
		{
			entities.ForEach(entity =>
			{
				// Attach puts the entity in the Unchanged state; switching it to Modified makes
				// SaveChanges write all its properties, whatever the caller changed. Unlike in
				// SaveCreate, the entities stay attached afterwards.
				entityCollection.Attach(entity);
				Context.ObjectStateManager.ChangeObjectState(entity, System.Data.Entity.EntityState.Modified);
			});

			Context.SaveChanges();
		}

		protected virtual void SaveDelete<TEntity>(ObjectSet<TEntity> entityCollection, IEnumerable<TEntity> entities)
			where TEntity : EntityObject
		{
			entities.ForEach(entity =>
			{
				// DeleteObject needs the entity tracked, so it is attached first; all deletes go
				// out in one SaveChanges.
				entityCollection.Attach(entity);
				entityCollection.DeleteObject(entity);
			});

			Context.SaveChanges();
		}

		protected virtual void SaveDelete<TEntity>(ObjectSet<TEntity> entityCollection, TEntity entity)
			where TEntity : EntityObject => SaveDelete(entityCollection, new[] { entity });

		public Expression<Func<T, string>> GetOrderByClauseForLocalizedField<T>(string localizedFieldPrefixProperty)
		{
			// Produces field => field.Prefix_XX for the current UI language, for use as an OrderBy
			// key.
			return FormatOrderClause<T>(localizedFieldPrefixProperty);
		}

		private MemberExpression BuildProperty(ParameterExpression parameterExpression,
			string localizedFieldPrefixProperty)
		{
			// A dotted path walks navigation properties: "Address.Name_XX" builds
			// field.Address.Name_XX. Because callers append the suffix to the whole string, only
			// the last segment gets it. Expression.Property throws ArgumentException when a
			// segment is not a property of the type reached so far.
			var properties = localizedFieldPrefixProperty.Split('.');
			var property = Expression.Property(parameterExpression, properties[0]);
			for (var i = 1; i <= properties.Length - 1; i++)
			{
				string prop = properties[i];
				property = Expression.Property(property, prop);
			}

			return property;
		}

		protected string FormatFullTextSearchParameter(string value) => "\"" + value.Replace('\"', '\0') + "*\"";

		protected Expression<Func<T, bool>> GetWhereClauseForLocalizedField<T>(string localizedFieldPrefixProperty,
			string value) => GetWhereClauseForLocalizedField<T>(localizedFieldPrefixProperty, value,
			SearchMethodName.StartsWith);

		public Expression<Func<T, bool>> GetWhereClauseForSearchableField<T>(string localizedFieldPrefixProperty,
			string value, SearchMethodName searchMethodName)
		{
			// Only the current-language column is tested, with no fallback column: "Name" gives
			// field => field.Name_XX.Method(value).
			var originFieldName = AddLocalizedFieldSuffix(localizedFieldPrefixProperty);

			var param = Expression.Parameter(typeof(T), "field");
			var valueExpression = Expression.Constant(value);

			// The enum member's name is looked up as a string method taking one string, such as
			// StartsWith. A member with no such method makes GetMethod return null, and
			// Expression.Call then throws.
			var methodInfo =
				typeof(string).GetMethod(searchMethodName.ToString(), new[] { typeof(string) });
			return Expression.Lambda<Func<T, bool>>(
				Expression.Call(BuildProperty(param, originFieldName),
					methodInfo, valueExpression), param);
		}

		public Expression<Func<T, bool>> GetWhereClauseForLocalizedField<T>(string localizedFieldPrefixProperty,
			string value, SearchMethodName searchMethodName)
		{
			var originFieldName = AddLocalizedFieldSuffix(localizedFieldPrefixProperty);

			var param = Expression.Parameter(typeof(T), "field");
			var valueExpression = Expression.Constant(value);

			var methodInfo =
				typeof(string).GetMethod(searchMethodName.ToString(), new[] { typeof(string) });
			var originCall = Expression.Call(BuildProperty(param, originFieldName), methodInfo, valueExpression);

			var nullExpression = Expression.Constant(null);

			var originNullExpression = Expression.Equal(BuildProperty(param, originFieldName), nullExpression);

			var fallbackFieldName = AddFallbackLocalizedFieldSuffix(localizedFieldPrefixProperty);
			var fallbackCallAnd = Expression.Call(BuildProperty(param, fallbackFieldName), methodInfo,
				valueExpression);
			var nullAndFallBackCall = Expression.AndAlso(originNullExpression, fallbackCallAnd);

			// Gives field => field.Name_XX.M(value) || (field.Name_XX == null &&
			// field.Name_YY.M(value)), with XX the current language and YY the fallback. OrElse
			// and AndAlso short-circuit, so the fallback column counts only when the current
			// column is null.
			var fullCall = Expression.OrElse(originCall, nullAndFallBackCall);

			return Expression.Lambda<Func<T, bool>>(fullCall, param);
		}

		public Expression<Func<T, bool>> GetWhereClauseForLocalizedField<T>(string localizedFieldPrefixProperty,
			StringDataContract value, SearchMethodName searchMethodName)
		{
			// Each culture with a non-null value in the contract adds a test on its own column,
			// and the tests are joined with And, so a row must match every supplied language.
			// Values for two cultures give field.Name_A.M(a) & field.Name_B.M(b).
			Expression binaryExpression = null;

			var param = Expression.Parameter(typeof(T), "field");
			foreach (var cultureInfo in CultureInfos)
			{
				var paramValue = value.GetLanguage(cultureInfo);
				if (paramValue != null)
				{
					var field = GetLocalizedFieldName(localizedFieldPrefixProperty, cultureInfo);
					var valueExpression = Expression.Constant(paramValue);
					var methodInfo =
						typeof(string).GetMethod(searchMethodName.ToString(), new[] { typeof(string) });

					var fullCall = Expression.Call(BuildProperty(param, field), methodInfo,
						valueExpression);

					if (binaryExpression == null)
					{
						binaryExpression = fullCall;
					}
					else
					{
						binaryExpression = Expression.And(binaryExpression, fullCall);
					}
				}
			}

			// With no supplied language the predicate is the constant false, so it matches nothing
			// rather than everything.
			return binaryExpression != null ?
				Expression.Lambda<Func<T, bool>>(binaryExpression, param) :
				Expression.Lambda<Func<T, bool>>(Expression.Constant(false), param);
		}

		private string AddFallbackLocalizedFieldSuffix(string fieldName)
		{
			var currentLanguage = CultureInfo.CurrentUICulture;

			var currentTwoLetterIsoLanguageName = currentLanguage.TwoLetterISOLanguageName;

			// Picks the first listed culture whose two-letter language differs from the UI
			// language; with the two listed cultures this is the other one. If none differs, the
			// result is an empty string.
			var fallBackCulture = CultureInfos
				.FirstOrDefault(i => i.TwoLetterISOLanguageName != currentTwoLetterIsoLanguageName);

			return fallBackCulture != null ? GetLocalizedFieldName(fieldName, fallBackCulture) : string.Empty;
		}

		protected string AddLocalizedFieldSuffix(string fieldName)
		{
			var currentLanguage = CultureInfo.CurrentUICulture;
			// Uses the listed culture matching the UI language, or CultureConstant.CiEn when that
			// language is not listed, so the field name always gets a suffix.
			var culture = CultureInfos.FirstOrDefault(c => c.TwoLetterISOLanguageName == currentLanguage.TwoLetterISOLanguageName);

			culture ??= CultureConstant.CiEn;

			return GetLocalizedFieldName(fieldName, culture);
		}

		protected string GetLocalizedFieldName(string fieldPrefix, CultureInfo cultureInfo) =>
			$"{fieldPrefix}_{cultureInfo.TwoLetterISOLanguageName.ToUpper()}";

		private Expression<Func<T, string>> FormatOrderClause<T>(string localizedFieldPrefixProperty)
		{
			localizedFieldPrefixProperty = AddLocalizedFieldSuffix(localizedFieldPrefixProperty);

			var param = Expression.Parameter(typeof(T), "field");

			Expression<Func<T, string>> result =
				Expression.Lambda<Func<T, string>>(BuildProperty(param, localizedFieldPrefixProperty), param);

			return result;
		}

		protected TRType RunDBQuery<TRType>(TObjectContext dbContext,
			Func<TObjectContext, EntityConnection, TRType> dbQueryFunc)
			where TRType : class
		{
			TRType returnedInstance = null;

			// When dbContext is null, Context is used, which runs ValidateDatabase. The connection
			// is opened only if closed but is closed in finally in every case, even if it was open
			// on entry. An exception from dbQueryFunc propagates after the close.
			var context = dbContext ?? Context;
			var entityConnection = (EntityConnection)context.Connection;

			try
			{
				if (entityConnection.State == System.Data.ConnectionState.Closed)
				{
					entityConnection.Open();
				}

				returnedInstance = dbQueryFunc(context, entityConnection);
			}
			finally
			{
				entityConnection.Close();
			}

			return returnedInstance;
		}

		protected TRType RunDBQuery<TRType>(Func<TObjectContext, EntityConnection, TRType> dbQueryFunc)
			where TRType : class => RunDBQuery(null, dbQueryFunc);
	}
}
