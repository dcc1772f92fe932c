/*
 * Records a query against entities of type TEntity as two flat lists of strings, so the query can
 * be serialized and later replayed against an IQueryable. The fluent builder methods append one
 * encoded condition or sort key per call and return the same instance for chaining. Conditions are
 * stored in postfix order: operands first, then And, Or or Not. CreateWhere later rebuilds them
 * with a stack into a single boolean lambda. ApplyOrder turns the sort keys into an OrderBy/ThenBy
 * chain and always ends it with UniqueId. A typical caller runs ApplyFilter, then ApplyOrder, then
 * GetPage on the ordered result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.CompositeSearch
{
    /// <summary>
    /// The criteria travel as plain strings, not expression trees, so only PageSize, PageNumber and
    /// the two clause lists are data members. Every TEntity expression is rebuilt from member names
    /// at query time by reflection.
    /// </summary>
    [DataContract]
    public class CompositeSearchCriteriaDataContract<TEntity> : DataContractBase, ICompositeSearchEntity where TEntity : ICompositeSearchEntity
    {
        /// <summary>
        /// The validator declares a range of 1 to Int32.MaxValue. GetPage still handles values
        /// below 1 itself, so paging works even if validation was never run.
        /// </summary>
        [DataMember] [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public Int32 PageSize { get; set; }
        /// <summary>
        /// This is one-based: page 1 skips nothing.
        /// </summary>
        [DataMember] [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public Int32 PageNumber { get; set; }
        /// <summary>
        /// Each entry has the form "description:member:value", "description:member" or a bare
        /// "description". Entries are kept in postfix order. The order matters, because CreateWhere
        /// reads them left to right as a stack program.
        /// </summary>
        [DataMember] protected List<String> WhereClause;
        /// <summary>
        /// Each entry is "member:True" or "member:False". The Boolean is written by Order and read
        /// back by ApplyOrder with Convert.ToBoolean.
        /// </summary>
        [DataMember] protected List<String> OrderClause;

        /// <summary>
        /// Both lists start empty, so a fresh instance filters nothing. ApplyOrder then sorts by
        /// UniqueId only.
        /// </summary>
        public CompositeSearchCriteriaDataContract()
        {
            WhereClause = new List<String>();
            OrderClause = new List<String>();
        }
        /// <summary>
        /// The lambda body must be a direct member access such as e =&gt; e.Name. Any other body,
        /// such as a method call, fails the cast with an InvalidCastException. For a nested path
        /// like e =&gt; e.A.B, only "B" is kept, and BuildProperty then looks up "B" on TEntity
        /// itself.
        /// </summary>
        private static String GetMemberName<TValue>(Expression<Func<TEntity, TValue>> memberAccess)
        {
            MemberExpression memberExpression = (MemberExpression)memberAccess.Body;
            return memberExpression.Member.Name;
        }
        /// <summary>
        /// Only the first two colons are separators, so the value part may itself contain colons. A
        /// null String value is formatted as an empty text. It therefore comes back from GetValue
        /// as "" rather than null.
        /// </summary>
        private static String Where<TValue>(CompositeSearchType operation, Expression<Func<TEntity, TValue>> field, TValue value)
        {
            // String and Guid values are written as plain text and every other value as JSON.
            // GetValue must be able to read that text back for the member's type.
            return String.Format("{0}:{1}:{2}",
                EnumHelper<CompositeSearchType>.GetEnumDescription(operation),
                GetMemberName(field),
                typeof(TValue) == typeof(String) || typeof(TValue) == typeof(Guid) ? (Object)value : JsonConvert.SerializeObject(value));
        }
        /// <summary>
        /// This form is used by IsEmpty, IsNotEmpty, IsNull and IsNotNull, which carry no value.
        /// CreateWhere then leaves the value as String.Empty.
        /// </summary>
        private static String Where<TValue>(CompositeSearchType operation, Expression<Func<TEntity, TValue>> field)
        {
            return EnumHelper<CompositeSearchType>.GetEnumDescription(operation) + ":" + GetMemberName(field);
        }
        /// <summary>
        /// And, Or and Not are stored as the bare description. CreateWhere tells them apart from
        /// conditions because they contain no colon. For that reason no description may contain
        /// ':'.
        /// </summary>
        private static String Where(CompositeSearchType operation)
        {
            return EnumHelper<CompositeSearchType>.GetEnumDescription(operation) ?? "";
        }
        /// <summary>
        /// Boolean formats as "True" or "False". For example, OrderBy(e =&gt; e.Name) stores
        /// "Name:True".
        /// </summary>
        private static String Order<TValue>(Expression<Func<TEntity, TValue>> field, Boolean ascending)
        {
            return String.Format("{0}:{1}", GetMemberName(field), ascending);
        }
        /// <summary>
        /// This builds e =&gt; e.property typed exactly as Func&lt;TEntity, TValue&gt;.
        /// Expression.Lambda throws if TValue differs from the property's real type, for instance
        /// int versus int?. That is why the callers switch on the member type first.
        /// </summary>
        private static Expression<Func<TEntity, TValue>> BuildPredicate<TValue>(ParameterExpression param, String propertyName)
        {
            return Expression.Lambda<Func<TEntity, TValue>>(
                    BuildProperty(param, propertyName),
                    param);
        }
        /// <summary>
        /// The member is always resolved on TEntity, and the caller's shared parameter is used, so
        /// the result fits into any lambda over that parameter.
        /// </summary>
        private static MemberExpression BuildProperty(ParameterExpression param, String propertyName)
        {
            Type type = typeof (TEntity);
            
            // The direct lookup covers classes and members declared on the interface itself.
            // Type.GetProperty does not search base interfaces.
            if (null != type.GetProperty(propertyName))
                return Expression.Property(param, propertyName);

            // The fallback covers properties inherited from base interfaces when TEntity is an
            // interface. For a class it finds nothing the direct lookup missed.
            PropertyInfo property = GetPublicProperties(type).FirstOrDefault(p => p.Name == propertyName);

            if (null != property)
                return Expression.Property(param, property);

            throw new Exception("Composite Search Error - Interface or property not supported");
        }
        /// <summary>
        /// For an interface, this returns the properties of the interface and of every interface it
        /// inherits. For any other type, it returns the ordinary public properties, which already
        /// include inherited ones.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetPublicProperties(Type type)
        {
            if (!type.IsInterface)
                return type.GetProperties();
            return (new[] { type }).Concat(type.GetInterfaces()).SelectMany(i => i.GetProperties());
        }
        /// <summary>
        /// This reads back the text written by Where. Guid and String were written raw, and every
        /// other type as JSON. Nullable&lt;Guid&gt; has a different FullName, so it takes the JSON
        /// branch, matching how Where wrote it. The constant is typed as the member's type, so
        /// Equal and the comparison operators get operands of identical type.
        /// </summary>
        private static ConstantExpression GetValue(String value, Type type)
        {
            switch (type.FullName)
            {
                case "System.Guid":
                    return Expression.Constant(Guid.Parse(value), type);
                case "System.String":
                    return Expression.Constant(value, type);
                default:
                    return Expression.Constant(JsonConvert.DeserializeObject(value, type), type);
            }
        }
        /// <summary>
        /// This evaluates the postfix list with a stack of boolean lambdas. Each condition pushes
        /// one lambda. And and Or pop two and push one, while Not pops one and pushes one. The
        /// bodies of separate lambdas can be merged because every one of them was built over the
        /// same param instance. Example: Equal(a), Equal(b), Or, Not yields !(a || b).
        /// </summary>
        private static Expression<Func<TEntity, Boolean>> CreateWhere(ParameterExpression param, IEnumerable<String> operations)
        {
            var stack = new Stack<Expression<Func<TEntity, Boolean>>>();
            foreach (var operation in operations)
            {
                var conditions = operation;
                // The text is split at the first colon into the description and the rest. The rest
                // is split again at its first colon into member and value. Example: "desc:Age:30"
                // gives member "Age" and value "30".
                var index = conditions.IndexOf(':');
                CompositeSearchType operationType;
                var property = String.Empty;
                var value = String.Empty;

                if (index < 0)
                    operationType = EnumHelper<CompositeSearchType>.GetEnumByDescription(conditions);
                else
                {
                    operationType = EnumHelper<CompositeSearchType>.GetEnumByDescription(conditions.Substring(0, index));
                    conditions = conditions.Substring(index + 1);
                    index = conditions.IndexOf(':');
                    if (index < 0)
                        property = conditions;
                    else
                    {
                        property = conditions.Substring(0, index);
                        // Everything after the second colon stays in the value, so JSON text
                        // holding colons is kept whole.
                        value = conditions.Substring(index + 1);
                    }
                }

                switch(operationType)
                {
                    // The first pop is the right operand and the second is the left one. This
                    // keeps the operands in the order they were added. An And with fewer than two
                    // items on the stack makes Stack.Pop throw InvalidOperationException.
                    case CompositeSearchType.And:
                        {
                            Expression<Func<TEntity, Boolean>> firstExpression = stack.Pop();
                            BinaryExpression expression = Expression.And(stack.Pop().Body, firstExpression.Body);
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    case CompositeSearchType.Or:
                        {
                            Expression<Func<TEntity, Boolean>> firstExpression = stack.Pop();
                            BinaryExpression expression = Expression.Or(stack.Pop().Body, firstExpression.Body);
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    // Not negates only the most recent item on the stack, so it must follow the
                    // condition it applies to.
                    case CompositeSearchType.Not:
                        {
                            Expression<Func<TEntity, Boolean>> firstExpression = stack.Pop();
                            UnaryExpression expression = Expression.Not(firstExpression.Body);
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    // String.IsNullOrEmpty is called as a static method on the member. The builder
                    // allows this only for String members.
                    case CompositeSearchType.IsEmpty:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            MethodCallExpression call = Expression.Call(typeof(String), "IsNullOrEmpty", null, member);
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(call, param));
                            break;
                        }
                    case CompositeSearchType.IsNotEmpty:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            UnaryExpression express = Expression.Not(Expression.Call(typeof(String), "IsNullOrEmpty", null, member));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(express, param));
                            break;
                        }
                    // The value is empty here. The constant therefore comes from GetValue reading
                    // an empty string for the member's nullable type.
                    case CompositeSearchType.IsNotNull:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression express = Expression.NotEqual(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(express, param));
                            break;
                        }
                    case CompositeSearchType.IsNull:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression express = Expression.Equal(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(express, param));
                            break;
                        }
                    // The member must be a String, as the builder enforces. The value constant is
                    // built for the member type, so it is a String too.
                    case CompositeSearchType.Contains:
                        {
                            MethodInfo method = typeof(String).GetMethod("Contains");
                            MemberExpression member = BuildProperty(param, property);
                            MethodCallExpression call = Expression.Call(member, method, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(call, param));
                            break;
                        }
                    case CompositeSearchType.DoesNotContain:
                        {
                            MethodInfo method = typeof(String).GetMethod("Contains");
                            MemberExpression member = BuildProperty(param, property);
                            UnaryExpression express = Expression.Not(Expression.Call(member, method, GetValue(value, member.Type)));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(express, param));
                            break;
                        }
                    case CompositeSearchType.StartsWith:
                        {
                            // The one-String-argument overload is requested explicitly because
                            // String.StartsWith has several overloads. EndsWith below does the
                            // same.
                            MethodInfo method = typeof (String).GetMethod("StartsWith", new[] { typeof(String) });
                            MemberExpression member = BuildProperty(param, property);
                            MethodCallExpression call = Expression.Call(member, method, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(call, param));
                            break;
                        }
                    case CompositeSearchType.EndsWith:
                        {
                            MethodInfo method = typeof (String).GetMethod("EndsWith", new[] { typeof(String) });
                            MemberExpression member = BuildProperty(param, property);
                            MethodCallExpression call = Expression.Call(member, method, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(call, param));
                            break;
                        }
                    // Example: Equal(e => e.Age, 30) on an Int32 member stored "30" as JSON.
                    // GetValue turns it back into an Int32 constant 30, and the result is e =>
                    // e.Age == 30.
                    case CompositeSearchType.Equal:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            ConstantExpression type = GetValue(value, member.Type);
                            BinaryExpression expression = Expression.Equal(member, type);
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    case CompositeSearchType.NotEqual:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression expression = Expression.NotEqual(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    // These comparison cases need a member type for which Expression defines the
                    // operator, such as numbers or DateTime. Other types make
                    // Expression.GreaterThan and the related methods throw.
                    case CompositeSearchType.GreaterThan:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression expression = Expression.GreaterThan(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    case CompositeSearchType.GreaterThanOrEqual:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression expression = Expression.GreaterThanOrEqual(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    case CompositeSearchType.LessThan:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression expression = Expression.LessThan(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    case CompositeSearchType.LessThanOrEqual:
                        {
                            MemberExpression member = BuildProperty(param, property);
                            BinaryExpression expression = Expression.LessThanOrEqual(member, GetValue(value, member.Type));
                            stack.Push(Expression.Lambda<Func<TEntity, Boolean>>(expression, param));
                            break;
                        }
                    // This is reached for any description that maps to a CompositeSearchType value
                    // with no case above.
                    default:
                        throw new NotImplementedException();
                }
            }

            // Exactly one lambda must remain. Zero means the list held no conditions. More than
            // one means two or more conditions were never joined by an And or Or.
            if (stack.Count != 1)
                throw new Exception("Composite Search Error - Invalid Expression, expression is either empty or an and/or is missing");
            
            return stack.Pop();
        }

        /// <summary>
        /// This joins the two conditions added just before it. Example: Equal(a).Equal(b).And()
        /// means a AND b.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> And()
        {
            WhereClause.Add(Where(CompositeSearchType.And));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> Or()
        {
            WhereClause.Add(Where(CompositeSearchType.Or));
            return this;
        }
        /// <summary>
        /// This negates the single item that was added last.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> Not()
        {
            WhereClause.Add(Where(CompositeSearchType.Not));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> IsEmpty(Expression<Func<TEntity, String>> field)
        {
            WhereClause.Add(Where(CompositeSearchType.IsEmpty, field));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> IsNotEmpty(Expression<Func<TEntity, String>> field)
        {
            WhereClause.Add(Where(CompositeSearchType.IsNotEmpty, field));
            return this;
        }
        /// <summary>
        /// This is checked against the member type at build time. For a non-nullable member the
        /// call throws before anything is recorded. IsNotNull below applies the same rule.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> IsNull<TValue>(Expression<Func<TEntity, TValue>> field)
        {
            if(Nullable.GetUnderlyingType(typeof(TValue)) != null)
                WhereClause.Add(Where(CompositeSearchType.IsNull, field));
            else
                throw new Exception("Composite Search Error - Type is not nullable");
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> IsNotNull<TValue>(Expression<Func<TEntity, TValue>> field)
        {
            if (Nullable.GetUnderlyingType(typeof(TValue)) != null)
                WhereClause.Add(Where(CompositeSearchType.IsNotNull, field));
            else
                throw new Exception("Composite Search Error - Type is not nullable");
            return this;
        }
        /// <summary>
        /// This records "description:member:value" with the raw string. A null value is recorded as
        /// empty text.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> Contains(Expression<Func<TEntity, String>> field, String value)
        {
            WhereClause.Add(Where(CompositeSearchType.Contains, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> DoesNotContain(Expression<Func<TEntity, String>> field, String value)
        {
            WhereClause.Add(Where(CompositeSearchType.DoesNotContain, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> StartsWith(Expression<Func<TEntity, String>> field, String value)
        {
            WhereClause.Add(Where(CompositeSearchType.StartsWith, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> EndsWith(Expression<Func<TEntity, String>> field, String value)
        {
            WhereClause.Add(Where(CompositeSearchType.EndsWith, field, value));
            return this;
        }
        /// <summary>
        /// TValue is inferred from the member lambda, so the value is serialized as the member's
        /// own type. GetValue can then parse it back as that type.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> Equal<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.Equal, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> NotEqual<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.NotEqual, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> GreaterThan<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.GreaterThan, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> GreaterThanOrEqual<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.GreaterThanOrEqual, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> LessThan<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.LessThan, field, value));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> LessThanOrEqual<TValue>(Expression<Func<TEntity, TValue>> field, TValue value)
        {
            WhereClause.Add(Where(CompositeSearchType.LessThanOrEqual, field, value));
            return this;
        }
        /// <summary>
        /// Later calls add secondary keys in call order. ApplyOrder applies the first call with
        /// OrderBy and the rest with ThenBy.
        /// </summary>
        public CompositeSearchCriteriaDataContract<TEntity> OrderBy<TValue>(Expression<Func<TEntity, TValue>> field)
        {
            OrderClause.Add(Order(field, true));
            return this;
        }
        public CompositeSearchCriteriaDataContract<TEntity> OrderByDescending<TValue>(Expression<Func<TEntity, TValue>> field)
        {
            OrderClause.Add(Order(field, false));
            return this;
        }

        /// <summary>
        /// OrderBy needs a concrete key type, so the member type selects the matching generic
        /// BuildPredicate. Only the listed non-nullable types are accepted. Nullable and other
        /// types reach the default and throw.
        /// </summary>
        private static IOrderedQueryable<TEntity> ApplyOrderClause(IQueryable<TEntity> collection, ParameterExpression param, String property, bool ascending)
        {
            MemberExpression member = BuildProperty(param, property);
            switch (member.Type.FullName)
            {
		        case "System.Byte[]":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Byte[]>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Byte[]>(param, property));
		        case "System.Boolean":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Boolean>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Boolean>(param, property));
		        case "System.Byte":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Byte>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Byte>(param, property));
		        case "System.DateTime":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<DateTime>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<DateTime>(param, property));
		        case "System.TimeSpan":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<TimeSpan>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<TimeSpan>(param, property));
		        case "System.DateTimeOffset":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<DateTimeOffset>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<DateTimeOffset>(param, property));
		        case "System.Decimal":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Decimal>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Decimal>(param, property));
		        case "System.Double":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Double>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Double>(param, property));
		        case "System.Guid":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Guid>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Guid>(param, property));
		        case "System.Single":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Single>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Single>(param, property));
		        case "System.SByte":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<SByte>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<SByte>(param, property));
		        case "System.Int16":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Int16>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Int16>(param, property));
		        case "System.Int32":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Int32>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Int32>(param, property));
		        case "System.Int64":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<Int64>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<Int64>(param, property));
		        case "System.String":
			        return ascending
			                   ? collection.OrderBy(BuildPredicate<String>(param, property))
			                   : collection.OrderByDescending(BuildPredicate<String>(param, property));
		        // This is reached by nullable members, enums and every other type not listed
		        // above.
		        default:
			        throw new Exception("Composite Search - Type not supported by Entity Framework");
	        }
        }
        /// <summary>
        /// This overload receives an already ordered query, so it adds a secondary key with ThenBy
        /// rather than replacing the ordering. Its supported types match the first overload.
        /// </summary>
        private static IOrderedQueryable<TEntity> ApplyOrderClause(IOrderedQueryable<TEntity> collection, ParameterExpression param, String property, Boolean ascending)
        {
            MemberExpression member = BuildProperty(param, property);
            switch (member.Type.FullName)
            {
                case "System.Byte[]":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Byte[]>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Byte[]>(param, property));
                case "System.Boolean":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Boolean>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Boolean>(param, property));
                case "System.Byte":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Byte>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Byte>(param, property));
                case "System.DateTime":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<DateTime>(param, property))
                               : collection.ThenByDescending(BuildPredicate<DateTime>(param, property));
                case "System.TimeSpan":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<TimeSpan>(param, property))
                               : collection.ThenByDescending(BuildPredicate<TimeSpan>(param, property));
                case "System.DateTimeOffset":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<DateTimeOffset>(param, property))
                               : collection.ThenByDescending(BuildPredicate<DateTimeOffset>(param, property));
                case "System.Decimal":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Decimal>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Decimal>(param, property));
                case "System.Double":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Double>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Double>(param, property));
                case "System.Guid":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Guid>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Guid>(param, property));
                case "System.Single":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Single>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Single>(param, property));
                case "System.SByte":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<SByte>(param, property))
                               : collection.ThenByDescending(BuildPredicate<SByte>(param, property));
                case "System.Int16":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Int16>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Int16>(param, property));
                case "System.Int32":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Int32>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Int32>(param, property));
                case "System.Int64":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<Int64>(param, property))
                               : collection.ThenByDescending(BuildPredicate<Int64>(param, property));
                case "System.String":
                    return ascending
                               ? collection.ThenBy(BuildPredicate<String>(param, property))
                               : collection.ThenByDescending(BuildPredicate<String>(param, property));
                default:
                    throw new Exception("Composite Search - Type not supported by Entity Framework");
            }
        }
        /// <summary>
        /// With no where entries, the collection is returned unchanged. This avoids CreateWhere,
        /// which throws on an empty list.
        /// </summary>
        public IQueryable<TEntity> ApplyFilter(IQueryable<TEntity> collection)
        {
            // One parameter is created per call and passed through every builder. All member
            // accesses and lambda bodies must refer to this same instance.
            ParameterExpression param = Expression.Parameter(typeof(TEntity), "e");
            return WhereClause.Count > 0 ? collection.Where(CreateWhere(param, WhereClause)) : collection;
        }
        /// <summary>
        /// Each call to ApplyOrder starts a fresh ordering, and UniqueId is always the final key.
        /// TEntity must expose a Guid property named UniqueId, or BuildProperty or BuildPredicate
        /// throws.
        /// </summary>
        public IOrderedQueryable<TEntity> ApplyOrder(IQueryable<TEntity> collection)
        {
            ParameterExpression param = Expression.Parameter(typeof(TEntity), "e");
            IOrderedQueryable<TEntity> orderedCollection = null;
            foreach (String order in OrderClause)
            {
                // This splits at the first colon. "Name:False" gives property "Name" and a
                // descending sort.
                int index = order.IndexOf(':');
                String property = order.Substring(0, index);
                Boolean ascending = Convert.ToBoolean(order.Substring(index + 1));
                // The first key goes through the IQueryable overload (OrderBy). Every later key
                // goes through the IOrderedQueryable overload (ThenBy), chosen by the static type
                // of orderedCollection.
                orderedCollection = orderedCollection != null ? ApplyOrderClause(orderedCollection, param, property, ascending) : ApplyOrderClause(collection, param, property, ascending);
            }
            // UniqueId is appended as the last tie-breaker, so rows with equal sort keys still
            // come back in a fixed order and pages do not overlap. With no order clauses, UniqueId
            // becomes the only key.
            var final = orderedCollection != null ? orderedCollection.ThenBy(BuildPredicate<Guid>(param, "UniqueId")) : null;
            orderedCollection = final ?? collection.OrderBy(BuildPredicate<Guid>(param, "UniqueId"));
            return orderedCollection;
        }
        /// <summary>
        /// This takes an ordered query so that Skip and Take apply to a defined order. A PageSize
        /// below 1 falls back to 10.
        /// </summary>
        public IEnumerable<TEntity> GetPage(IOrderedQueryable<TEntity> collection)
        {
            Int32 pageSize = PageSize;
            if (pageSize < 1)
                pageSize = 10;
            // Example: PageNumber 3 with a page size of 10 skips 20 rows and takes 10. A
            // PageNumber of 0 or below is treated as the first page.
            Int32 skip = PageNumber > 0 ? (PageNumber - 1) * pageSize : 0;
            return collection.Skip(skip).Take(pageSize);
        }
    }
}
